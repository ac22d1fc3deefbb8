// Stand-in for Image and Video Picker (ImageAndVideoPicker): the phone's gallery, plain: the request is printed.
using UnityEngine;

namespace ImageAndVideoPicker
{
	public class AndroidPicker
	{
		/// <summary>
		/// Only logs; no gallery opens and no image comes back, unlike the plugin.
		/// </summary>
		public static void BrowseImage(bool cropping, int aspectX, int aspectY)
		{
			Debug.Log("AndroidPicker.BrowseImage(cropping: " + cropping + ", aspect: " + aspectX + ":" + aspectY + ")");
		}
	}
}
