/*
 * Character color picker with two modes held in iToggle: 0 edits skin color and 1 edits hair
 * color. TouchToggle flips the mode and swaps the visible palette and buttons. TouchSelectColor
 * moves the selection marker, writes the chosen index to GLOBAL, recolors the preview images and
 * the character through CharacterMgr, and saves. Indexes refer to DEFINE.SKIN_COLOR and
 * DEFINE.HAIR_COLOR.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using Prj.Game;
using UnityEngine;
using UnityEngine.UI;
namespace Prj.Popup
{
	public class PopupSkin : BasePopup
	{
		/// <summary>
		/// 0 means skin mode and 1 hair mode; it is reset to 0 on every showing.
		/// </summary>
		private int iToggle;
		public GameObject[] gColor;
		public GameObject[] gBtnAble;
		public Image[] imgFace;
		public Image imgHair;
		public GameObject[] gFaceColor;
		public GameObject[] gHairColor;
		public override void OnShowPopup(bool callback)
		{
			base.OnShowPopup(callback);
			this.iToggle = 0;
			// Marks the saved skin color and tints both face preview images with it.
			this.gFaceColor[GLOBAL.iSkinColorIdx].SetActive(true);
			this.imgFace[0].color = DEFINE.SKIN_COLOR[GLOBAL.iSkinColorIdx];
			this.imgFace[1].color = DEFINE.SKIN_COLOR[GLOBAL.iSkinColorIdx];
			this.imgHair.color = DEFINE.HAIR_COLOR[GLOBAL.iHairColorIdx];
		}
		public override void OnHidePopup(bool callback)
		{
			base.OnHidePopup(callback);
		}
		public override void OnHidePopupNow(bool callback)
		{
			base.OnHidePopupNow(callback);
		}
		public override void OnUpdatePopup()
		{
			base.OnUpdatePopup();
		}
		public override void OnSetPopupData()
		{
			base.OnSetPopupData();
			this.ShowDelegate = new OnDelegateShowCallBack(OnShowCallBack);
			this.HideDelegate = new OnDelegateShowCallBack(OnHideCallBack);
			this.m_Trans.localPosition = DEFINE.STARTPOS;
			gameObject.SetActive(false);
		}
		public override void OnSetPopupButton()
		{
			base.OnSetPopupButton();
		}
		private void OnShowCallBack()
		{
		}
		private void OnHideCallBack()
		{
			this.m_Trans.localPosition = DEFINE.STARTPOS;
			gameObject.SetActive(false);
		}
		public void TouchClose()
		{
			PopupMgr.Inst.HidePopup(false);
		}
		public void TouchToggle(int _idx)
		{
			Debug.Log("TouchToggle : " + _idx);
			// _idx is only logged; each call switches to the other mode whatever its value.
			if (this.iToggle == 0)
			{
				this.iToggle = 1;
				this.gColor[0].SetActive(false);
				this.gColor[1].SetActive(true);
				this.gBtnAble[0].SetActive(true);
				this.gBtnAble[1].SetActive(false);
				// Entering hair mode also marks the saved hair color in the hair palette.
				this.gHairColor[GLOBAL.iHairColorIdx].SetActive(true);
			}
			else
			{
				this.iToggle = 0;
				this.gColor[0].SetActive(true);
				this.gColor[1].SetActive(false);
				this.gBtnAble[0].SetActive(false);
				this.gBtnAble[1].SetActive(true);
			}
		}
		public void TouchSelectColor(int _idx)
		{
			Debug.Log("TouchSelectColor : " + _idx);
			if (this.iToggle == 0)
			{
				// The old marker is hidden before the index changes, because both the old and new
				// markers are found through GLOBAL.iSkinColorIdx.
				this.gFaceColor[GLOBAL.iSkinColorIdx].SetActive(false);
				GLOBAL.iSkinColorIdx = _idx;
				this.gFaceColor[GLOBAL.iSkinColorIdx].SetActive(true);
				this.imgFace[0].color = DEFINE.SKIN_COLOR[GLOBAL.iSkinColorIdx];
				this.imgFace[1].color = DEFINE.SKIN_COLOR[GLOBAL.iSkinColorIdx];
				CharacterMgr.Inst.SetSkinColor();
			}
			else
			{
				// Same sequence as skin mode, using the hair marker list and DEFINE.HAIR_COLOR.
				this.gHairColor[GLOBAL.iHairColorIdx].SetActive(false);
				GLOBAL.iHairColorIdx = _idx;
				this.gHairColor[GLOBAL.iHairColorIdx].SetActive(true);
				this.imgHair.color = DEFINE.HAIR_COLOR[GLOBAL.iHairColorIdx];
				CharacterMgr.Inst.SetHairColor();
			}
			// Runs after either branch, so every pick is stored at once.
			DataMgr.Inst.SaveSkinColor();
		}
	}
}
