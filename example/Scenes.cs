// The host's part: the scenes Logo, Intro, Game and Camera built in code, as their Unity scene files would.
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.Platform;
using ELNOVO.util;
using Prj.Game;
using Prj.Intro;
using Prj.Popup;
using Prj.Skill;
using Prj.Slide;
using Prj.Tuto;
using Prj.UI;

namespace Example
{
	public static partial class Scenes
	{
		public static void Register()
		{
			Host.RegisterScene("Logo", BuildLogo);
			Host.RegisterScene("Intro", BuildIntro);
			Host.RegisterScene("Game", BuildGame);
			Host.RegisterScene("Camera", BuildCamera);
			RegisterMini();
		}

		/// <summary>
		/// Adds T and Dontdestroy to a new object and returns the GameObject, so callers reach T
		/// with GetComponent.
		/// </summary>
		static GameObject Persistent<T>(string name) where T : Component
		{
			GameObject go = new GameObject(name);
			go.AddComponent<T>();
			go.AddComponent<Dontdestroy>();
			return go;
		}

		/// <summary>
		/// Tagged MainCamera, the tag Unity's Camera.main looks up.
		/// </summary>
		static GameObject MainCamera()
		{
			GameObject cam = new GameObject("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			return cam;
		}

		/// <summary>
		/// goParent and gBlocker are the objects Game.Blocked reads: while Blocker is active,
		/// presses on anything that shares this manager's root but lies outside Popups fail.
		/// </summary>
		public static PopupMgr AddPopupMgr(GameObject canvas)
		{
			PopupMgr popupMgr = Wire.Add<PopupMgr>(canvas, "PopupMgr");
			popupMgr.goParent = Wire.Child(popupMgr.gameObject, "Popups");
			popupMgr.gBlocker = Wire.Child(popupMgr.gameObject, "Blocker");
			return popupMgr;
		}

		/// <summary>
		/// The first scene creates the managers; every one except MainMgr goes through Persistent
		/// and gets Dontdestroy.
		/// </summary>
		static void BuildLogo()
		{
			Persistent<DataMgr>("DataMgr");
			GameObject analytics = Persistent<AnalyticsMgr>("AnalyticsMgr");
			analytics.AddComponent<Analytics>();
			new GameObject("MainMgr").AddComponent<MainMgr>();
			Persistent<SceneMgr>("SceneMgr");
			Persistent<SoundMgr>("SoundMgr");
			Persistent<AdsMgr>("AdsMgr");
			Persistent<LocalizationMgr>("LocalizationMgr");
			GameCenterMgr gameCenter = Persistent<GameCenterMgr>("GameCenterMgr").GetComponent<GameCenterMgr>();
			gameCenter.leaderBoardsId = new[] { LeaderboardNames.HIGH_SCORE };
			gameCenter.achievementsId = new[]
			{
				AchievementNames.I_like_it, AchievementNames.Late_rate, AchievementNames.This_is_competition,
				AchievementNames.Hole_of_fame, AchievementNames.Sharing_is_caring, AchievementNames.Video_miner,
				AchievementNames.Video_alchemist,
			};
			Persistent<BackKeyMgr>("BackKeyMgr");
			Persistent<ELNOVO.util.ScreenCapture>("ScreenCapture");

			GameObject shareGo = Persistent<ShareManager>("ShareManager");
			ShareManager share = shareGo.GetComponent<ShareManager>();
			share.captureTargetCamera = Wire.Add<Camera>(shareGo, "CaptureCamera");
			GameObject poster = Wire.Child(shareGo, "Poster");
			share.gImgParent = Wire.Child(poster, "JobImg");
			share.gJobImg2 = Wire.Child(poster, "JobImg2");
			share.tJobName = Wire.Add<Text>(poster, "JobName");
			share.tJobDescription = Wire.Add<Text>(poster, "JobDescription");
			share.gTitle = Wire.Children(poster, "Title", 3, false);

			MainCamera();
			GameObject canvas = new GameObject("Canvas");
			ELNOVO.Logo.Logo logo = Wire.Add<ELNOVO.Logo.Logo>(canvas, "Logo");
			logo.fSceneChangeTime = 2f;
		}

		static void BuildIntro()
		{
			MainCamera();
			GameObject canvas = new GameObject("Canvas");
			GameObject introGo = Wire.Child(canvas, "Intro");
			// Five cuts, with only cuts[0] left active; the loop starts at 1 for that reason.
			GameObject[] cuts = Wire.Children(introGo, "Cut", 5);
			for (int i = 1; i < cuts.Length; i++)
			{
				cuts[i].SetActive(false);
			}
			introGo.AddComponent<IntroMgr>().gCut = cuts;
			AddPopupMgr(canvas);
		}

		static void BuildCamera()
		{
			MainCamera();
			GameObject plane = new GameObject("Plane");
			plane.tag = "Player";
			plane.AddComponent<MeshRenderer>();
			new GameObject("CameraController").AddComponent<CameraController>();
		}

		/// <summary>
		/// Order matters: gMuscleList[i] is the child for BodyParts[i], and BuildCharacter moves
		/// indices 18 to 23, the six Abs parts, to the end when filling sprSkin.
		/// </summary>
		static readonly string[] BodyParts =
		{
			"Neck_L", "Neck_R", "Chest_L", "Chest_R", "Hand_L", "Hand_R", "Elbow_L", "Elbow_R",
			"ArmLower_L", "ArmLower_R", "ArmUpper_L", "ArmUpper_R", "Shoulder_L", "Shoulder_R", "Stomach_L", "Stomach_R",
			"Hip_L", "Hip_R", "Abs_L0", "Abs_R0", "Abs_L1", "Abs_R1", "Abs_L2", "Abs_R2",
			"Foot_L", "Foot_R", "Knee_L", "Knee_R", "LegLower_L", "LegLower_R", "LegUpper_L", "LegUpper_R",
			"Pants_L", "Pants_R",
		};

		static readonly string[] Bones =
		{
			"BoneArmUpper_L", "BoneArmUpper_R", "BoneArmLower_L", "BoneArmLower_R",
			"BoneHand_L", "BoneHand_R", "BoneLegUpper_L", "BoneLegUpper_R",
		};

		/// <summary>
		/// Nine names, matching the nine muscle sprites and the nine muscle slots. BuildGame gives
		/// GameMgr a clone, so changes made there leave this shared array untouched.
		/// </summary>
		public static readonly string[] MuscleNames =
		{
			"Chest", "Shoulder", "Latissimus", "Abs", "Upper arm", "Forearm", "Hip", "Thigh", "Calf",
		};

		/// <summary>
		/// Builds the character, HUD, slides, touch handling, drone, tutorial and popups on one
		/// canvas, then wires them into GameMgr. The slides are built before GameMgr because it
		/// takes the muscle slots from them.
		/// </summary>
		static void BuildGame()
		{
			MainCamera();
			GameObject canvas = new GameObject("Canvas");

			Wire.Add<BgMgr>(canvas, "BG");
			CharacterMgr character = BuildCharacter(canvas);

			GameObject hud = Wire.Child(canvas, "HUD");
			BuildSkills(hud);
			UiMgr ui = hud.AddComponent<UiMgr>();
			Wire.Fill(ui);
			Wire.Label(ui.gFever, "Label", "FEVER");
			Wire.Label(ui.gMuscleADLevelUpTips, "Label", "Muscle level up!");
			Wire.Label(ui.gBannerAd, "Label", "Banner ad");

			SlideMgr slideMgr = BuildSlides(canvas);

			TouchMgr touch = Wire.Add<TouchMgr>(canvas, "TouchMgr");
			touch.effTouch = Wire.Add<ParticleSystem>(touch.gameObject, "TouchEffect");
			touch.gTextPrefab = Wire.Child(touch.gameObject, "FloatText");
			Wire.Add<Image>(touch.gTextPrefab, "Icon");
			Wire.Add<Text>(touch.gTextPrefab, "Text");
			touch.gTextPrefab.SetActive(false);
			touch.gTextParent = Wire.Child(touch.gameObject, "FloatTexts");

			GameObject dron = Wire.Child(canvas, "Dron");
			dron.transform.localPosition = new Vector3(-500, 490, 0);
			dron.SetActive(false);

			Wire.Add<TutoMgr>(canvas, "Tuto");
			AddPopupMgr(canvas);

			GameObject mgr = new GameObject("GameMgr");
			LevelMgr level = mgr.AddComponent<LevelMgr>();
			GameMgr game = mgr.AddComponent<GameMgr>();
			game.chaMgr = character;
			game.levMgr = level;
			game.touchMgr = touch;
			game.sldMgr = slideMgr;
			game.gDron = dron;
			Wire.Button(dron, game, "TouchDron");
			game.muscleNames = (string[])MuscleNames.Clone();
			game.muscleSprites = new Sprite[9];
			for (int i = 0; i < 9; i++)
			{
				// Resources.Load returns null for a path with no asset, which leaves that entry
				// null.
				game.muscleSprites[i] = Resources.Load<Sprite>("Muscle/Muscle_" + Utils.formatNumber4(i));
			}
			// Shares the muscle slide's array rather than copying it. The cast needs
			// SlideList[SLIDE_MUSCLE] to be the MuscleSld, which BuildSlides puts at index 1, so
			// SLIDE_MUSCLE must be 1.
			game.sldObjectMuscles = ((MuscleSld)slideMgr.SlideList[(int)DEFINE.SLIDE.SLIDE_MUSCLE]).SldObjList;
		}

		static CharacterMgr BuildCharacter(GameObject canvas)
		{
			GameObject chaGo = Wire.Child(canvas, "Character");
			CharacterMgr cha = chaGo.AddComponent<CharacterMgr>();
			cha.ani = chaGo.AddComponent<Animator>();
			GameObject body = Wire.Child(chaGo, "Body");
			cha.gMuscleList = new GameObject[BodyParts.Length];
			for (int i = 0; i < BodyParts.Length; i++)
			{
				cha.gMuscleList[i] = Wire.Child(body, BodyParts[i]);
				cha.gMuscleList[i].AddComponent<SpriteRenderer>();
			}
			cha.gBoneList = new GameObject[Bones.Length];
			for (int i = 0; i < Bones.Length; i++)
			{
				cha.gBoneList[i] = Wire.Child(body, Bones[i]);
			}
			cha.gJobMuscleParent = Wire.Children(Wire.Child(chaGo, "Outfit"), "Outfit", 36);
			// sprSkin holds every body part renderer, but with the six Abs parts last: first the
			// other 28 in BodyParts order, then Abs_L0 to Abs_R2. Example: skin[17] is Hip_R,
			// skin[18] is Foot_L (BodyParts[24]), skin[28] is Abs_L0 and skin[33] is Abs_R2.
			SpriteRenderer[] skin = new SpriteRenderer[BodyParts.Length];
			int n = 0;
			for (int i = 0; i < BodyParts.Length; i++)
			{
				if (i < 18 || i > 23)
				{
					skin[n++] = cha.gMuscleList[i].GetComponent<SpriteRenderer>();
				}
			}
			for (int i = 18; i <= 23; i++)
			{
				skin[n++] = cha.gMuscleList[i].GetComponent<SpriteRenderer>();
			}
			cha.sprSkin = skin;
			cha.sprHair = new[] { Wire.Add<SpriteRenderer>(chaGo, "Hair"), Wire.Add<SpriteRenderer>(chaGo, "Eyebrow") };
			cha.gFeverFace = Wire.Child(chaGo, "FeverFace");
			cha.gFeverFace.SetActive(false);
			return cha;
		}

		/// <summary>
		/// Skill order is meditation, protein, steroid, recharge, and the loop gives skill i the
		/// type (DEFINE.SKILL)i, so this order decides each skill's type. Every skill's timer
		/// objects start hidden.
		/// </summary>
		static SkillMgr BuildSkills(GameObject hud)
		{
			GameObject skillsGo = Wire.Child(hud, "Skills");
			SkillMgr mgr = skillsGo.AddComponent<SkillMgr>();
			GameObject s0 = Wire.Child(skillsGo, "Skill0");
			GameObject s1 = Wire.Child(skillsGo, "Skill1");
			GameObject s2 = Wire.Child(skillsGo, "Skill2");
			GameObject s3 = Wire.Child(skillsGo, "Skill3");
			MeditationSkill meditation = s0.AddComponent<MeditationSkill>();
			meditation.gSkillObj = Wire.Child(s0, "SkillObj");
			meditation.tTimer = Wire.Add<Text>(meditation.gSkillObj, "Timer");
			meditation.gSkillObj.SetActive(false);
			ProteinSkill protein = s1.AddComponent<ProteinSkill>();
			protein.gSkillObj = Wire.Child(s1, "SkillObj");
			protein.tTimer = Wire.Add<Text>(protein.gSkillObj, "Timer");
			protein.gSkillObj.SetActive(false);
			SteroidSkill steroid = s2.AddComponent<SteroidSkill>();
			steroid.gEff = Wire.Child(s2, "Effect");
			steroid.gEff.AddComponent<Animator>();
			steroid.gEff.SetActive(false);
			RechargeSkill recharge = s3.AddComponent<RechargeSkill>();
			mgr.skills = new BaseSkill[] { meditation, protein, steroid, recharge };
			for (int i = 0; i < mgr.skills.Length; i++)
			{
				BaseSkill skill = mgr.skills[i];
				skill.type = (DEFINE.SKILL)i;
				skill.gBgTimer = Wire.Child(skill.gameObject, "BgTimer");
				skill.tTime = Wire.Add<Text>(skill.gBgTimer, "Time");
				skill.gBgTimer.SetActive(false);
				Wire.Fill(skill);
			}
			return mgr;
		}

		/// <summary>
		/// Menu button i and slide i share index i: the slide gets that button's two Up icons and
		/// the type (DEFINE.SLIDE)i. Every slide starts hidden, as do the Selected states and the
		/// close button.
		/// </summary>
		static SlideMgr BuildSlides(GameObject canvas)
		{
			GameObject slidesGo = Wire.Child(canvas, "Slides");
			SlideMgr mgr = slidesGo.AddComponent<SlideMgr>();
			// The cast needs the transform of slidesGo to be a RectTransform; a plain Transform
			// throws InvalidCastException.
			mgr.rect = (RectTransform)slidesGo.transform;
			mgr.gCloseBtn = Wire.Child(slidesGo, "Close");
			Wire.Button(mgr.gCloseBtn, mgr, "TouchClose");
			mgr.gCloseBtn.SetActive(false);

			GameObject menu = Wire.Child(canvas, "Menu");
			// Must keep the order of the slides array below, since both are matched by index.
			string[] names = { "Mental", "Muscle", "Job", "Home", "Shop" };
			mgr.gSelected = new GameObject[5];
			mgr.gNoneSelected = new GameObject[5];
			mgr.gUpAni = new GameObject[5];
			mgr.gUpAniSelected = new GameObject[5];
			GameObject[] upIcons = new GameObject[5];
			GameObject[] upIconsSelected = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				GameObject btn = Wire.Child(menu, "Menu" + names[i]);
				mgr.gSelected[i] = Wire.Child(btn, "Selected");
				mgr.gSelected[i].SetActive(false);
				mgr.gNoneSelected[i] = Wire.Child(btn, "NoneSelected");
				upIcons[i] = Wire.Child(mgr.gNoneSelected[i], "Up");
				upIconsSelected[i] = Wire.Child(mgr.gSelected[i], "Up");
				mgr.gUpAni[i] = Wire.Child(mgr.gNoneSelected[i], "UpAni");
				mgr.gUpAniSelected[i] = Wire.Child(mgr.gSelected[i], "UpAni");
			}

			BaseSlide[] slides =
			{
				BuildMentalSlide(slidesGo),
				BuildMuscleSlide(slidesGo),
				BuildJobSlide(slidesGo),
				BuildHomeSlide(slidesGo),
				BuildShopSlide(slidesGo),
			};
			mgr.SlideList = slides;
			mgr.gSlideList = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				slides[i].type = (DEFINE.SLIDE)i;
				slides[i].gUpIcon = upIcons[i];
				slides[i].gUpIconSelected = upIconsSelected[i];
				mgr.gSlideList[i] = slides[i].gameObject;
				slides[i].gameObject.SetActive(false);
			}
			return mgr;
		}

