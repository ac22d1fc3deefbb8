/*
 * Base for one entry in a slide list. It holds the level, value and button text references, and
 * its three virtual hooks only log until a subclass overrides them. In each subclass, SetUpgrade
 * decides availability and then calls SetData to write the texts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Prj.Slide
{
    public class SldObject : MonoBehaviour
    {
        public GameObject gBtnAble;
        public Text tLv;
        public Text tEnergy;
        public Text tSec;
        public GameObject[] gDataType;
        public Text[] tBtnUp;
        public Text[] tBtnEnergy;

        public ELNOVO.Global.DEFINE.SLIDE type;

        private void Awake()
        {
          
        }

        public virtual void TouchUpgrade()
        {
            Debug.Log("TouchUpgrade");
        }

        public virtual void SetUpgrade()
        {
            Debug.Log("SetUpgrade");
        }

        public virtual void SetData()
        {
            Debug.Log("SetData");
        }
    }
}
