/*
 * Runs the PVP turn loop for four players, with player 0 controlled by the user. A swipe shows and
 * aims the user's arrow; on release, shootBall stores a direction and power and marks the choice
 * done. ShootStart then launches the user's body and each AI player toward a random other player,
 * and EndTurn re-enables control two seconds later. FixedUpdate slows every body in
 * _fixedDragAppliedBodies with custom linear and angular drag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;


namespace Prj.Pvp {
    public class PvpMgr : MonoBehaviour
    {
        public PvpUi pvpui;
        /// <summary>
        /// Start, AiShoot and EndTurn each loop over indexes 0 to 3.
        /// </summary>
        public PlayerObj[] players;      //player 배열 생성
        public DEFINE.PVP_STATE state;
        private bool _gameEnabled;

        // Shooting
        public GameObject shootingTrailPrefab;
        public Rigidbody2D[] _fixedDragAppliedBodies;
        public float shootingPower = 22f;
        public float minSwipeLength = 3f;
        public float swipeCancelLength = 1.5f;
        public float maxSwipeLength = 7f;
        public float minimumShootPower = 0.2f;
        public Vector2 randomGenerationRegionSize = new Vector2(9f,16f);
        public float minimumDistanceBetweenItems = 0.5f;
        public float linearDrag = 0.01f;
        public float fixedLinearDrag = 0.15f;
        public float angularDrag = 0.02f;
        public float fixedAngularDrag = 0.3f;

        private float fMypower;
        private Vector2 vMyshootSpeed;

        /// <summary>
        /// Index of the user's player in players; Start sets it to 0.
        /// </summary>
        private int iMyBall;

        void Start()
        {
            // Players and the UI are set up before the state moves to SELECT_DIRECTION.
            state = DEFINE.PVP_STATE.WAIT_FOR_USER;

            // Player 
            for (int i = 0; i < 4; i++)
            {
                players[i].Init();
            }

            pvpui.Init();
            state = DEFINE.PVP_STATE.SELECT_DIRECTION;

            iMyBall = 0;
        }

        public void SetPlayer(int _idx)
        {
        }

        //////////Ai Player/////////////////
        public void AiShoot()
        {
            for (int i = 0; i < 4; i++)
            {
                if(players[i].bAI)
                {
                    // Utils.RandomRange picks the target index, and the draw repeats while it
                    // matches the shooter's own index, so an AI never aims at itself.
                    int iRandom = Utils.RandomRange(0, 3);
                    while (iRandom == i)
                        iRandom = Utils.RandomRange(0, 3);

                    shootBallAi(i, (players[iRandom].getMyPosition() - players[i].getMyPosition()));
                }
            }
        }

        void shootBallAi(int idx,Vector3 _swipeVector)
        {
            if (players[idx].bControlEnabled && players[idx].gBody != null)
            {
                // The AI's power factor is drawn between 0.2 and 1 instead of coming from a swipe;
                // e.g. 0.5 gives a speed of 0.5 × 22 = 11.
                float fPowerR = Utils.RandomRange(0.2f, 1f);

                Vector2 shootSpeed = _swipeVector.normalized;

                // Change speed with shooting power, shooting power is between 0 and 1.
                shootSpeed.Scale(new Vector2(shootingPower * fPowerR, shootingPower * fPowerR));

                Rigidbody2D rigidBody = players[idx].gBody.GetComponent<Rigidbody2D>();

                rigidBody.velocity = new Vector2(shootSpeed.x, shootSpeed.y);

                // Clearing control blocks a second launch this turn; EndTurn turns it back on.
                players[idx].bControlEnabled = false;
                players[idx].bPlayerShooted = true;
                pvpui.SetPlayerUi(idx, DEFINE.PLAYER_STATE.COMPLETED, false) ;
            }
        }

        public void onTouchStart(Vector2 _currentPosition, Vector3 _worldPoint)
        {
            Vector2 touchPoint = new Vector2(_worldPoint.x,_worldPoint.y);
        }

        public void onSwipeStart(Vector2 _startPosition, Vector2 _currentPosition, Vector3 _worldSwipeVector, Vector3 _worldStartPoint)
        {
            enableArrow(_startPosition, _currentPosition, _worldSwipeVector, _worldStartPoint);
            rotateArrow(_startPosition, _currentPosition, _worldSwipeVector);
        }

        public void onSwipeSustain(Vector2 _startPosition, Vector2 _currentPosition, Vector3 _worldSwipeVector, Vector3 _worldStartPoint)
        {
            rotateArrow(_startPosition, _currentPosition, _worldSwipeVector);
        }

        public void onSwipeEnd(Vector2 _startPosition, Vector2 _currentPosition, Vector3 _worldSwipeVector, Vector3 _worldStartPoint)
        {
            disableArrow();
            // The shot direction is start minus current, opposite to the drag, so pulling back
            // shoots forward.
            shootBall((_startPosition - _currentPosition), _worldSwipeVector);
        }

        public void enableArrow(Vector2 _startPosition, Vector2 _currentPosition, Vector3 _worldSwipeVector, Vector3 _worldStartPoint)
        {
            if (players[iMyBall].bControlEnabled)
            {
                // Enable arrow at the position where swipe started.
                players[iMyBall].gArrow.SetActive(true);
            }
        }

        public void rotateArrow(Vector2 _startPosition, Vector2 _currentPosition, Vector3 _worldSwipeVector)
        {
            if (players[iMyBall].bControlEnabled)
            {
                // Swipes no longer than swipeCancelLength (1.5 by default) count as cancelled and
                // hide the arrow.
                bool bStrong = _worldSwipeVector.magnitude > swipeCancelLength;
                // Disable arrow if shooting is cancelled
                

                if (bStrong != players[iMyBall].gArrow.activeSelf)
                {
                    players[iMyBall].gArrow.SetActive(bStrong);
                }

                // For a strong swipe, the arrow's up axis turns toward current minus start, and
                // its y scale becomes the swipe power between 0.2 and 1.
                if (bStrong == true)
                {
                    // Arrow will spin to this direction
                    players[iMyBall].gArrow.transform.rotation = Quaternion.LookRotation(Vector3.forward, escalate(_currentPosition) - escalate(_startPosition));

                    // Arrow will shrink
                    players[iMyBall].gArrow.transform.localScale = new Vector3(1, calculatePower(_worldSwipeVector), 1);
                }
            }

		}

		public void disableArrow()
		{
            if (players[iMyBall].bControlEnabled)
            {
                players[iMyBall].disableArrow();
            }
		}

		public void shootBall(Vector2 _swipeVector, Vector3 _worldSwipeVector)
		{
            // Once a direction is chosen, later swipes are ignored until EndTurn resets the state.
            if (state == DEFINE.PVP_STATE.SELECT_DIRECTION_COMPLETED)
                return;

			if (players[iMyBall].bControlEnabled && _worldSwipeVector.magnitude > swipeCancelLength
                && players[iMyBall].gBody != null)
            {

                // Only stores the shot; nothing moves until ShootStart applies it.
                fMypower = calculatePower(_worldSwipeVector);
                vMyshootSpeed = _swipeVector.normalized;

                state = DEFINE.PVP_STATE.SELECT_DIRECTION_COMPLETED;
            }
		}

        public void ShootStart()
        {
            state = DEFINE.PVP_STATE.SHOOT_THE_BALL;

            if (players[iMyBall].gBody != null)
            {
                // Change speed with shooting power, shooting power is between 0 and 1.
                Vector2 vShootSpeed = vMyshootSpeed;
                // Speed is shootingPower times the stored power, e.g. power 0.6 gives 0.6 × 22 =
                // 13.2 along the stored direction.
                vShootSpeed.Scale(new Vector2(shootingPower * fMypower, shootingPower * fMypower));

                Rigidbody2D rigidBody = players[iMyBall].gBody.GetComponent<Rigidbody2D>();

                rigidBody.velocity = new Vector2(vShootSpeed.x, vShootSpeed.y);

                players[iMyBall].bControlEnabled = false;
                players[iMyBall].bPlayerShooted = true;
                pvpui.SetPlayerUi(iMyBall, DEFINE.PLAYER_STATE.COMPLETED, true);
            }

            // AI players launch in the same frame as the user, so all moves play out together.
            AiShoot();
            StartCoroutine("EndTurn");
        }

        IEnumerator EndTurn()
        {
            // Gives the bodies two seconds to move before the next turn opens.
            yield return new WaitForSeconds(2f);
            
            state = DEFINE.PVP_STATE.SELECT_DIRECTION;
            pvpui.NextTurn();

            for (int i = 0; i < 4; i++)
            {
                // Only players whose body still exists get control back.
                if (players[i].gBody != null)
                {
                    players[i].bControlEnabled = true;
                    players[i].bPlayerShooted = false;
                }
            }

        }

		private float calculatePower(Vector3 _worldSwipeVector)
		{
			float power = _worldSwipeVector.magnitude;
			// Maps swipe length to power: over 7 gives 1 and under 3 gives 0.2. In between it is a
			// straight line, e.g. 5 gives 0.2 + 0.8 × 2 / 4 = 0.6.
			if (power > maxSwipeLength)
            {
				return 1f;
            }
			else if (power < minSwipeLength)
            {
				return minimumShootPower;
            }
			else 
            {
				return minimumShootPower + (1f - minimumShootPower) * (power - minSwipeLength) / (maxSwipeLength - minSwipeLength);
            }
		}

		private Vector3 escalate(Vector2 _vec)
		{
			// Adds z = 0 so a screen vector can be used with Quaternion.LookRotation.
			return new Vector3(_vec.x, _vec.y);
		}


		private void FixedUpdate()
		{
			ApplyResistance();
		}

		private void ApplyResistance()
		{
			// Linear fixed drag is a resistance, which slows down balls at slower speeds.
			float drag = 1f - linearDrag;
			float dragFixed = 0f;
			float angularDAG = 1f - angularDrag;
			float angularDragFixed = 0f;

			// Each listed body is slowed once per physics step; a linearDrag or angularDrag of 0
			// skips that part.
			foreach (Rigidbody2D rigid in _fixedDragAppliedBodies)
            {
				// Linear drag
				if (drag != 1f)
				{
					if (rigid.velocity.magnitude > 0f)
	                {
                        // Velocity is multiplied by the smaller of drag (0.99 by default) and 1
                        // minus fixedLinearDrag over speed. At speed 30 the fixed factor is 0.995,
                        // so 0.99 applies; at 10 it is 0.985. At or below 0.15 it clamps to 0 and
                        // the body stops.
                        dragFixed = 1f - fixedLinearDrag / rigid.velocity.magnitude;
	                    if (dragFixed < 0f)
	                    {
	                        dragFixed = 0;
	                    }
	
	                    if (drag < dragFixed)
	                    {
	                        rigid.velocity = new Vector2(rigid.velocity.x * drag, rigid.velocity.y * drag);
	                    }
	                    else
	                    {
	                        rigid.velocity = new Vector2(rigid.velocity.x * dragFixed, rigid.velocity.y * dragFixed);
	                    }
	                }
				}

                // Angular drag
                if (angularDAG != 1f && rigid.angularVelocity != 0f)
                {
                    // Same rule for spin: 0.98 by default against 1 minus 0.3 over the spin rate.
                    // A spin of 10 gives 0.97, and a spin at or below 0.3 stops.
                    angularDragFixed = 1f - fixedAngularDrag / Mathf.Abs(rigid.angularVelocity);
                    if (angularDragFixed < 0f)
                    {
                        angularDragFixed = 0;
                    }

                    if (angularDAG < angularDragFixed)
                    {
                        rigid.angularVelocity = rigid.angularVelocity * angularDAG;
                    }
                    else
                    {
                        rigid.angularVelocity = rigid.angularVelocity * angularDragFixed;
                    }
                }
			}
		}
    }
}