		/// <summary>
		/// The GameObject of the ScrollRect is used as the parent of the slide's slots.
		/// </summary>
		static ScrollRect Scroll(GameObject slide, string name = "Scroll")
		{
			ScrollRect sr = Wire.Add<ScrollRect>(slide, name);
			sr.verticalScrollbar = Wire.Add<Scrollbar>(sr.gameObject, "Scrollbar");
			return sr;
		}

		/// <summary>
		/// Shared slot setup: a hidden BtnAble child and two-entry text arrays, with index 0 on the
		/// slot and index 1 inside BtnAble. Some callers replace these arrays afterwards.
		/// </summary>
		static T Slot<T>(GameObject parent, string name, DEFINE.SLIDE type) where T : SldObject
		{
			T slot = Wire.Add<T>(parent, name);
			slot.type = type;
			slot.gBtnAble = Wire.Child(slot.gameObject, "BtnAble");
			slot.gBtnAble.SetActive(false);
			slot.tBtnUp = new[] { Wire.Add<Text>(slot.gameObject, "Up"), Wire.Add<Text>(slot.gBtnAble, "Up") };
			slot.tBtnEnergy = new[] { Wire.Add<Text>(slot.gameObject, "Cost"), Wire.Add<Text>(slot.gBtnAble, "Cost") };
			return slot;
		}

