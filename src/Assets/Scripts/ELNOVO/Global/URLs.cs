/*
 * Holds store rating, cross-promotion and social page addresses as static strings. There are
 * separate iOS and Android variants, marked by the IOS and AND suffixes.
 */
using UnityEngine;

namespace ELNOVO.Global
{
	public class URLs
	{
		public static string RATE_IOS = "https://apps.example/app/muscle-king/id0000000001";
		public static string RATE_AND = "https://store.example/apps/details?id=com.studio.muscleking";


		//Cross Promo
		public static string MORE_GAME_IOS = "https://apps.example/app/other-game/id0000000002";
		public static string MORE_GAME_AND = "https://store.example/apps/dev?id=0000000000000000000";
		public static string CROSS_GAME_AND = "https://store.example/apps/details?id=com.studio.othergame";
		public static string FACEBOOK = "https://social.example/studiogames";

	}
}
