using System.Text;
using UnityEngine;

namespace ELNOVO.util
{
    /// <summary>
    /// 숫자, 시간 표시와 프리팹 로드를 돕는 유틸리티.
    /// </summary>
    public class Utils
    {
        // Resources path
        private static readonly string prefabPath = "Prefabs/";
        private static readonly string popupPath = "Popup/";
        private static readonly string jobImgPath = "Job/Img/";
        private static readonly string jobPath = "Job/";
        private static readonly string tutoPath = "Tuto/";

        /// <summary>
        /// 큰 수를 줄여서 표시한다.
        /// 9999 까지는 숫자 그대로, 그 위로는 1000 단위마다 A, B, C ... Z, AA, AB ... 를 붙여 유효숫자 3자리로 표시한다.
        /// 예) 1234 -> "1234", 12345 -> "12.3A", 1234567 -> "1.23B"
        /// </summary>
        public static string formatNumberBI(T_BigInteger _value)
        {
            // Works on the decimal text so any size fits. The sign is split off so the digit count
            // covers digits only, and negatives format the same way with a leading minus.
            string sDigits = _value.ToString();
            string sSign = string.Empty;
            if (sDigits.StartsWith("-"))
            {
                sSign = "-";
                sDigits = sDigits.Substring(1);
            }

            if (sDigits.Length <= 4)
            {
                return sSign + sDigits;
            }

            // Each unit is three digits. 12345 has 5 digits, giving unit 1 (A) and 2 leading
            // digits, so "12.3A". 123456 gives 3 leading digits and no point, so "123A". Extra
            // digits are cut, not rounded: 12399 -> "12.3A".
            int iUnit = (sDigits.Length - 1) / 3;
            int iIntLen = sDigits.Length - iUnit * 3;

            StringBuilder sb = new StringBuilder();
            sb.Append(sSign);
            sb.Append(sDigits, 0, iIntLen);
            if (iIntLen < 3)
            {
                sb.Append('.');
                sb.Append(sDigits, iIntLen, 3 - iIntLen);
            }
            sb.Append(GetUnitName(iUnit));

            return sb.ToString();
        }

        /// <summary>
        /// 1 -> A, 26 -> Z, 27 -> AA ...
        /// </summary>
        private static string GetUnitName(int _iUnit)
        {
            string sUnit = string.Empty;
            while (_iUnit > 0)
            {
                // Decrementing first makes this base 26 with no zero digit. 27 -> 26 gives "A",
                // then 1 -> "A", so "AA". Zero or less gives an empty string.
                _iUnit--;
                sUnit = (char)('A' + _iUnit % 26) + sUnit;
                _iUnit /= 26;
            }
            return sUnit;
        }

        /// <summary>
        /// 4자리 숫자로 표시한다. 7 -> "0007"
        /// </summary>
        public static string formatNumber4(int _iNum)
        {
            // Pads to at least four digits. Larger values are not cut, so 12345 stays "12345".
            return _iNum.ToString("D4");
        }

        /// <summary>
        /// 초를 "시:분:초" 로 표시한다. 3725 -> "01:02:05"
        /// </summary>
        public static string formatTimeHMS(int _iSec)
        {
            // Negative input shows as zero. Hours do not wrap at 24: 90000 -> "25:00:00".
            if (_iSec < 0)
            {
                _iSec = 0;
            }
            int iHour = _iSec / 3600;
            int iMin = (_iSec % 3600) / 60;
            int iSec = _iSec % 60;
            return string.Format("{0:00}:{1:00}:{2:00}", iHour, iMin, iSec);
        }

        /// <summary>
        /// 초를 "분:초" 로 표시한다. 125 -> "02:05"
        /// </summary>
        public static string formatTimeMS(int _iSec)
        {
            // Negative input shows as zero. Minutes do not wrap into hours: 3725 -> "62:05".
            if (_iSec < 0)
            {
                _iSec = 0;
            }
            int iMin = _iSec / 60;
            int iSec = _iSec % 60;
            return string.Format("{0:00}:{1:00}", iMin, iSec);
        }

        /// <summary>
        /// _iMin 이상 _iMax 이하의 정수.
        /// </summary>
        public static int RandomRange(int _iMin, int _iMax)
        {
            // Unity's int Range excludes the maximum, hence the +1. _iMax must stay below
            // int.MaxValue or the sum overflows.
            return Random.Range(_iMin, _iMax + 1);
        }

        /// <summary>
        /// _fMin 이상 _fMax 이하의 실수.
        /// </summary>
        public static float RandomRange(float _fMin, float _fMax)
        {
            // Unity's float Range already includes both ends, so no adjustment is needed.
            return Random.Range(_fMin, _fMax);
        }

        /// <summary>
        /// Resources/Prefabs/ 의 프리팹을 _parent 아래에 만들고 _pos 에 놓는다.
        /// </summary>
        public static GameObject LoadPrefab(GameObject _parent, string _name, Vector3 _pos)
        {
            GameObject go = Load(_parent, prefabPath + _name);
            // Set after Load so _pos is relative to _parent.
            go.transform.localPosition = _pos;
            return go;
        }

        /// <summary>
        /// Resources/Popup/ 의 팝업 프리팹을 _parent 아래에 만든다.
        /// </summary>
        public static GameObject LoadPopupPrefab(GameObject _parent, string _name)
        {
            return Load(_parent, popupPath + _name);
        }

        /// <summary>
        /// 직업 그림 프리팹. Resources/Job/Img/Job_0003
        /// </summary>
        public static GameObject LoadPrefabJobImg(GameObject _parent, int _iJob)
        {
            return Load(_parent, jobImgPath + "Job_" + formatNumber4(_iJob));
        }

        /// <summary>
        /// 직업 의상 조각 프리팹. Resources/Job/Job_0003_0012 (직업, 부위)
        /// </summary>
        public static GameObject LoadPrefabJob(GameObject _parent, int _iJob, int _iPart)
        {
            return Load(_parent, jobPath + "Job_" + formatNumber4(_iJob) + "_" + formatNumber4(_iPart));
        }

        /// <summary>
        /// 튜토리얼 단계 프리팹. Resources/Tuto/Tuto_0002_0001 (단계, 세부 단계)
        /// </summary>
        public static GameObject LoadPrefabTuto(GameObject _parent, int _iIdx1, int _iIdx2)
        {
            return Load(_parent, tutoPath + "Tuto_" + formatNumber4(_iIdx1) + "_" + formatNumber4(_iIdx2));
        }

        private static GameObject Load(GameObject _parent, string _path)
        {
            // A path with no prefab leaves this null, and the Instantiate below then throws.
            GameObject prefab = Resources.Load(_path) as GameObject;
            GameObject go = Object.Instantiate(prefab) as GameObject;
            // The prefab's local position and scale are read before reparenting and written back
            // after it. SetParent keeps world placement by default and would otherwise change them
            // under a moved or scaled parent.
            Vector3 localPos = go.transform.localPosition;
            Vector3 localScale = go.transform.localScale;
            go.transform.SetParent(_parent.transform);
            go.transform.localPosition = localPos;
            go.transform.localScale = localScale;
            return go;
        }
    }
}
