/*
 * Runs the punch minigame: a cursor sweeps across a gauge, the first tap fixes a power value and
 * the second an accuracy value. The punch animation plays, then the score is computed and the
 * reward popup opens. The maximum comes from the sum of five muscle levels. Update and touch
 * handling share iStep (0 first tap, 1 second tap, 2 punching, 3 scored) and iDir (0 rising, 1
 * falling).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using Prj.Popup;
using ELNOVO.Global;
using ELNOVO.Manager;
using HedgehogTeam.EasyTouch;

namespace Prj.MiniGame
{
	public class Mini01 : MonoBehaviour
	{
		public Image imgGauge1;
		public Text tScore;

		public GameObject gCursor;
		public Animator aniMeat;

		public GameObject[] gGuide;

		int iStep;
		int iDir;
		float fX;

		float point1;
		float point2;

		T_BigInteger maxPoint;
		T_BigInteger curPoint;

		public GameObject gHitEff;

		bool bStart;

		// Use this for initialization
		void Start ()
		{
			bStart = false;
			iDir = 0;
			iStep = 0;
			fX = 0;

			point1 = 0;
			point2 = 0;

			imgGauge1.fillAmount = 0;

			aniMeat.enabled = false;

			maxPoint = new T_BigInteger();

            // Sum of the ABS, lower arm, upper arm, chest and latissimus levels.
            maxPoint = (GLOBAL.MuscleStat[(int)DEFINE.MUSCLE_UP.ABS].iLevel + GLOBAL.MuscleStat[(int)DEFINE.MUSCLE_UP.ARM_LOWER].iLevel + GLOBAL.MuscleStat[(int)DEFINE.MUSCLE_UP.ARM_UPPER].iLevel + GLOBAL.MuscleStat[(int)DEFINE.MUSCLE_UP.CHEST].iLevel + GLOBAL.MuscleStat[(int)DEFINE.MUSCLE_UP.LATISSIMUS].iLevel);
            Debug.Log("maxPoint:" + maxPoint);

			curPoint = new T_BigInteger();
			curPoint = 0;

			addTouchEvents();

			gGuide[0].SetActive(true);
			PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINI_TUTORIAL);
		}

		void addTouchEvents()
		{
			EasyTouch.On_TouchStart += OnTouchStart;
		}

		void removeTouchEvents()
		{
			EasyTouch.On_TouchStart -= OnTouchStart;
		}

		void OnDestroy()
		{
			removeTouchEvents();
		}

		// Update is called once per frame
		void Update ()
		{
			// Nothing moves until GLOBAL.bMiniStart is set and the player has tapped once; from
			// step 2 the cursor stops.
			if(GLOBAL.bMiniStart == false || iStep >= 2 || bStart == false)
			{
				return;
			}

			if(iDir == 0)
			{
				// fX moves 0.01 per frame, so a full sweep takes 100 frames and its speed depends
				// on frame rate.
				fX += 0.01f;
				if(fX >= 1.0f)
				{
					iDir = 1;
				}
			}
			else
			{
				fX -= 0.01f;
				if(fX <= 0)
				{
					// In step 0 the sweep restarts; in step 1 a missing second tap ends the
					// attempt when the cursor returns to 0.
					if(iStep == 0)
					{
						iStep = 0;
						iDir = 0;
					}
					else
					{
						iStep = 2;

						if(fX >= 234 && fX <= 240)
						{
							point2 = 1;
						}
						else if(fX >= 204 && fX <= 233)
						{
							point2 = 0.95f;
						}
						else if(fX >= 164 && fX <= 203)
						{
							point2 = 0.9f;
						}
						else if(fX >= 241 && fX <= 270)
						{
							point2 = 0.95f;
						}
						else if(fX >= 271 && fX <= 310)
						{
							point2 = 0.9f;
						}
						else
						{
							point2 = 0.5f;
						}

						StartCoroutine("PunchStart");
					}
					fX = 0;
				}
			}

			if(iStep == 0)
			{
				imgGauge1.fillAmount = fX;
			}

			if(iStep < 2)
			{
				// Maps fX 0..1 to x -348..348 across the 696-wide gauge.
				gCursor.GetComponent<RectTransform>().localPosition = new Vector3(-348 + (fX * 696), -355, 0);
			}
		}

		void OnTouchStart(Gesture g)
		{
			Debug.Log("OnTouchStart");

			if(GLOBAL.bMiniStart == false)
			{
				return;
			}

			if(bStart == false)
			{
				bStart = true;
				gGuide[0].SetActive(false);
				gGuide[1].SetActive(true);
				return;
			}

			// The first scoring tap fixes point1 at the current fX whether the cursor is rising,
			// which then turns it back, or falling.
			if(iDir == 0)
			{
				iDir = 1;
				iStep = 1;

				point1 = fX;

				gGuide[1].SetActive(false);
				gGuide[2].SetActive(true);
			}
			else if(iStep == 0)
			{
				iStep = 1;
				point1 = fX;

				gGuide[1].SetActive(false);
				gGuide[2].SetActive(true);
			}
			else if(iStep == 1)
			{
				iStep = 2;
				// Pixel offset from the gauge's left edge: 234..240 scores 1, 164..233 or 241..310
				// scores 0.9, otherwise 0.5.
				float fPos = fX * 696;
				if(fPos >= 234 && fPos <= 240)
				{
					point2 = 1;
				}
				else if(fPos >= 164 && fPos <= 233)
				{
					point2 = 0.9f;
				}
				else if(fPos >= 241 && fPos <= 310)
				{
					point2 = 0.9f;
				}
				else
				{
					point2 = 0.5f;
				}

				gGuide[2].SetActive(false);
				gHitEff.SetActive(true);

				SoundMgr.Inst.PlaySFX(SOUND.SFX_MINI1);

				StartCoroutine("PunchStart");
			}
			else if(iStep == 3)
			{
			}
		}

		IEnumerator PunchStart()
		{
			// The punch animation starts 0.18 seconds after the hit, the score half a second later
			// and the reward popup half a second after that.
			yield return new WaitForSeconds(0.18f);

			iStep = 3;

			aniMeat.enabled = true;
			aniMeat.Play("Ani_PunchMachine");

			yield return new WaitForSeconds(0.5f);

			calScore();

			yield return new WaitForSeconds(0.5f);

			PopupMgr.Inst.ShowPopup(DEFINE.POPUP.POPUP_MINI_REWARD);
		}

		void calScore()
		{
			// Example: 40 levels, point1 0.8 and point2 1 give score 180 and 40/2*180/100 = 36
			// points. That is below 400, so it earns 10 jewels; 400 to 799 earns 50 and 800 or
			// more earns 100.
			int score = (int)((point1 + point2) * 100);

			curPoint = maxPoint/2 * score / 100;
			tScore.text = curPoint.ToString();

			iStep = 3;
			GLOBAL.miniScore = curPoint;

			if(GLOBAL.miniScore < 400)
            {
                GLOBAL.miniJewel = 10;
            }
            else if (GLOBAL.miniScore < 800)
            {
                GLOBAL.miniJewel = 50;
            }
            else
            {
                GLOBAL.miniJewel = 100;
            }
		}

		public void TouchClose()
		{
			SceneMgr.Inst.ChangeScene(DEFINE.SCENE.GAME);
		}
	}
}