		static BaseSlide BuildMentalSlide(GameObject parent)
		{
			GameObject go = Wire.Child(parent, "SlideMental");
			MentalSld sld = go.AddComponent<MentalSld>();
			sld.sr = Scroll(go);
			GameObject content = sld.sr.gameObject;
			sld.slot = Slot<SldObjectMental>(content, "Mental", DEFINE.SLIDE.SLIDE_MENTAL);
			sld.slot.gMaxBtn = Wire.Child(sld.slot.gameObject, "MaxBtn");
			sld.slot.gMaxBtn.SetActive(false);
			Wire.Button(sld.slot.gBtnAble, sld.slot, "TouchUpgrade");
			Wire.Fill(sld.slot);
			sld.skillSlot = new SldObjectSkill[4];
			for (int i = 0; i < 4; i++)
			{
				SldObjectSkill s = Slot<SldObjectSkill>(content, "SkillSlot" + i, DEFINE.SLIDE.SLIDE_MENTAL);
				s.skillType = (DEFINE.SKILL)i;
				// Skill slots rename BtnAble to Max, hide their buy and locked buttons, and
				// replace tBtnUp with three texts and tBtnEnergy with an empty array.
				s.gBtnAble.name = "Max";
				s.gBtns = new[] { Wire.Child(s.gameObject, "BtnBuy"), Wire.Child(s.gameObject, "BtnLocked") };
				s.gBtns[0].SetActive(false);
				s.gBtns[1].SetActive(false);
				Wire.Button(s.gBtns[0], s, "TouchUpgrade");
				s.tBtnUp = new[] { Wire.Add<Text>(s.gameObject, "Price"), Wire.Add<Text>(s.gBtns[0], "Price"), Wire.Add<Text>(s.gBtns[1], "UnlockLevel") };
				s.tBtnEnergy = new Text[0];
				Wire.Fill(s);
				sld.skillSlot[i] = s;
			}
			return sld;
		}

