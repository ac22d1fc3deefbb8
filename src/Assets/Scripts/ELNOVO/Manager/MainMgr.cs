/*
 * Keeps a persistent singleton that caps the frame rate at 60 and holds a map from level-up type
 * to level, which Start empties.
 */
using UnityEngine;
using ELNOVO.Global;
using UnityEngine.UI;

using System.Collections.Generic;




namespace ELNOVO.Manager
{
	public class MainMgr : MonoBehaviour
	{
		public static MainMgr Inst;
		
		private Dictionary<int, int> adLevelUpTypetoLvDic = new Dictionary<int,int>();

		// Use this for initialization
		void Start ()
		{
			DontDestroyOnLoad(this.gameObject);
			
			Application.targetFrameRate = 60;
			
			Inst = this;

			ClearLevelUpTypeLvDic ();
		}

		public Dictionary<int,int> GetLevelUpTypeLvDic()
		{
			return adLevelUpTypetoLvDic;
		}
		public void AddLevelUpTypeLvDic( int type, int level )
		{
			// Dictionary.Add throws on a type already present, so callers must clear the map or
			// avoid adding the same type twice.
			adLevelUpTypetoLvDic.Add(type, level );
		}
		public void ClearLevelUpTypeLvDic()
		{
			adLevelUpTypetoLvDic.Clear ();
		}

	}


}
