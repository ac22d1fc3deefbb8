// The host's part: the mini-game scenes Mini1-Mini4 and Pvp built in code, as their Unity scene files would.
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;
using ELNOVO.Global;
using Prj.MiniGame;
using Prj.Pvp;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>
		/// Pairs each scene name with its builder: the four mini-games take their names from
		/// DEFINE.SCENE_NAME indexed by the DEFINE.SCENE enum, and the Pvp scene uses the literal
		/// "Pvp".
		/// </summary>
		public static void RegisterMini()
		{
			Host.RegisterScene(DEFINE.SCENE_NAME[(int)DEFINE.SCENE.MINI1], BuildMini1);
			Host.RegisterScene(DEFINE.SCENE_NAME[(int)DEFINE.SCENE.MINI2], BuildMini2);
			Host.RegisterScene(DEFINE.SCENE_NAME[(int)DEFINE.SCENE.MINI3], BuildMini3);
			Host.RegisterScene(DEFINE.SCENE_NAME[(int)DEFINE.SCENE.MINI4], BuildMini4);
			Host.RegisterScene("Pvp", BuildPvp);
		}

		/// <summary>
		/// Makes one child per text, named Guide0, Guide1 and so on, each with a Text child
		/// "Label", and leaves them all inactive. A caller that wants a guide shown at load must
		/// switch it on itself, as BuildMini2 and BuildMini3 do with guide 0.
		/// </summary>
		static GameObject[] MiniGuides(GameObject parent, params string[] texts)
		{
			GameObject[] guides = new GameObject[texts.Length];
			for (int i = 0; i < texts.Length; i++)
			{
				guides[i] = Wire.Child(parent, "Guide" + i);
				Wire.Label(guides[i], "Label", texts[i]);
				guides[i].SetActive(false);
			}
			return guides;
		}

		static void BuildMini1()
		{
			MainCamera();
			GameObject canvas = new GameObject("Canvas");
			Mini01 mini = Wire.Add<Mini01>(canvas, "Mini01");
			mini.gGuide = MiniGuides(mini.gameObject, "Tap to start", "Tap to stop the power gauge", "Tap to punch");
			mini.gHitEff = Wire.Child(mini.gameObject, "HitEff");
			mini.gHitEff.SetActive(false);
			mini.aniMeat = Wire.Add<Animator>(mini.gameObject, "PunchMachine");
			// Fill comes after the hand wiring because it only creates objects for public fields
			// that are still null. The fields set above are kept, and the remaining Unity fields
			// get empty children.
			Wire.Fill(mini);
			AddPopupMgr(canvas);
		}

		static void BuildMini2()
		{
			MainCamera();
			GameObject canvas = new GameObject("Canvas");
			Mini02 mini = Wire.Add<Mini02>(canvas, "Mini02");
			mini.gGuide = MiniGuides(mini.gameObject, "Tap to start", "Time over");
			mini.gGuide[0].SetActive(true);
			// Makes Tank0 to Tank2, all inactive except Tank0.
			mini.gTank = Wire.Children(mini.gameObject, "Tank", 3, false);
			mini.gTank[0].SetActive(true);
			mini.gHitEff = Wire.Child(mini.gameObject, "HitEff");
			mini.gHitEff.SetActive(false);
			mini.imgGauge = Wire.Add<Image>(mini.gameObject, "TankHp");
			mini.tTime = Wire.Add<Text>(mini.gameObject, "Time");
			Wire.Fill(mini);
			AddPopupMgr(canvas);
		}

		static void BuildMini3()
		{
			MainCamera();
			GameObject canvas = new GameObject("Canvas");
			Mini03 mini = Wire.Add<Mini03>(canvas, "Mini03");
			// Makes Scene0 and Scene1, with only Scene0 active. The items below sit under Scene0
			// and the flying ball under Scene1, so each group shows or hides with its root.
			mini.gScene = Wire.Children(mini.gameObject, "Scene", 2, false);
			mini.gScene[0].SetActive(true);
			mini.gGuide = MiniGuides(mini.gScene[0], "Tap to start", "Tap to kick when the arrow points high");
			mini.gGuide[0].SetActive(true);
			mini.gArrow = Wire.Child(mini.gScene[0], "Arrow");
			mini.gArrow.AddComponent<ArrowSwing>();
			mini.gBall1 = Wire.Child(mini.gScene[0], "Ball");
			// When played, the tween moves the ball's local position from wherever it is to (300,
			// 200, 0) in half a second.
			DOTweenAnimation kick = mini.gBall1.AddComponent<DOTweenAnimation>();
			kick.animationType = DOTweenAnimationType.LocalMove;
			kick.endValueV3 = new Vector3(300f, 200f, 0f);
			kick.duration = 0.5f;
			mini.gHitEff = Wire.Child(mini.gScene[0], "HitEff");
			mini.gHitEff.SetActive(false);
			mini.gBall2 = Wire.Child(mini.gScene[1], "FlyingBall");
			mini.gBall2.transform.localPosition = new Vector3(-380f, -400f, 0f);
			Wire.Fill(mini);
			AddPopupMgr(canvas);
		}

		static void BuildMini4()
		{
			Camera cam = MainCamera().GetComponent<Camera>();
			GameObject canvas = new GameObject("Canvas");
			Mini04 mini = Wire.Add<Mini04>(canvas, "Mini04");
			mini.screenCamera = cam;
			mini.gBg = Wire.Child(mini.gameObject, "Bg");
			mini.gArcherys = Wire.Child(mini.gameObject, "Targets");
			mini.gArchery = Wire.Child(mini.gameObject, "Target");
			mini.gArchery.SetActive(false);
			mini.gCursor = Wire.Child(mini.gameObject, "Cursor");
			mini.gCursor.SetActive(false);
			mini.gArrow = Wire.Child(mini.gameObject, "Arrow");
			mini.gArrow.AddComponent<Animator>();
			mini.gArrowIn = Wire.Child(mini.gArrow, "ArrowIn");
			mini.iGuage = Wire.Add<Image>(mini.gameObject, "TimeGauge");
			Wire.Fill(mini);
			AddPopupMgr(canvas);
		}

		/// <summary>
		/// Swings the z rotation as a triangle wave: t is the fraction of the current period, and
		/// the angle climbs from 0 to maxAngle in the first half and falls back in the second. With
		/// 120 degrees and 2 seconds, Time.time 0.5 gives t 0.25 and 60 degrees, 1.0 gives 120, and
		/// 1.5 gives 60 again.
		/// </summary>
		public class ArrowSwing : MonoBehaviour
		{
			public float maxAngle = 120f;
			public float period = 2f;

			void Update()
			{
				float t = Time.time % period / period;
				// Sets the world rotation, so x and y go back to 0 each frame whatever the
				// parent's rotation.
				transform.eulerAngles = new Vector3(0f, 0f, maxAngle * (t < 0.5f ? t * 2f : 2f - t * 2f));
			}
		}

		/// <summary>
		/// Sizes the player, body and UI arrays below and indexes PvpStart, which has exactly four
		/// entries.
		/// </summary>
		public const int PvpPlayers = 4;

		static readonly Vector3[] PvpStart =
		{
			new Vector3(-150f, 211f, 0f), new Vector3(150f, 211f, 0f), new Vector3(-150f, -89f, 0f), new Vector3(150f, -89f, 0f),
		};

		/// <summary>
		/// Names the per-player state children; each one's label text sits at the same index in
		/// PlayerStateTexts.
		/// </summary>
		static readonly string[] PlayerStates = { "Ready", "Completed", "Dead", "Result", "Me" };

		static readonly string[] PlayerStateTexts = { "ready", "shot", "out", "result", "your ball" };

		static void BuildPvp()
		{
			Camera cam = MainCamera().GetComponent<Camera>();
			GameObject canvas = new GameObject("Canvas");
			GameObject ring = Wire.Child(canvas, "Ring");

			PvpMgr mgr = Wire.Add<PvpMgr>(canvas, "PvpMgr");
			mgr.shootingPower = 220f;
			mgr.players = new PlayerObj[PvpPlayers];
			mgr._fixedDragAppliedBodies = new Rigidbody2D[PvpPlayers];
			for (int i = 0; i < PvpPlayers; i++)
			{
				PlayerObj p = Wire.Add<PlayerObj>(ring, "Player" + i);
				p.idx = i;
				// Player 0 is the only one not run by AI, matching the "(you)" and "(AI)" labels.
				p.bAI = i > 0;
				p.staticPostion = PvpStart[i];
				p.transform.localPosition = PvpStart[i];
				p.gBody = Wire.Child(p.gameObject, "Body");
				Wire.Label(p.gBody, "Label", "Ball " + (i + 1) + (i == 0 ? " (you)" : " (AI)") + ": in the ring");
				// Stored at the player's index, so _fixedDragAppliedBodies and players line up.
				mgr._fixedDragAppliedBodies[i] = p.gBody.AddComponent<Rigidbody2D>();
				p.imgBody = p.gBody.AddComponent<Image>();
				p.gArrow = Wire.Child(p.gBody, "Arrow");
				p.gArrow.SetActive(false);
				Wire.Fill(p);
				mgr.players[i] = p;
			}
			Wire.Fill(mgr);

			PvpUi ui = Wire.Add<PvpUi>(canvas, "PvpUi");
			ui.pvpMgr = mgr;
			mgr.pvpui = ui;
			ui.tRound = Wire.Add<Text>(ui.gameObject, "Round");
			ui.imgGauge = Wire.Add<Image>(ui.gameObject, "TimeGauge");
			ui.playerUi = new PlayerUi[PvpPlayers];
			for (int i = 0; i < PvpPlayers; i++)
			{
				PlayerUi pu = Wire.Add<PlayerUi>(ui.gameObject, "PlayerUi" + i);
				pu.gState = new GameObject[PlayerStates.Length];
				for (int s = 0; s < PlayerStates.Length; s++)
				{
					pu.gState[s] = Wire.Child(pu.gameObject, PlayerStates[s]);
					Wire.Label(pu.gState[s], "Label", "Player " + (i + 1) + (i == 0 ? " (you): " : " (AI): ") + PlayerStateTexts[s]);
					// READY stays on for every player and ME for player 0 only. The index is
					// compared with the enum's numbers, so PlayerStates must follow
					// DEFINE.PLAYER_STATE's order.
					pu.gState[s].SetActive(s == (int)DEFINE.PLAYER_STATE.READY || (i == 0 && s == (int)DEFINE.PLAYER_STATE.ME));
				}
				Wire.Fill(pu);
				ui.playerUi[i] = pu;
			}

			// Not passed to Wire.Fill, so its other public fields keep their defaults.
			PvpTouchMgr touch = Wire.Add<PvpTouchMgr>(canvas, "PvpTouchMgr");
			touch._logic = mgr;
			touch.screenCamera = cam;
			AddPopupMgr(canvas);
		}
	}
}
