// The host's part: the prefabs that the game loads through Resources (popups, sounds, backgrounds, tutorial steps).
using System;
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using ELNOVO.util;
using Prj.Popup;
using Prj.UI;

namespace Example
{
	/// <summary>
	/// Builders for the Resources paths the game loads: each registered callback receives the
	/// prefab's GameObject and adds the scripts, named children and text labels that prefab
	/// carries.
	/// </summary>
	public static class Prefabs
	{
		public static void Register()
		{
			RegisterPopups();
			RegisterSounds();
			RegisterBackgrounds();
			RegisterTutorial();
		}

		static void RegisterSounds()
		{
			Host.RegisterPrefab("Sound/BGM/BGM_Object", go => go.AddComponent<AudioSource>());
			Host.RegisterPrefab("Sound/SFX/SFX_Object", go =>
			{
				go.AddComponent<AudioSource>();
				go.AddComponent<SFXSound>();
			});
		}

		static void RegisterBackgrounds()
		{
			// One background per home index, 0 to MAX_HOME - 1, the same count HomeSld uses for
			// its home list in Scenes.BuildHomeSlide.
			for (int i = 0; i < DEFINE.MAX_HOME; i++)
			{
				Host.RegisterPrefab("Prefabs/BG/Background_" + Utils.formatNumber4(i), go =>
				{
					go.AddComponent<BgObject>().gBg = Wire.Named(go, true, "Sky", "Building", "Ground");
				});
			}
		}

		/// <summary>
		/// Indexed by tutorial number 0 to TUTO_MAX, so it needs TUTO_MAX + 1 entries, one for each
		/// outer pass of RegisterTutorial.
		/// </summary>
		static readonly string[] TutoTopics = { "Tap to train", "Mental training", "Meditation", "Muscles", "Job", "Home", "Shop" };

		static void RegisterTutorial()
		{
			// Both loop bounds are inclusive: topic i has TUTO_MAX_SUB[i] + 1 steps, numbered from
			// 1 in the label. Example: with TUTO_MAX_SUB[i] = 2, j = 0, 1, 2 give (1/3), (2/3) and
			// (3/3).
			for (int i = 0; i <= DEFINE.TUTO_MAX; i++)
			{
				for (int j = 0; j <= DEFINE.TUTO_MAX_SUB[i]; j++)
				{
					string step = "Tutorial: " + TutoTopics[i] + " (" + (j + 1) + "/" + (DEFINE.TUTO_MAX_SUB[i] + 1) + ")";
					// step is declared inside the loop body, so each callback keeps its own label
					// rather than the last one built.
					Host.RegisterPrefab("Tuto/Tuto_" + Utils.formatNumber4(i) + "_" + Utils.formatNumber4(j), go => Wire.Label(go, "Guide", step));
				}
			}
		}

		static void RegisterPopups()
		{
			foreach (DEFINE.POPUP p in Enum.GetValues(typeof(DEFINE.POPUP)))
			{
				DEFINE.POPUP type = p;
				// The path is POPUP_NAME at the value's number, so POPUP_NAME needs an entry for
				// every POPUP value.
				Host.RegisterPrefab("Popup/" + DEFINE.POPUP_NAME[(int)type], go => BuildPopup(go, type));
			}
		}

