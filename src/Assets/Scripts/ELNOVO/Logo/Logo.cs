/*
 * Starts loading saved data in Awake, then re-runs GoMain every 0.1 seconds until GLOBAL.bLoadEnd
 * is set. After that, bFirst chooses between the INTRO and GAME scenes.
 */
using UnityEngine;
using System.Collections;
using ELNOVO.Global;

namespace ELNOVO.Logo
{
    public class Logo : MonoBehaviour
    {

        public float fSceneChangeTime;

        private void Awake()
        {
            ELNOVO.Manager.DataMgr.Inst.LoadData();
            StartCoroutine("GoMain");
        }

        private IEnumerator GoMain()
        {
            yield return new WaitForSeconds(0.1f);
			if(ELNOVO.Global.GLOBAL.bLoadEnd) {
				if (ELNOVO.Global.GLOBAL.bFirst)
				{
					ELNOVO.Manager.SceneMgr.Inst.ChangeScene(DEFINE.SCENE.INTRO);
				}
				else
				{
					ELNOVO.Manager.SceneMgr.Inst.ChangeScene(DEFINE.SCENE.GAME);
				}
			} else {
				StartCoroutine("GoMain");
			}
        }
    }
}
