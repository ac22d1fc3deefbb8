/*
 * Adds the client version, client group and unscaled elapsed time to the caller's string
 * dictionary. Because it writes into that dictionary, it changes the caller's copy and overwrites
 * any matching keys. The entries are then copied into an object dictionary and sent as a Unity
 * Analytics custom event.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Analytics;
using ELNOVO.Global;

namespace ELNOVO.Manager
{
    public class AnalyticsMgr : MonoBehaviour
    {
        public static AnalyticsMgr Inst = null;

        void Start()
        {
            Inst = this;
        }


		public void SendAnalyticsEvt(string _name, Dictionary<string, string> _dic)
		{
			_dic["ClientVersion"] = DEFINE.APP_VERSION_ANDROID.ToString();
			_dic["ClientGroup"] = GLOBAL.iClientGroup.ToString();
			_dic["ElapsedTime"] = Time.unscaledTime.ToString();

			Dictionary<string, object> d = new Dictionary<string, object> ();

			foreach (KeyValuePair<string, string> kv in _dic) {
				// Add cannot hit a duplicate here, because the source keys come from a dictionary.
				d.Add (kv.Key, kv.Value);
			}

			Analytics.CustomEvent (_name, d);
		}

  
    }
}
