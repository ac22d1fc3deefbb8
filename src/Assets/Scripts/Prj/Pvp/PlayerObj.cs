/*
 * One player piece in PVP mode. It holds the turn flags that PvpMgr reads and sets and reports its
 * board position. Once its body leaves the play area, a circle of radius 304 plus its own size
 * around (0, 61, 0), it deactivates itself. The check only runs after Init.
 */
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;

namespace Prj.Pvp {
    public class PlayerObj : MonoBehaviour
    {
        public GameObject gArrow;
        public GameObject gPositionIcon;
        public GameObject gBody;
        public Image imgIcon;
        public Image imgBody;

        public bool bControlEnabled;				//ball control true false
        public bool bPlayerShooted;				//turn check
        public Vector3 staticPostion;

        private Vector3 centerPosition;
        private float radius;
        
        private bool bInit;
        public int idx;

        public bool bAI;										// user or Ai

        public void Init()
        {
            bControlEnabled = true;
            bPlayerShooted = false;

            centerPosition = new Vector3(0, 61, 0);
            // Scales with the object: a local x scale of 1 gives radius 33 and an out-of-bounds
            // distance of 337.
            radius = (gameObject.transform.localScale.x * 33);

            bInit = true;
        }

        public void disableArrow()
        {
            gArrow.SetActive(false);
        }

        // Update is called once per frame
        void Update()
        {
            if (!bInit)
                return;

            if (!bCheckPosition())
                gameObject.SetActive(false);
        }

        public Vector3 getMyPosition()
        {
            // Adds the body's local offset to the static base position, the same point
            // bCheckPosition measures.
            return staticPostion + gBody.transform.localPosition;
        }

        bool bCheckPosition()
        {
            float fDistance = Vector3.Distance(centerPosition, staticPostion + gBody.transform.localPosition);

            if (idx == 0)
                Debug.Log("fDistance:" + fDistance);

            // The piece is out only when strictly farther than the limit; a distance of exactly
            // 304 plus the radius still counts as inside.
            if (fDistance > (304 + radius))
                return false;
            return true;
        }
    }
}