		static BaseSlide BuildMuscleSlide(GameObject parent)
		{
			GameObject go = Wire.Child(parent, "SlideMuscle");
			MuscleSld sld = go.AddComponent<MuscleSld>();
			sld.sr = Scroll(go);
			sld.SldObjList = new SldObjectMuscle[9];
			for (int i = 0; i < 9; i++)
			{
				SldObjectMuscle s = Slot<SldObjectMuscle>(sld.sr.gameObject, "Muscle" + i, DEFINE.SLIDE.SLIDE_MUSCLE);
				s.muscleType = (DEFINE.MUSCLE_UP)i;
				s.gMaxBtn = Wire.Child(s.gameObject, "MaxBtn");
				s.gMaxBtn.SetActive(false);
				Wire.Button(s.gBtnAble, s, "TouchUpgrade");
				Wire.Fill(s);
				sld.SldObjList[i] = s;
			}
			return sld;
		}

		static BaseSlide BuildJobSlide(GameObject parent)
		{
			GameObject go = Wire.Child(parent, "SlideJob");
			JobSld sld = go.AddComponent<JobSld>();
			sld.sr = Scroll(go);
			sld.SldObjList = new SldObjectJob[20];
			for (int i = 0; i < 20; i++)
			{
				SldObjectJob s = Slot<SldObjectJob>(sld.sr.gameObject, "Job" + i, DEFINE.SLIDE.SLIDE_JOB);
				// Twenty job slots, slot i holding (DEFINE.JOB)i; each keeps a reference back to
				// its JobSld.
				s.jobType = (DEFINE.JOB)i;
				s.gBtns = new[] { Wire.Child(s.gameObject, "BtnSelect"), Wire.Child(s.gameObject, "BtnSelected") };
				s.gBtns[0].SetActive(false);
				s.gBtns[1].SetActive(false);
				Wire.Button(s.gBtns[0], s, "TouchUpgrade");
				s.jobSld = sld;
				Wire.Fill(s);
				sld.SldObjList[i] = s;
			}
			return sld;
		}