		/// <summary>
		/// Every popup gets a Title label with the object's name, then the script for its type.
		/// Each case leaves that script in popup, so type and Fill are applied after the switch. A
		/// POPUP value without a case throws ArgumentException when its builder runs.
		/// </summary>
		static void BuildPopup(GameObject go, DEFINE.POPUP type)
		{
			Wire.Label(go, "Title", go.name);
			BasePopup popup;
			switch (type)
			{
				case DEFINE.POPUP.POPUP_CONFIG:
					PopupConfig config = go.AddComponent<PopupConfig>();
					// Index 0 is the off object and index 1 the on object, as the labels show; the
					// sound pair below follows the same order.
					config.gBgm = Wire.Named(go, false, "BgmOff", "BgmOn");
					Wire.Label(config.gBgm[0], "Label", "Music: off");
					Wire.Label(config.gBgm[1], "Label", "Music: on");
					config.gSfx = Wire.Named(go, false, "SfxOff", "SfxOn");
					Wire.Label(config.gSfx[0], "Label", "Sound: off");
					Wire.Label(config.gSfx[1], "Label", "Sound: on");
					popup = config;
					break;
				case DEFINE.POPUP.POPUP_QUIT:
					popup = go.AddComponent<PopupQuit>();
					break;
				case DEFINE.POPUP.POPUP_ACHIVEMENT:
					popup = BuildAchivement(go);
					break;
				case DEFINE.POPUP.POPUP_REWARD:
					popup = go.AddComponent<PopupLogin>();
					break;
				// The daily bonus gets seven days; both event variants get fifteen and mark each
				// day with bEvt.
				case DEFINE.POPUP.POPUP_DAILY:
					popup = go.AddComponent<PopupDailybonus>();
					((PopupDailybonus)popup).gObj = Days(go, 7, false);
					break;
				case DEFINE.POPUP.POPUP_DAILYBONUS_EVENT:
					popup = go.AddComponent<PopupDailyEvtbonus>();
					((PopupDailyEvtbonus)popup).gObj = Days(go, 15, true);
					break;
				case DEFINE.POPUP.POPUP_DAILYBONUS_EVENT2:
					popup = go.AddComponent<PopupDailyEvtbonus2>();
					((PopupDailyEvtbonus2)popup).gObj = Days(go, 15, true);
					break;
				case DEFINE.POPUP.POPUP_SKILLUNLOCK:
					PopupSkillunlock skill = go.AddComponent<PopupSkillunlock>();
					skill.gTitleImg = Wire.Named(go, false, "TitleProtein", "TitleSteroid");
					skill.gSkillImg = Wire.Named(go, false, "ImgProtein", "ImgSteroid");
					skill.gSkillDescription = Wire.Named(go, false, "DescProtein", "DescSteroid");
					Wire.Label(skill.gSkillDescription[0], "Label", "Protein unlocked");
					Wire.Label(skill.gSkillDescription[1], "Label", "Steroid unlocked");
					popup = skill;
					break;
				case DEFINE.POPUP.POPUP_NEWJOB:
					PopupJobunlock job = go.AddComponent<PopupJobunlock>();
					job.gShare = Wire.Named(go, false, "Share")[0];
					Wire.Button(job.gShare, job, "TouchShare");
					popup = job;
					break;
				case DEFINE.POPUP.POPUP_AD:
					popup = go.AddComponent<PopupAd>();
					break;
				case DEFINE.POPUP.POPUP_AD_REWARD:
					PopupAdReward adReward = go.AddComponent<PopupAdReward>();
					adReward.gReward = Wire.Named(go, false, "RewardEnergy", "RewardMoney");
					// Each Amount text sits inside the reward object of the same index, which
					// keeps tReward aligned with gReward.
					adReward.tReward = new[] { Wire.Add<Text>(adReward.gReward[0], "Amount"), Wire.Add<Text>(adReward.gReward[1], "Amount") };
					popup = adReward;
					break;
				case DEFINE.POPUP.POPUP_ADRMB:
					popup = go.AddComponent<PopupADRmb>();
					break;
				case DEFINE.POPUP.POPUP_DOUBLEINCOME:
					PopupDoubleIncome doubleIncome = go.AddComponent<PopupDoubleIncome>();
					doubleIncome.btnTouch = Wire.Button(Wire.Child(go, "btnTouch"), doubleIncome, "TouchADReward");
					popup = doubleIncome;
					break;
				case DEFINE.POPUP.POPUP_REWARD_LEVELUP:
					PopupRewardLevelUp rewardLevelUp = go.AddComponent<PopupRewardLevelUp>();
					MuscleRows(go, out rewardLevelUp.imgMuscles, out rewardLevelUp.txtNames, out rewardLevelUp.txtLvs, out rewardLevelUp.txtUpLvs);
					popup = rewardLevelUp;
					break;
				case DEFINE.POPUP.POPUP_LEVELUP_RESULT:
					PopupLevelUpResult result = go.AddComponent<PopupLevelUpResult>();
					MuscleRows(go, out result.imgMuscles, out result.txtNames, out result.txtLvs, out result.txtUpLvs);
					popup = result;
					break;
				case DEFINE.POPUP.POPUP_MINIGAME:
					popup = go.AddComponent<PopupMinigame>();
					MiniCards(go, (PopupMinigame)popup);
					break;
				// The four mini tutorial values share one script and differ only in the type set
				// after the switch.
				case DEFINE.POPUP.POPUP_MINI_TUTORIAL:
				case DEFINE.POPUP.POPUP_MINI_TUTORIAL01:
				case DEFINE.POPUP.POPUP_MINI_TUTORIAL02:
				case DEFINE.POPUP.POPUP_MINI_TUTORIAL03:
					popup = go.AddComponent<PopupMiniTuto>();
					break;
				case DEFINE.POPUP.POPUP_MINI_REWARD:
					PopupMiniResult miniResult = go.AddComponent<PopupMiniResult>();
					// gBtns[0] holds both a reward button and an ad button, gBtns[1] a reward
					// button only; both reward buttons call TouchReward.
					miniResult.gBtns = Wire.Named(go, false, "BtnsRewardAndAd", "BtnsReward");
					Wire.Button(Wire.Child(miniResult.gBtns[0], "BtnReward"), miniResult, "TouchReward");
					Wire.Button(Wire.Child(miniResult.gBtns[0], "BtnAd"), miniResult, "TouchRewardAd");
					Wire.Button(Wire.Child(miniResult.gBtns[1], "BtnReward"), miniResult, "TouchReward");
					popup = miniResult;
					break;
				case DEFINE.POPUP.POPUP_PVP_TUTORIAL:
					PopupPvpTuto pvpTuto = go.AddComponent<PopupPvpTuto>();
					pvpTuto.gScene = Wire.Named(go, false, "Page1", "Page2");
					Wire.Label(pvpTuto.gScene[0], "Label", "Swipe back from your ball to aim");
					Wire.Label(pvpTuto.gScene[1], "Label", "Push the others out of the ring");
					pvpTuto.gBtn = Wire.Named(go, false, "BtnPrev", "BtnNext");
					Wire.Button(pvpTuto.gBtn[0], pvpTuto, "TouchPrev");
					Wire.Button(pvpTuto.gBtn[1], pvpTuto, "TouchNext");
					popup = pvpTuto;
					break;
				case DEFINE.POPUP.POPUP_SKIN:
					popup = BuildSkin(go);
					break;
				case DEFINE.POPUP.POPUP_SHARE:
					popup = go.AddComponent<PopupShare>();
					break;
				case DEFINE.POPUP.POPUP_PHOTO:
					popup = go.AddComponent<PopupPhoto>();
					break;
				case DEFINE.POPUP.POPUP_SALE:
					popup = go.AddComponent<PopupSale>();
					break;
				default:
					throw new ArgumentException("no prefab for popup " + type);
			}
			popup.type = type;
			Wire.Fill(popup);
		}

