/*
 * Shows one skill's level, value and upgrade price, and lets the player buy the next level.
 * TouchUpgrade levels the skill through LevelMgr, then SetUpgrade picks which of gBtns is visible
 * and calls SetData to fill the texts, and finally the skill and money are saved. gBtns[1] is
 * shown while the skill is locked by the mental level, and gBtns[0] when the next level is
 * affordable.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;
using Prj.Game;
using UnityEngine;
using UnityEngine.UI;

namespace Prj.Slide
{
    public class SldObjectSkill : SldObject
    {
        public DEFINE.SKILL skillType;
        public GameObject[] gBtns;

        public SldObjectSkill() : base()
        {
        }

        public override void TouchUpgrade()
        {
            LevelMgr.Inst.LevelUpSkill(skillType);
            SetNeedAmount();
            SetUpgrade();

            DataMgr.Inst.SaveSkill((int)skillType);
            DataMgr.Inst.SaveMoney();
        }

        private void SetNeedAmount()
        {
        }

        public override void SetUpgrade()
        {
            if( GLOBAL.skills[ (int)skillType ].iLevel < 1 )
            {
                // A level-0 skill unlocks as soon as the mental stat reaches its unlock level and
                // is written straight to level 1; the price of level L is SkillPrice[L - 1], so a
                // fresh skill checks SkillPrice[0].
                if( GLOBAL.MentalStat.iLevel >= DEFINE.iSkillUnlockLevel[ (int)skillType ] )
                {
                    GLOBAL.skills[ (int)skillType ].iLevel = 1;
                    gBtns[ 1 ].SetActive( false );
                    if( GLOBAL.fMoney >= DEFINE.SkillPrice[ GLOBAL.skills[ (int)skillType ].iLevel - 1 ] )
                        gBtns[ 0 ].SetActive( true );
                    else
                        gBtns[ 0 ].SetActive( false );
                }
                else
                {
                    gBtns[ 0 ].SetActive( false );
                    gBtns[ 1 ].SetActive( true );
                }
            }
            else if( GLOBAL.skills[ (int)skillType ].iLevel >= DEFINE.SKILL_MAX )
            {
                gBtnAble.SetActive( true );
            }
            else
            {
                gBtns[ 1 ].SetActive( false );
                if( GLOBAL.fMoney >= DEFINE.SkillPrice[ GLOBAL.skills[ (int)skillType ].iLevel - 1 ] )
                    gBtns[ 0 ].SetActive( true );
                else
                    gBtns[ 0 ].SetActive( false );
            }

            SetData();
        }

        public override void SetData()
        {
            int iLv = GLOBAL.skills[ (int)skillType ].iLevel;
            // Locked skills still display "lv. 1" and use index 0, but the value text is only
            // written once the level is nonzero.
            if( iLv < 1 )
                iLv = 1;
            tLv.text = "lv. " + iLv;

            if( GLOBAL.skills[ (int)skillType ].iLevel != 0 )
                tEnergy.text = DEFINE.iSkillVal[ (int)skillType ][ iLv - 1 ].ToString();

            if( GLOBAL.skills[ (int)skillType ].iLevel >= DEFINE.SKILL_MAX )
            {
                gBtnAble.SetActive( true );
            }
            else
            {
                if( GLOBAL.skills[ (int)skillType ].iLevel != 0 )
                {
                    tBtnUp[ 0 ].text = Utils.formatNumberBI(DEFINE.SkillPrice[ iLv - 1 ] );
                    // The second price label is only kept up to date while the buy button is
                    // visible.
                    if( gBtns[ 0 ].activeSelf )
                        tBtnUp[ 1 ].text = Utils.formatNumberBI(DEFINE.SkillPrice[ iLv - 1 ] );
                }
                if( gBtns[ 1 ].activeSelf )
                    tBtnUp[ 2 ].text = "lv. " + DEFINE.iSkillUnlockLevel[ (int)skillType ];
            }
        }
    }
}
