/*
 * Shows the stat levels behind one mini game and keeps its play button locked until the game's
 * cooldown ends. When type is not 3, Awake adds up the muscle levels selected by muscletype; when
 * type is 3, it shows the mental stat level. It then calls DataMgr.GetMiniCheck(type) and reads
 * GLOBAL.bPlayMini and lMiniLeftTime for that type. While the game is locked, a coroutine polls
 * once a second until play is allowed again. A rewarded ad can also clear the cooldown through
 * GetReward.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using static ELNOVO.Global.DEFINE;
using static ELNOVO.Global.GLOBAL;

namespace Prj.Popup
{

    public class MiniGameObj : MonoBehaviour
    {
        /// <summary>
        /// The last Text shows the total, and each earlier Text pairs by index with muscletype. For
        /// type 3, only index 0 and index 1 are written.
        /// </summary>
        public Text[] tVal;
        public DEFINE.MUSCLE_UP[] muscletype;
        public GameObject gBtn;
        public Text tLeftTime;
        T_BigInteger totalVal;
        /// <summary>
        /// Index into GLOBAL.bPlayMini and GLOBAL.lMiniLeftTime; the value 3 selects the
        /// mental-stat layout.
        /// </summary>
        public int type;
        public GameObject gAdRestartBtn;
        void Awake()
        {
            if(type != 3)
            {
                totalVal = new T_BigInteger();
                // The loop stops before the last Text, which holds the sum. For example, levels 4,
                // 5 and 6 fill tVal[0..2] and put 15 in tVal[3], so muscletype needs at least
                // tVal.Length - 1 entries.
                for (int i = 0; i < tVal.Length - 1; ++i)
                {
                    totalVal += GLOBAL.MuscleStat[(int)muscletype[i]].iLevel;
                    tVal[i].text = GLOBAL.MuscleStat[(int)muscletype[i]].iLevel.ToString();
                }
                tVal[tVal.Length - 1].text = totalVal.ToString();
            }
            else
            {
                totalVal = GLOBAL.MentalStat.iLevel;
                tVal[0].text = GLOBAL.MentalStat.iLevel.ToString();
                tVal[1].text = totalVal.ToString();
            }
            DataMgr.Inst.GetMiniCheck(type);
            if (GLOBAL.bPlayMini[type]) // 플레이 가능
            {
                gBtn.SetActive(true);
                gAdRestartBtn.SetActive(false);
            }
            else // 아직 제한시간으로 플레이 불가
            {
                gBtn.SetActive(false);
                tLeftTime.text = Utils.formatTimeHMS((int)GLOBAL.lMiniLeftTime[type]);
                StartCoroutine("CheckMiniTimer");
                gAdRestartBtn.SetActive(true);
            }
        }
        /// <summary>
        /// Each pass waits one second, checks again and updates the countdown. While still locked
        /// it starts itself again by name, so only one chain ticks per second; once unlocked it
        /// swaps the buttons back.
        /// </summary>
        IEnumerator CheckMiniTimer()
        {
            yield return new WaitForSeconds(1f);
            DataMgr.Inst.GetMiniCheck(type);
            tLeftTime.text = Utils.formatTimeHMS((int)GLOBAL.lMiniLeftTime[type]);
            if (!GLOBAL.bPlayMini[type]) // 아직 제한시간으로 플레이 불가
            {
                StartCoroutine("CheckMiniTimer");
            }
            else
            {
                gBtn.SetActive(true);
                gAdRestartBtn.SetActive(false);
            }
        }

        public void OnBtnPlayAdRestart()
        {
            // Clearing onGetReward before subscribing means that only this object's GetReward runs
            // for the restart ad.
            AdsMgr.Inst.onGetReward = null;
            AdsMgr.Inst.TouchShowVideo(DEFINE.AD.AD_RESTARTMINIGAME);
            AdsMgr.Inst.onGetReward += GetReward;
        }

        public void GetReward()
        {
            gAdRestartBtn.SetActive(false);
            Debug.Log("弹出升级提示");
            DataMgr.Inst.ResetMiniGame(type);
            gBtn.SetActive(true);
        }
    }
}