		/// <summary>
		/// Builds count days named Day1 to DayN with iDay counting from 0, each with Received,
		/// Today and Later objects. Example: count 7 gives Day1 to Day7 with iDay 0 to 6, and the
		/// Later label of Day3 reads "Day 3".
		/// </summary>
		static DailyObj[] Days(GameObject go, int count, bool evt)
		{
			DailyObj[] days = new DailyObj[count];
			for (int i = 0; i < count; i++)
			{
				DailyObj d = Wire.Add<DailyObj>(go, "Day" + (i + 1));
				d.iDay = i;
				d.bEvt = evt;
				d.gDay = Wire.Named(d.gameObject, false, "Received", "Today", "Later");
				Wire.Label(d.gDay[0], "Label", "Day " + (i + 1) + ": received");
				Wire.Label(d.gDay[1], "Label", "Day " + (i + 1) + ": today");
				Wire.Label(d.gDay[2], "Label", "Day " + (i + 1));
				days[i] = d;
			}
			return days;
		}

		/// <summary>
		/// Three rows, Row0 to Row2; row i supplies entry i of all four arrays. The out parameters
		/// let both level-up popups share this layout while filling their own fields.
		/// </summary>
		static void MuscleRows(GameObject go, out Image[] icons, out Text[] names, out Text[] lvs, out Text[] upLvs)
		{
			icons = new Image[3];
			names = new Text[3];
			lvs = new Text[3];
			upLvs = new Text[3];
			for (int i = 0; i < 3; i++)
			{
				GameObject row = Wire.Child(go, "Row" + i);
				icons[i] = Wire.Add<Image>(row, "Icon");
				names[i] = Wire.Add<Text>(row, "Name");
				lvs[i] = Wire.Add<Text>(row, "Lv");
				upLvs[i] = Wire.Add<Text>(row, "UpLv");
			}
		}

