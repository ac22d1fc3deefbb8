/*
 * Status panel for one PVP player; gState is indexed by DEFINE.PLAYER_STATE values.
 */
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;

namespace Prj.Pvp {
     public class PlayerUi : MonoBehaviour
    {
        public GameObject[] gState;
        public Text tGrade;
        public Image imgIcon;
        public void Init()
        {
        }

        public void SetState(DEFINE.PLAYER_STATE _iState,bool bMyball)
        {
            // Every indicator is cleared first so only the current state shows.
            for (int i = 0; i < gState.Length; i++)
                gState[i].SetActive(false);

            // READY, COMPLETED, DEAD and RESULT each light their own object; any other state
            // lights none.
            switch(_iState)
            {
                case DEFINE.PLAYER_STATE.READY: 
                    gState[(int)DEFINE.PLAYER_STATE.READY].SetActive(true);
                    break;
                case DEFINE.PLAYER_STATE.COMPLETED:
                    gState[(int)DEFINE.PLAYER_STATE.COMPLETED].SetActive(true);
                    break;
                case DEFINE.PLAYER_STATE.DEAD:
                    gState[(int)DEFINE.PLAYER_STATE.DEAD].SetActive(true);
                    break;
                case DEFINE.PLAYER_STATE.RESULT:
                    gState[(int)DEFINE.PLAYER_STATE.RESULT].SetActive(true);
                    break;
            }

            // The ME marker is added on top of the state when this panel belongs to the user's
            // ball.
            if (bMyball)
                gState[(int)DEFINE.PLAYER_STATE.ME].SetActive(true);
        }
    }
}
