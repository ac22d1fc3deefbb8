/*
 * Drives how a character built from sprite pieces looks. Start applies each stored muscle level
 * with no animation, loads the pieces for the current job, and tints skin and hair from global
 * colour indices. Later level-ups go through MuscleLevelUp, which sends each piece of a muscle
 * group to SetMuscle. SetMuscle resizes or moves the piece with getVector, can fade it, and can
 * spawn a half-transparent clone that punch-scales through DOTween. The Animator is switched off
 * for a level-up and switched back on either at once on the initial pass or in AniCompleted, which
 * also destroys the clones. sAniName, gAniList and tempColor are state shared across these calls.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

namespace Prj.Game {
    public class CharacterMgr : MonoBehaviour {
        /// <summary>
        /// Stays null until Start runs, so other code must not reach for it earlier; if several
        /// instances start, the last one wins.
        /// </summary>
        public static CharacterMgr Inst = null;

        /// <summary>
        /// Left and right halves of a muscle sit at neighbouring indices, even then odd;
        /// MuscleLevelUp reads indices 0 to 33.
        /// </summary>
        public GameObject[] gMuscleList = null;
        /// <summary>
        /// Bone objects that MuscleLevelUp only moves (LEVELUP_TYPE.POSITION), read at indices 0 to
        /// 7.
        /// </summary>
        public GameObject[] gBoneList = null;
        /// <summary>
        /// One parent per job slot, indexed by the same 36 slots that SetJob walks.
        /// </summary>
        public GameObject[] gJobMuscleParent = null;

        /// <summary>
        /// Job pieces created by SetJob; each later SetJob destroys them before loading new ones,
        /// and slots the job does not use stay null.
        /// </summary>
        private GameObject[] gJobMuscleList = null;
        public Animator ani = null;

        public GameObject gFeverFace = null;

        /// <summary>
        /// Scratch colour reused by every colour-setting method; it holds nothing between calls.
        /// </summary>
        private Color tempColor;
        /// <summary>
        /// Clones from the current level-up animation. It is null after AniCompleted until the next
        /// leading SetMuscle call rebuilds it.
        /// </summary>
        private List<GameObject> gAniList = null;
        /// <summary>
        /// Clip that PlayAni and AniCompleted replay; SetFeverAction switches it.
        /// </summary>
        private string sAniName = null;
        public SpriteRenderer[] sprSkin = null;
        public SpriteRenderer[] sprHair = null;

        // Use this for initialization
        void Start() {
            Inst = this;
            gAniList = new List<GameObject>();
            sAniName = "Body_Idle";
            // Runs after gAniList is created and the clip name is set, because InitMuscle goes
            // through SetMuscle.
            InitMuscle();
        }

        private void InitMuscle() {
            // bFirst = true sets every piece straight from the stored level and spawns no clones.
            // Each level is also copied into the achievement slot CHEST + i, which is saved on
            // every pass.
            for (int i = 0; i < 9; i++) {
                MuscleLevelUp((DEFINE.MUSCLE_UP)i, true);
                GLOBAL.AchiveData[(int)DEFINE.ACHIVEMENT.CHEST + i] = GLOBAL.MuscleStat[i].iLevel;
                DataMgr.Inst.SaveAchive((int)DEFINE.ACHIVEMENT.CHEST + i);
            }
            SetJob();
            SetSkinColor();
            SetHairColor();
        }

        public void SetSkinColor() {
            for (int i = 0; i < sprSkin.Length; i++) {
                // All sprites except the last six get the plain skin colour. The last six take
                // their alpha from the ABS level, e.g. ABS level 5 with MAX_LEVEL 10 gives alpha
                // 0.5. The 1f factor makes the division float; integer division would give 0 below
                // max.
                if (i < sprSkin.Length - 6)
                    sprSkin[i].color = DEFINE.SKIN_COLOR[GLOBAL.iSkinColorIdx];
                else {
                    tempColor = DEFINE.SKIN_COLOR[GLOBAL.iSkinColorIdx];
                    tempColor = new Color(tempColor.r, tempColor.g, tempColor.b, (1f * GLOBAL.MuscleStat[(int)DEFINE.MUSCLE_UP.ABS].iLevel / DEFINE.MAX_LEVEL));
                    sprSkin[i].color = tempColor;
                }
            }
        }

        public void SetHairColor() {
            for (int i = 0; i < sprHair.Length; i++) {
                sprHair[i].color = (DEFINE.HAIR_COLOR[GLOBAL.iHairColorIdx]);
            }
        }

        /// <summary>
        /// Turning it off freezes the pose; turning it on restarts the current clip from its start.
        /// </summary>
        public void PlayAni(bool bPlay) {
            if (bPlay) {
                ani.enabled = true;
                ani.Play(sAniName);
            }
            else {
                ani.enabled = false;
            }
        }

        public void SetFeverAction(bool bStart) {
            if (bStart) {
                // The fever face is toggled for every job except YUZIRO, while the clip change
                // applies to all jobs.
                if (GLOBAL.MyJob != DEFINE.JOB.YUZIRO)
                    gFeverFace.SetActive(true);
                sAniName = "Test 0";
            }
            else {
                if (GLOBAL.MyJob != DEFINE.JOB.YUZIRO)
                    gFeverFace.SetActive(false);
                sAniName = "Body_Idle";
            }
            // Plays the chosen clip right away, without changing whether the Animator is enabled.
            ani.Play(sAniName);
        }

        public void SetJob() {
            // With no job the method returns early, so any job pieces already loaded stay in the
            // scene.
            if (GLOBAL.MyJob == DEFINE.JOB.NONE)
                return;
            if (gJobMuscleList != null) {
                // Old pieces are destroyed first so that two jobs' prefabs never stack under the
                // same parents.
                for (int i = gJobMuscleList.Length - 1; i > -1; i--) {
                    if (gJobMuscleList[i] != null)
                        Destroy(gJobMuscleList[i]);
                }
                gJobMuscleList = null;
            }
            gJobMuscleList = new GameObject[36];
            for (int i = 0; i < 36; i++) {
                // JOB_MUSCLE[job][slot] decides which of the 36 slots load a prefab for this job.
                if (DEFINE.JOB_MUSCLE[(int)GLOBAL.MyJob][i]) {
                    gJobMuscleList[i] = Utils.LoadPrefabJob(gJobMuscleParent[i], (int)GLOBAL.MyJob, i);
                }
            }
        }

        public void MuscleLevelUp(DEFINE.MUSCLE_UP muscleType, bool bFirst = false) {
            // The Animator stays off until SetMuscle turns it back on (initial pass) or the
            // leading clone's tween ends in AniCompleted. A type with no case below leaves it off.
            ani.enabled = false;
            // In each case the first call passes bAniFirst = true. That call clears earlier
            // clones, and its clone's tween is the one that calls AniCompleted. The last flag
            // picks which pieces get a clone. Every piece takes the group's own level, so bones
            // and neck follow that group.
            switch (muscleType) {
                case DEFINE.MUSCLE_UP.CHEST:
                    SetMuscle(bFirst, gMuscleList[2], DEFINE.MUSCLE.CHESTL, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, true,true);
                    SetMuscle(bFirst, gMuscleList[3], DEFINE.MUSCLE.CHESTR, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false,true);
                    // The neck pieces use BOTH, so they grow and also shift.
                    SetMuscle(bFirst, gMuscleList[0], DEFINE.MUSCLE.NECK_L, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.BOTH, false, false, true);
                    SetMuscle(bFirst, gMuscleList[1], DEFINE.MUSCLE.NECK_R, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.BOTH, false, false,true);
                    SetMuscle(bFirst, gBoneList[0], DEFINE.MUSCLE.ARM_UPPERL, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.POSITION, false, false,false);
                    SetMuscle(bFirst, gBoneList[1], DEFINE.MUSCLE.ARM_UPPERR, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.POSITION, false, false,false);                    
                    break;
                case DEFINE.MUSCLE_UP.SHOULDER:
                    SetMuscle(bFirst, gMuscleList[12], DEFINE.MUSCLE.SHOULDERL, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, true,true);
                    SetMuscle(bFirst, gMuscleList[13], DEFINE.MUSCLE.SHOULDERR, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false, true);
                    break;
                case DEFINE.MUSCLE_UP.LATISSIMUS:
                    SetMuscle(bFirst, gMuscleList[14], DEFINE.MUSCLE.STOMACHL, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, true, true);
                    SetMuscle(bFirst, gMuscleList[15], DEFINE.MUSCLE.STOMACHR, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false, true);                    
                    // LATISSIMUS also rescales the six ab pieces, but without clones; the ABS
                    // group only changes their alpha.
                    SetMuscle(bFirst, gMuscleList[18], DEFINE.MUSCLE.ABSL_00, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false, false);
                    SetMuscle(bFirst, gMuscleList[19], DEFINE.MUSCLE.ABSR_00, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false, false);
                    SetMuscle(bFirst, gMuscleList[20], DEFINE.MUSCLE.ABSL_01, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false, false);
                    SetMuscle(bFirst, gMuscleList[21], DEFINE.MUSCLE.ABSR_01, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false, false);
                    SetMuscle(bFirst, gMuscleList[22], DEFINE.MUSCLE.ABSL_02, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false, false);
                    SetMuscle(bFirst, gMuscleList[23], DEFINE.MUSCLE.ABSR_02, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false,false);
                    break;
                case DEFINE.MUSCLE_UP.ABS:
                    // NONE leaves the transform alone; only the alpha step in SetMuscle applies,
                    // at ABS level / MAX_LEVEL.
                    SetMuscle(bFirst, gMuscleList[18], DEFINE.MUSCLE.ABSL_00, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.NONE, true, true, true);
                    SetMuscle(bFirst, gMuscleList[19], DEFINE.MUSCLE.ABSR_00, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.NONE, true, false, true);
                    SetMuscle(bFirst, gMuscleList[20], DEFINE.MUSCLE.ABSL_01, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.NONE, true, false, true);
                    SetMuscle(bFirst, gMuscleList[21], DEFINE.MUSCLE.ABSR_01, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.NONE, true, false, true);
                    SetMuscle(bFirst, gMuscleList[22], DEFINE.MUSCLE.ABSL_02, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.NONE, true, false, true);
                    SetMuscle(bFirst, gMuscleList[23], DEFINE.MUSCLE.ABSR_02, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.NONE, true, false,true);
                    break;
                case DEFINE.MUSCLE_UP.ARM_UPPER:
                    SetMuscle(bFirst, gMuscleList[10], DEFINE.MUSCLE.ARM_UPPERL, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, true,true);
                    SetMuscle(bFirst, gMuscleList[11], DEFINE.MUSCLE.ARM_UPPERR, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false,true);
                    SetMuscle(bFirst, gBoneList[2], DEFINE.MUSCLE.ARM_LOWERL, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.POSITION, false, false,false);
                    SetMuscle(bFirst, gBoneList[3], DEFINE.MUSCLE.ARM_LOWERR, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.POSITION, false, false,false);
                    SetMuscle(bFirst, gMuscleList[6], DEFINE.MUSCLE.ELBOWL, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false,false);
                    SetMuscle(bFirst, gMuscleList[7], DEFINE.MUSCLE.ELBOWR, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false,false);                    
                    break;
                case DEFINE.MUSCLE_UP.ARM_LOWER:
                    SetMuscle(bFirst, gMuscleList[8], DEFINE.MUSCLE.ARM_LOWERL, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, true,true);
                    SetMuscle(bFirst, gMuscleList[9], DEFINE.MUSCLE.ARM_LOWERR, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false,true);
                    SetMuscle(bFirst, gBoneList[4], DEFINE.MUSCLE.HANDL, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.POSITION, false, false,false);
                    SetMuscle(bFirst, gBoneList[5], DEFINE.MUSCLE.HANDR, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.POSITION, false, false,false);
                    // HANDL and HANDR appear twice. The bone is moved using the position table at
                    // the full enum value, and the muscle is scaled using the scale table at value
                    // / 2.
                    SetMuscle(bFirst, gMuscleList[4], DEFINE.MUSCLE.HANDL, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false,false);
                    SetMuscle(bFirst, gMuscleList[5], DEFINE.MUSCLE.HANDR, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false,false);
                    break;
                case DEFINE.MUSCLE_UP.HIP:
                    SetMuscle(bFirst, gMuscleList[16], DEFINE.MUSCLE.HIPL, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, true,true);
                    SetMuscle(bFirst, gMuscleList[17], DEFINE.MUSCLE.HIPR, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false,true);
                    SetMuscle(bFirst, gMuscleList[32], DEFINE.MUSCLE.PANTSL, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false,true);
                    SetMuscle(bFirst, gMuscleList[33], DEFINE.MUSCLE.PANTSR, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false, true);
                    SetMuscle(bFirst, gBoneList[6], DEFINE.MUSCLE.LEG_UPPERL, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.POSITION, false, false,false);
                    SetMuscle(bFirst, gBoneList[7], DEFINE.MUSCLE.LEG_UPPERR, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.POSITION, false, false,false);
                    break;
                case DEFINE.MUSCLE_UP.LEG_UPPER:
                    SetMuscle(bFirst, gMuscleList[30], DEFINE.MUSCLE.LEG_UPPERL, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, true,true);
                    SetMuscle(bFirst, gMuscleList[31], DEFINE.MUSCLE.LEG_UPPERR, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false,true);
                    SetMuscle(bFirst, gMuscleList[26], DEFINE.MUSCLE.KNEEL, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false,false);
                    SetMuscle(bFirst, gMuscleList[27], DEFINE.MUSCLE.KNEER, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false,false);
                    break;
                case DEFINE.MUSCLE_UP.LEG_LOWER:
                    SetMuscle(bFirst, gMuscleList[28], DEFINE.MUSCLE.LEG_LOWERL, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, true,true);
                    SetMuscle(bFirst, gMuscleList[29], DEFINE.MUSCLE.LEG_LOWERR, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false,true);
                    SetMuscle(bFirst, gMuscleList[24], DEFINE.MUSCLE.FOOTL, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false,false);
                    SetMuscle(bFirst, gMuscleList[25], DEFINE.MUSCLE.FOOTR, GLOBAL.MuscleStat[(int)muscleType].iLevel, DEFINE.LEVELUP_TYPE.SCALE, false, false,false);
                    break;
            }
        }

        /// <summary>
        /// Scale tables are indexed by (int)_type / 2, so a left/right pair shares one entry (e.g.
        /// 6 and 7 both read entry 3). Position tables are indexed by the full value, so each side
        /// has its own offsets.
        /// </summary>
        private void SetMuscle(bool bFirst, GameObject _go, DEFINE.MUSCLE _type, int _level, DEFINE.LEVELUP_TYPE _type2, bool bAlpha = false, bool bAniFirst = false, bool bAni = false) {
            switch (_type2) {
                case DEFINE.LEVELUP_TYPE.SCALE:
                    _go.transform.localScale = getVector(bFirst, DEFINE.MUSCLE_SCALE_MIN[(int)_type / 2], DEFINE.MUSCLE_SCALE_MAX[(int)_type / 2], _level, _go.transform.localScale);
                    break;
                case DEFINE.LEVELUP_TYPE.POSITION:
                    _go.transform.localPosition = getVector(bFirst, DEFINE.MUSCLE_POSITION_MIN[(int)_type], DEFINE.MUSCLE_POSITION_MAX[(int)_type], _level, _go.transform.localPosition);
                    break;
                case DEFINE.LEVELUP_TYPE.BOTH:
                    _go.transform.localScale = getVector(bFirst, DEFINE.MUSCLE_SCALE_MIN[(int)_type / 2], DEFINE.MUSCLE_SCALE_MAX[(int)_type / 2], _level, _go.transform.localScale);
                    _go.transform.localPosition = getVector(bFirst, DEFINE.MUSCLE_POSITION_MIN[(int)_type], DEFINE.MUSCLE_POSITION_MAX[(int)_type], _level, _go.transform.localPosition);
                    break;
            }
            // Alpha follows the level linearly and reaches 1 at MAX_LEVEL.
            if (bAlpha) {
                tempColor = _go.GetComponent<SpriteRenderer>().color;
                tempColor = new Color(tempColor.r, tempColor.g, tempColor.b, (1f * _level / DEFINE.MAX_LEVEL));
                _go.GetComponent<SpriteRenderer>().color = (tempColor);
            }

            // On the initial pass the Animator is switched back on and the method stops before any
            // clone is made.
            if (bFirst) {
                ani.enabled = true;
                return;
            }

            if (bAni) {
                // The leading piece destroys clones left by a level-up whose tween had not
                // finished yet, then starts a fresh list.
                if (bAniFirst) {
                    if (gAniList != null && gAniList.Count != 0) {
                        for (int i = gAniList.Count - 1; i > -1; i--) {
                            Destroy(gAniList[i]);
                        }
                        gAniList.Clear();
                    }
                    gAniList = null;
                    gAniList = new List<GameObject>();
                }
                // The clone is made at the origin, parented to the source's parent, then given the
                // source's local scale, position and rotation, so it sits on top of the piece.
                gAniList.Add(Instantiate(_go, new Vector3(0f,0f,0f), Quaternion.identity));
                gAniList[gAniList.Count - 1].transform.SetParent(_go.transform.parent);
                gAniList[gAniList.Count - 1].transform.localScale = _go.transform.localScale;
                gAniList[gAniList.Count - 1].transform.localPosition = _go.transform.localPosition;
                gAniList[gAniList.Count - 1].transform.localRotation = _go.transform.localRotation;
                tempColor = gAniList[gAniList.Count - 1].GetComponent<SpriteRenderer>().color;
                // Half transparency lets the clone show as a pulse over the real piece.
                tempColor = new Color(tempColor.r, tempColor.g, tempColor.b,0.5f);
                gAniList[gAniList.Count - 1].GetComponent<SpriteRenderer>().color = (tempColor);
                // The punch uses the pair's maximum x scale, the clone's current y scale, and z
                // set to 1.
                Vector3 _targetVec = new Vector3(DEFINE.MUSCLE_SCALE_MAX[((int)_type / 2)].x, (gAniList[gAniList.Count - 1].transform.localScale.y),1);
                if (bAniFirst) {
                    // Only the leading clone calls AniCompleted. Its 0.53 s run is longer than the
                    // others' 0.5 s, so it ends after them.
                    gAniList[gAniList.Count - 1].transform.DOPunchScale(_targetVec, 0.53f, 1, 1f).OnComplete(AniCompleted);
                }
                else {
                    gAniList[gAniList.Count - 1].transform.DOPunchScale(_targetVec, 0.5f, 1, 1f);
                }
            }
        }

        /// <summary>
        /// Restarts the current clip, destroys every clone and drops the list. gAniList is null
        /// afterwards, which is why the next leading SetMuscle call creates a new list.
        /// </summary>
        private void AniCompleted() {
            ani.enabled = true;
            ani.Play(sAniName);
            for (int i = gAniList.Count - 1; i > -1; i--) {
                Destroy(gAniList[i]);
            }
            gAniList.Clear();
            gAniList = null;
        }

        /// <summary>
        /// Steps between the minimum (_preVec) and maximum (_curVec) only at multiples of
        /// PUMP_LEVEL, or on the initial pass; other levels keep _orgVec. rate = (1 / PUMP_AMOUNT)
        /// * (level / PUMP_LEVEL). For example, with PUMP_LEVEL 5 and PUMP_AMOUNT 4, level 10 gives
        /// 0.25 * 2 = 0.5, halfway. Level 7 keeps the current vector, but on the initial pass it
        /// gives 0.35.
        /// </summary>
        private Vector3 getVector(bool bFirst, Vector3 _preVec, Vector3 _curVec, int _lev, Vector3 _orgVec) {
            Vector3 _tempVec;
            if (_lev % DEFINE.PUMP_LEVEL == 0 || bFirst) {
                float _rate = 1f / DEFINE.PUMP_AMOUNT * ((float)_lev / DEFINE.PUMP_LEVEL);
                // Only x and y are interpolated; z is always 1.
                _tempVec = new Vector3(_preVec.x + ((_curVec.x - _preVec.x) * _rate), _preVec.y + (_curVec.y - _preVec.y) * _rate, 1f);
            }
            else {
                _tempVec = _orgVec;
            }
            return _tempVec;
        }

        public void MoveUp() {
            // Tweens the character to local y 1.75 over SLIDE_IN_TIME; MoveDown returns it to 0.5
            // over the same time.
            gameObject.transform.DOLocalMoveY(1.75f, DEFINE.SLIDE_IN_TIME);
        }

        public void MoveDown() {
            gameObject.transform.DOLocalMoveY(0.5f, DEFINE.SLIDE_IN_TIME);
        }
    }

}