		/// <summary>
		/// Indexed by mini game number 0 to 3. MiniCards reads MiniMuscles at the same index, so
		/// both arrays must have the same length.
		/// </summary>
		static readonly string[] MiniNames = { "Punch machine", "Tank", "Football kick", "Archery" };

		static readonly DEFINE.MUSCLE_UP[][] MiniMuscles =
		{
			new[] { DEFINE.MUSCLE_UP.CHEST, DEFINE.MUSCLE_UP.LATISSIMUS, DEFINE.MUSCLE_UP.ABS, DEFINE.MUSCLE_UP.ARM_UPPER, DEFINE.MUSCLE_UP.ARM_LOWER },
			new[] { DEFINE.MUSCLE_UP.SHOULDER, DEFINE.MUSCLE_UP.ARM_UPPER, DEFINE.MUSCLE_UP.ARM_LOWER },
			new[] { DEFINE.MUSCLE_UP.HIP, DEFINE.MUSCLE_UP.LEG_UPPER, DEFINE.MUSCLE_UP.LEG_LOWER },
			new DEFINE.MUSCLE_UP[0],
		};

		static void MiniCards(GameObject go, PopupMinigame popup)
		{
			for (int i = 0; i < MiniNames.Length; i++)
			{
				MiniGameObj card = Wire.Add<MiniGameObj>(go, "MiniCard" + i);
				card.type = i;
				Wire.Label(card.gameObject, "Name", MiniNames[i]);
				card.muscletype = MiniMuscles[i];
				// One value text per trained muscle plus a Total; game 3, which has no muscles,
				// gets Mental and Total. Example: game 1 trains three muscles, so values is 4 and
				// the texts are SHOULDER, ARM_UPPER, ARM_LOWER and Total.
				int values = i == 3 ? 2 : card.muscletype.Length + 1;
				card.tVal = new Text[values];
				for (int j = 0; j < values; j++)
				{
					card.tVal[j] = Wire.Add<Text>(card.gameObject, j == values - 1 ? "Total" : i == 3 ? "Mental" : card.muscletype[j].ToString());
				}
				card.gBtn = Wire.Child(card.gameObject, "BtnPlay");
				// The play button carries the game number as its argument. Game.Refused compares
				// that argument with the pressed text, so a press of TouchStartGame with 2 is
				// allowed or refused by card 2's button alone.
				Wire.Button(card.gBtn, popup, "TouchStartGame", i.ToString());
				Wire.Label(card.gBtn, "Label", "Play");
				card.gAdRestartBtn = Wire.Child(card.gameObject, "BtnAdRestart");
				Wire.Button(card.gAdRestartBtn, card, "OnBtnPlayAdRestart");
				Wire.Label(card.gAdRestartBtn, "Label", "Play again now (ad)");
				card.tLeftTime = Wire.Add<Text>(card.gAdRestartBtn, "LeftTime");
			}
		}

