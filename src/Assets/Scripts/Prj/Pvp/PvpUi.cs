/*
 * Runs the PvP turn timer and the round display. Init resets the player panels and the round
 * counter, then starts a coroutine that ticks every 0.1 s. That coroutine drains imgGauge over
 * five seconds and then asks PvpMgr to start the shot. NextTurn advances the round and restarts
 * the timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

using ELNOVO.Global;

namespace Prj.Pvp
{
    public class PvpUi : MonoBehaviour
    {
        public PvpMgr pvpMgr;

        public Text tRound;
        public Image imgGauge;
        public PlayerUi[] playerUi;
        int iMaxRound;
        int iRound;
        float fMaxTime;
        float fTime;

        public void Init()
        {
            Debug.Log("PvpUi Init");


            // The loop assumes playerUi has at least four entries; with fewer it throws
            // IndexOutOfRangeException.
            for (int i = 0; i < 4; ++i)
            {
                playerUi[i].Init();

            }

            iMaxRound = 5;
            iRound = 1;
            tRound.text = iRound.ToString();

            fMaxTime = 5f;
            fTime = 0;

            StartCoroutine("TimeCheck");
        }

        public void SetPlayerUi(int _iIdx, ELNOVO.Global.DEFINE.PLAYER_STATE _iState, bool bMyball)
        {
            playerUi[_iIdx].SetState(_iState, bMyball);
        }

        IEnumerator TimeCheck()
        {
            yield return new WaitForSeconds(0.1f);

            fTime += 0.1f;

            // For example, after 2 s the fill is (5 - 2) / 5 = 0.6.
            imgGauge.fillAmount = (fMaxTime - fTime) / fMaxTime;

            if (fTime >= fMaxTime)
            {
                fTime = 0; 
                // The coroutine does not reschedule itself on this path, so the timer stays
                // stopped until NextTurn restarts it.
                pvpMgr.ShootStart();
            }
            else
            {
                StartCoroutine("TimeCheck");
            }
        }

        public void NextTurn()
        {
            iRound++;

            tRound.text = iRound.ToString();

            fTime = 0;

            // Stopping before starting keeps a single TimeCheck chain running, even if the
            // previous one has not finished.
            StopCoroutine("TimeCheck");
            StartCoroutine("TimeCheck");
           
        }
    }
}