		static BaseSlide BuildHomeSlide(GameObject parent)
		{
			GameObject go = Wire.Child(parent, "SlideHome");
			HomeSld sld = go.AddComponent<HomeSld>();
			GameObject tabs = Wire.Child(go, "Tabs");
			sld.gHome = new[] { Wire.Child(tabs, "HomeTab"), Wire.Child(tabs, "HomeTabSelected") };
			sld.gVehicle = new[] { Wire.Child(tabs, "VehicleTab"), Wire.Child(tabs, "VehicleTabSelected") };
			// The unselected tabs pass "0" and "1" to TouchSelect, so a press of HomeSld
			// TouchSelect 1 is checked against the vehicle tab's button only.
			Wire.Button(sld.gHome[0], sld, "TouchSelect", "0");
			Wire.Button(sld.gVehicle[0], sld, "TouchSelect", "1");
			sld.sr = new[] { Scroll(go, "HomeList"), Scroll(go, "VehicleList") };
			sld.gView = new[] { sld.sr[0].gameObject, sld.sr[1].gameObject };
			sld.gView[1].SetActive(false);
			sld.SldHomeObjList = new SldObjectHome[DEFINE.MAX_HOME];
			for (int i = 0; i < DEFINE.MAX_HOME; i++)
			{
				// Homes use iType 0 and vehicles iType 1, with iIdx the position in their list;
				// the vehicle slots sit in the second view, which starts hidden.
				sld.SldHomeObjList[i] = HomeSlot(sld.gView[0], "Home" + i, 0, i);
			}
			sld.SldVehicleObjList = new SldObjectHome[DEFINE.MAX_VEHICLE];
			for (int i = 0; i < DEFINE.MAX_VEHICLE; i++)
			{
				sld.SldVehicleObjList[i] = HomeSlot(sld.gView[1], "Vehicle" + i, 1, i);
			}
			return sld;
		}

