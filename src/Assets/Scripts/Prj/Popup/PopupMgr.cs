/*
 * Controls the one popup on screen and a queue of popups waiting their turn. ShowPopup loads a
 * popup prefab under goParent and shows it when GLOBAL.bPopupShow is clear; otherwise it queues
 * the index. Update calls ShowWaitPopup every frame to show the head of the queue once that flag
 * is clear again. The hide methods drop an index from the active list, call the hide hook on the
 * most recently loaded popup and turn the input blocker off. Awake sets Inst, and other code
 * reaches the manager through it.
 */
using UnityEngine;
using System.Collections.Generic;
using ELNOVO.Global;
using ELNOVO.util;
using System;

namespace Prj.Popup
{
	// Popup Handler

	public class PopupMgr : MonoBehaviour 
	{
		public GameObject goParent = null;

		public GameObject gBlocker;
		
		/// <summary>
		/// Holds the last popup loaded by ShowPopup. Every hide call goes to this object, whatever
		/// index it removes.
		/// </summary>
		GameObject Popup = null;

		[HideInInspector]
		public int m_iPopupCount = 0;

		[HideInInspector]
		public int m_iSlideCount = 0;

		[HideInInspector]
		public bool m_bisWaiting = false;

		[HideInInspector]
		public bool m_bisWaitingSlide = false;

		public PopupMgr.OnDelegateShowCallBack ShowDelegate;
		public PopupMgr.OnDelegateShowCallBack HideDelegate;

		public DEFINE.POPUP curIdx;


		public static PopupMgr Inst;

		/// <summary>
		/// The waiting queue; index 0 is shown next.
		/// </summary>
		private List<DEFINE.POPUP> m_RevPopupList = new List<DEFINE.POPUP>();

		/// <summary>
		/// Indices currently counted as shown, in the order they were shown.
		/// </summary>
		private List<DEFINE.POPUP> m_ActivePopup = new List<DEFINE.POPUP>();
		
		void Awake()
		{
			Debug.Log ("PopupMgr Init");
			gBlocker.SetActive (false);
			Inst = this;
			m_iPopupCount = 0;
		}

		void Update()
		{
			ShowWaitPopup ();
		}

		public void ShowPopup(DEFINE.POPUP popupIdx, bool callback = false)
		{
			// While the tutorial flag is set, requests are dropped rather than queued.
			if (GLOBAL.bTuto) {
				return;
			}

			string popupPrefabName = DEFINE.POPUP_NAME [(int)popupIdx];
			// GLOBAL.bPopupShow is the shared busy flag. This method only ever sets it, so queued
			// popups wait until other code clears it.
			if (!GLOBAL.bPopupShow) {
				GLOBAL.bPopupShow = true;
                gBlocker.SetActive(true);
                
				m_iPopupCount++;
				Popup = Utils.LoadPopupPrefab (goParent, popupPrefabName);
				Popup.GetComponent<BasePopup> ().OnShowPopup (false);

				m_ActivePopup.Add (popupIdx);
				curIdx = popupIdx;

				// A popup shown directly is taken out of the queue so it isn't shown a second
				// time.
				if (m_RevPopupList.Contains (popupIdx)) {
					m_RevPopupList.Remove (popupIdx);
				}
			} else {
				// 현재 콜백처리 중이면 잠시 대기
				AddWaitPopup (popupIdx);
			}
		}

		public void HidePopup(DEFINE.POPUP popupIdx, bool callback = false)
		{
			if(m_ActivePopup.Contains(popupIdx))
			{

				m_iPopupCount--;
				Popup.GetComponent<BasePopup> ().OnHidePopup (callback);
				m_ActivePopup.Remove (popupIdx);
                gBlocker.SetActive(false);
			}

		}

		public void HidePopup(bool callback = false)
		{
			// Closes the oldest active index. With nothing active it does nothing.
			if (m_ActivePopup.Count > 0) {
				DEFINE.POPUP popupIdx = m_ActivePopup [0];
                
				m_iPopupCount--;
				// A missing BasePopup on the stored object is logged instead of thrown, so the
				// bookkeeping below still runs.
				try {
					Popup.GetComponent<BasePopup> ().OnHidePopup (callback);
				} catch (NullReferenceException e) {
					Debug.Log ("BasePopup not found : "+e);
				}
				
				m_ActivePopup.Remove (popupIdx);
                gBlocker.SetActive(false);
			}

		}

		public void HidePopupNow(bool callback = false)
		{
			if (m_ActivePopup.Count > 0) {
				DEFINE.POPUP popupIdx = m_ActivePopup [0];
                
				m_iPopupCount--;
				Popup.GetComponent<BasePopup> ().OnHidePopupNow (callback);
				m_ActivePopup.Remove (popupIdx);
                gBlocker.SetActive(false);
			}

		}



		public void AddWaitPopup (DEFINE.POPUP popupIdx)
		{
			// Duplicates are ignored, so each popup is queued at most once through this method.
			if (m_RevPopupList.Contains (popupIdx)) {
				return;
			}
			// m_bisWaiting records whether a popup was active when the request was queued.
			if (m_ActivePopup.Count > 0) {
				m_bisWaiting = true;
			} else {
				m_bisWaiting = false;
			}			
			m_RevPopupList.Add(popupIdx);
		}

		public void InsertWaitPopup (DEFINE.POPUP popupIdx)
		{
			if (m_ActivePopup.Count > 0) {
				m_bisWaiting = true;
			} else {
				m_bisWaiting = false;
			}			
			// Puts the index at the front so it is shown before everything already queued. There
			// is no duplicate check here.
			m_RevPopupList.Insert(0, popupIdx);
		}

		public void ShowWaitPopup()
		{
			// Shows at most one queued popup per frame, and only once the busy flag is clear.
			if (m_RevPopupList.Count > 0 && !GLOBAL.bPopupShow) 
			{
				m_bisWaiting = true;

				DEFINE.POPUP popupIdx = m_RevPopupList [0];

				ShowPopup (popupIdx, true);
				m_RevPopupList.Remove(popupIdx);
			}
		}


		// Event Delegate Function

		public delegate void OnDelegateShowCallBack();

	}
}
