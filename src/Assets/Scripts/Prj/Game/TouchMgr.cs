/*
 * Turns each touch into energy while no popup is open. It adds GLOBAL.TouchEnergy, 30 percent more
 * in fever, counts the touch for achievements and feeds the fever gauge. It also shows a floating
 * number that rises, fades and destroys itself.
 */
using UnityEngine;
using HedgehogTeam.EasyTouch;
using DG.Tweening;
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;
using UnityEngine.UI;
using Prj.UI;
using Prj.Slide;

namespace Prj.Game
{
	public class TouchMgr : MonoBehaviour
	{
		public static TouchMgr Inst;

		public ParticleSystem effTouch;
		public GameObject gTextPrefab;
		public GameObject gTextParent;

		/// <summary>
		/// Amount granted by the latest touch.
		/// </summary>
		private T_BigInteger TouchEnergy;

		void Awake()
		{
			Inst = this;
			TouchEnergy = new T_BigInteger();
			addTouchEvents();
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
			// EasyTouch's event is static, so the handler is removed before this object goes away.
			removeTouchEvents();
		}

		void OnTouchStart(Gesture g)
		{
			if(GLOBAL.bPopupShow == true)
			{
				return;
			}

			//Save long-term achivement data
			GLOBAL.AchiveData [(int)DEFINE.ACHIVEMENT.TOUCH]++;

            if (GLOBAL.bFever == true)
			{
				// Fever adds 30 percent, e.g. 10 becomes 13.
				TouchEnergy = GLOBAL.TouchEnergy * 13 / 10;
				SoundMgr.Inst.PlaySFX(SOUND.SFX_TOUCH_FEVER);
                
            }
			else
			{
				TouchEnergy = GLOBAL.TouchEnergy;
				SoundMgr.Inst.PlaySFX(SOUND.SFX_TOUCH);
			}

			GLOBAL.fEnergy += TouchEnergy;
			TouchEff(TouchEnergy);
            

            UiMgr.Inst.SetMusclePoint();

			UiMgr.Inst.AddFever();

			SlideMgr.Inst.SetDisplay();

			effTouch.Play(true);
		}

		public void TouchEff(T_BigInteger _TouchEnergy)
		{
			// The prefab is switched on only while cloning so the copy starts active. The copy
			// rises to y 700 over 0.9 seconds while fading and is destroyed when the move ends.
			gTextPrefab.SetActive(true);
			GameObject _go = Instantiate(gTextPrefab, new Vector3(0,0,0), Quaternion.identity);
			_go.transform.SetParent(gTextParent.transform);
			_go.transform.localPosition = new Vector3(0,500,0);
			_go.transform.localScale = new Vector3(1,1,1);
			_go.GetComponentInChildren<Text>().text = Utils.formatNumberBI(_TouchEnergy);

			_go.GetComponentInChildren<Text>().DOFade(0, 0.89f);
			_go.GetComponentInChildren<Image>().DOFade(0, 0.89f);
			_go.transform.DOLocalMoveY(700, 0.9f).OnComplete( () => 
			{
				MoveCompleted(_go);
			});

			gTextPrefab.SetActive(false);
		}

		private void MoveCompleted(GameObject _go)
		{
			Destroy (_go);
		}
	}
}