		static SldObjectHome HomeSlot(GameObject parent, string name, int type, int idx)
		{
			SldObjectHome s = Slot<SldObjectHome>(parent, name, DEFINE.SLIDE.SLIDE_HOME);
			s.iType = type;
			s.iIdx = idx;
			// BtnSelected gets no button; buy and select both call TouchUpgrade. tPrice[0] sits in
			// BtnBuy and tPrice[1] on the slot.
			s.gBtn = new[] { Wire.Child(s.gameObject, "BtnBuy"), Wire.Child(s.gameObject, "BtnSelected"), Wire.Child(s.gameObject, "BtnSelect") };
			Wire.Button(s.gBtn[0], s, "TouchUpgrade");
			Wire.Button(s.gBtn[2], s, "TouchUpgrade");
			s.tPrice = new[] { Wire.Add<Text>(s.gBtn[0], "Price"), Wire.Add<Text>(s.gameObject, "Price") };
			Wire.Fill(s);
			return s;
		}

		static BaseSlide BuildShopSlide(GameObject parent)
		{
			GameObject go = Wire.Child(parent, "SlideShop");
			ShopSld sld = go.AddComponent<ShopSld>();
			sld.sr = Scroll(go);
			// Two shop slots, slot i holding (DEFINE.SHOP)i.
			sld.SldObjList = new SldObjectShop[2];
			for (int i = 0; i < 2; i++)
			{
				SldObjectShop s = Slot<SldObjectShop>(sld.sr.gameObject, "Shop" + i, DEFINE.SLIDE.SLIDE_SHOP);
				s._type = (DEFINE.SHOP)i;
				Wire.Button(s.gBtnAble, s, "TouchUpgrade");
				Wire.Fill(s);
				sld.SldObjList[i] = s;
			}
			return sld;
		}
	}
}
