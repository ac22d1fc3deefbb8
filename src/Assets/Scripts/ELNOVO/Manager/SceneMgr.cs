/*
 * Switches scenes asynchronously and mirrors each change in GLOBAL's current and previous scene
 * indices. ChangeScene first runs CloseScene, whose cases each just break, then OpenScene, which
 * updates that state before the load coroutine starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

using ELNOVO.Global;

namespace ELNOVO.Manager
{

	public class SceneMgr : MonoBehaviour
	{
		public static SceneMgr Inst = null;

		void Awake()
		{
			Inst = this;
			Init();
		}
		
		AsyncOperation async;

		public void Init()
		{
			GLOBAL.CurrentSceneIdx = DEFINE.SCENE.FIRST;
		}

		public void PlayLoading(bool bShow)
		{
		}

		public void ChangeScene(DEFINE.SCENE state)
		{
			CloseScene();
			OpenScene(state);
		}
		
		void CloseScene() 
		{
			switch (GLOBAL.CurrentSceneIdx) 
			{
				case DEFINE.SCENE.NONE:
					break;
					
				case DEFINE.SCENE.FIRST:
					break;
					
				case DEFINE.SCENE.GAME:
					break;
			}
		}
		
		void OpenScene(DEFINE.SCENE state)
		{
			GLOBAL.PreviousSceneIdx = GLOBAL.CurrentSceneIdx;
			GLOBAL.CurrentSceneIdx = state;
			GLOBAL.bPopupShow = false;
			// Resets the time scale so a pause set in the old scene does not carry into the new
			// one.
			Time.timeScale = 1f;
			StartCoroutine (LoadNewScene (state));
		}
		
		IEnumerator LoadNewScene(DEFINE.SCENE state)
		{
			async = SceneManager.LoadSceneAsync(DEFINE.SCENE_NAME [(int)state]);
			async.allowSceneActivation = true;

			GLOBAL.bTouch = true;
			while (!async.isDone) {
				yield return null;
			}
		}
		
		public string GetProgress()
		{
			// Adds 0.1 to progress before scaling, so 0.45 shows as Loading...55% and 0.9 as
			// Loading...100%.
			return "Loading..." + ((async.progress + 0.1f) * 100).ToString ("F0") + "%";
		}

	}

}
