/*
 * Plays the intro as a chain of tweens, where each finished tween calls NextCut to advance iIdx
 * and start the next cut. After the third cut NextScene waits half a second, hides the first three
 * cuts and resumes the chain. After the fifth it loads the game scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using ELNOVO.Global;
using ELNOVO.Manager;

namespace Prj.Intro
{
	public class IntroMgr : MonoBehaviour
	{
		public GameObject[] gCut;

		int iIdx;

		void Awake()
		{
			DOTween.Init ();
			SoundMgr.Inst.PlayBGM(SOUND.BGM_GAME);

			iIdx = 0;
			gCut[0].GetComponent<RectTransform>().DOMoveX(0, 1).OnComplete(NextCut);
		}

		void NextCut()
		{
			iIdx++;

			switch(iIdx)
			{
				case 1:
					gCut[1].SetActive(true);
					gCut[1].GetComponent<RectTransform>().DOMoveX(0, 1).OnComplete(NextCut);
					break;

				case 2:
					gCut[2].SetActive(true);
					gCut[2].GetComponent<RectTransform>().DOLocalMoveY(-300, 0.5f).OnComplete(NextCut);
					break;

				case 3:
					// NextScene is started by name, so that method name must stay; it reads iIdx
					// to choose between continuing and leaving.
					StartCoroutine("NextScene");
					break;

				case 4:
					gCut[3].SetActive(true);
					gCut[3].GetComponent<RectTransform>().DOLocalMoveY(466, 1f).OnComplete(NextCut);
					break;

				case 5:
					gCut[4].SetActive(true);
					gCut[4].GetComponent<RectTransform>().DOLocalMoveY(-185, 0.6f).OnComplete(NextCut);
					gCut[4].GetComponent<RectTransform>().DOScale(1.5F, 0.6f);
					SoundMgr.Inst.PlaySFX(SOUND.SFX_INTRO);
					break;

				case 6:
					SoundMgr.Inst.PlaySFX(SOUND.SFX_LEVELUP2);
					StartCoroutine("NextScene");
					break;
			}
		}

		IEnumerator NextScene()
		{
			yield return new WaitForSeconds(0.5f);

			if(iIdx == 3)
			{
				gCut[0].SetActive(false);
				gCut[1].SetActive(false);
				gCut[2].SetActive(false);
				NextCut();
			}
			else
			{
				SceneMgr.Inst.ChangeScene(DEFINE.SCENE.GAME);
			}
		}
	}
}
