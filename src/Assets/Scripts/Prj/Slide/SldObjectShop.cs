/*
 * Sells a one-off boost on the shop slide: each purchase takes 100 jewels and adds a lump of
 * energy or money sized from the player's current waiting rate, chosen by _type. TouchUpgrade
 * changes the GLOBAL balances, saves all three, refreshes the UI counters and asks the shop slide
 * to redraw. SetData reads the same GLOBAL values to show the reward text and toggle gBtnAble.
 */
using ELNOVO.Global;
using ELNOVO.Manager;
using ELNOVO.util;
using Prj.Game;
using Prj.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Prj.Slide
{
    public class SldObjectShop : SldObject
    {
        public DEFINE.SHOP _type;

        public SldObjectShop() : base()
        {
        }

        public override void TouchUpgrade()
        {
            switch(_type)
            {
            case DEFINE.SHOP.ENERGY:
                // Jewels are taken without checking the balance first and then clamped at zero, so
                // with 60 jewels the result is 0 rather than -40, and the reward below is still
                // granted.
                GLOBAL.iJewel -= 100;
                if( GLOBAL.iJewel <= 0 )
                    GLOBAL.iJewel = 0;
                // The reward is 300 times the waiting energy rate, so WaitEnergy 5 adds 1500; the
                // money case uses 18000 times WaitMoney instead.
                GLOBAL.fEnergy += GLOBAL.WaitEnergy * (T_BigInteger)300;
                SoundMgr.Inst.PlaySFX(SOUND.SFX_LEVELUP4);
                break;
            case DEFINE.SHOP.MONEY:
                GLOBAL.iJewel -= 100;
                if( GLOBAL.iJewel <= 0 )
                    GLOBAL.iJewel = 0;
                GLOBAL.fMoney += GLOBAL.WaitMoney * (T_BigInteger)18000;
                SoundMgr.Inst.PlaySFX(SOUND.SFX_LEVELUP4);
                break;
            }

            DataMgr.Inst.SaveEnergy();
            DataMgr.Inst.SaveMoney();
            DataMgr.Inst.SaveJewel();

            UiMgr.Inst.SetMusclePoint();
            UiMgr.Inst.SetMoney();
            SlideMgr.Inst.SlideList[(int)DEFINE.SLIDE.SLIDE_SHOP].GetComponent<BaseSlide>().SetDisplay();
        }

        public override void SetUpgrade()
        {
            SetData();
        }

        public override void SetData()
        {
            // Creates a five-entry array of "?" the first time, so later reads of GLOBAL.sPrice
            // find an array.
            if (GLOBAL.sPrice == null)
            {
                GLOBAL.sPrice = new string[5];
                GLOBAL.sPrice[0] = "?";
                GLOBAL.sPrice[1] = "?";
                GLOBAL.sPrice[2] = "?";
                GLOBAL.sPrice[3] = "?";
                GLOBAL.sPrice[4] = "?";
            }

            switch (_type)
            {
                case DEFINE.SHOP.ENERGY:
                    tEnergy.text = Utils.formatNumberBI(GLOBAL.WaitEnergy * (T_BigInteger)300);
                    // With no waiting energy the button keeps whatever state it had; the money
                    // case below hides it instead.
                    if (GLOBAL.WaitEnergy == (T_BigInteger)0)
                    {

                    }
                    else
                    {
                        if (GLOBAL.iJewel >= 100)
                        {
                            gBtnAble.SetActive(true);
                            // The shop menu's upgrade flag is only set true here, never cleared.
                            GLOBAL.bUpgrade[(int)DEFINE.MENU.MENU_SHOP] = true;
                        }
                        else
                            gBtnAble.SetActive(false);
                    }
                    break;
                case DEFINE.SHOP.MONEY:
                    tEnergy.text = Utils.formatNumberBI(GLOBAL.WaitMoney * (T_BigInteger)18000);
                    if (GLOBAL.WaitMoney == (T_BigInteger)0)
                    {
                        gBtnAble.SetActive(false);
                    }
                    else
                    {
                        if (GLOBAL.iJewel >= 100)
                        {
                            GLOBAL.bUpgrade[(int)DEFINE.MENU.MENU_SHOP] = true;
                            gBtnAble.SetActive(true);
                        }
                        else
                            gBtnAble.SetActive(false);
                    }
                    break;
            }
        }
    }
}