		/// <summary>
		/// Achievement values below CHEST go to the first tab and the rest to the second, each list
		/// counting from index 0. The loop casts 0 to count - 1, so the enum's values must run from
		/// 0 without gaps. Example: with CHEST = 5 and 12 values, rows 0 to 4 fill
		/// achiveList1[0..4] and rows 5 to 11 fill achiveList2[0..6].
		/// </summary>
		static PopupAchivement BuildAchivement(GameObject go)
		{
			PopupAchivement popup = go.AddComponent<PopupAchivement>();
			popup.gViewport = Wire.Named(go, false, "Viewport1", "Viewport2");
			popup.gBtns = Wire.Named(go, false, "Tab1Btn", "Tab2Btn");
			int count = Enum.GetValues(typeof(DEFINE.ACHIVEMENT)).Length;
			int first = (int)DEFINE.ACHIVEMENT.CHEST;
			popup.achiveList1 = new AchiveObj[first];
			popup.achiveList2 = new AchiveObj[count - first];
			for (int i = 0; i < count; i++)
			{
				AchiveObj row = Wire.Add<AchiveObj>(popup.gViewport[i < first ? 0 : 1], "Achive" + i);
				row.type = (DEFINE.ACHIVEMENT)i;
				Wire.Label(row.gameObject, "Name", row.type.ToString());
				row.gBtns = Wire.Named(row.gameObject, false, "BtnLocked", "BtnClaim");
				Wire.Button(row.gBtns[1], row, "TouchGetJewel");
				foreach (GameObject btn in row.gBtns)
				{
					Wire.Add<Text>(Wire.Child(btn, "Touch"), "Txt_Energy");
				}
				row.gStar = Wire.Children(row.gameObject, "Star", 5, false);
				Wire.Fill(row);
				if (i < first)
				{
					popup.achiveList1[i] = row;
				}
				else
				{
					popup.achiveList2[i - first] = row;
				}
			}
			return popup;
		}

		/// <summary>
		/// Opens on the skin tab: skin colours are shown, hair colours hidden, and BtnSkin hidden.
		/// One selected marker is made for each entry of DEFINE.SKIN_COLOR and DEFINE.HAIR_COLOR.
		/// </summary>
		static PopupSkin BuildSkin(GameObject go)
		{
			PopupSkin popup = go.AddComponent<PopupSkin>();
			popup.gColor = Wire.Named(go, true, "SkinColors", "HairColors");
			popup.gColor[1].SetActive(false);
			popup.gBtnAble = Wire.Named(go, true, "BtnSkin", "BtnHair");
			popup.gBtnAble[0].SetActive(false);
			popup.imgFace = new[] { Wire.Add<Image>(go, "Face"), Wire.Add<Image>(go, "Ears") };
			popup.imgHair = Wire.Add<Image>(go, "Hair");
			popup.gFaceColor = Wire.Children(popup.gColor[0], "SkinSelected", DEFINE.SKIN_COLOR.Length, false);
			popup.gHairColor = Wire.Children(popup.gColor[1], "HairSelected", DEFINE.HAIR_COLOR.Length, false);
			for (int i = 0; i < popup.gFaceColor.Length; i++)
			{
				Wire.Label(popup.gFaceColor[i], "Label", "Skin colour " + (i + 1) + ": selected");
			}
			for (int i = 0; i < popup.gHairColor.Length; i++)
			{
				Wire.Label(popup.gHairColor[i], "Label", "Hair colour " + (i + 1) + ": selected");
			}
			return popup;
		}
	}
}
