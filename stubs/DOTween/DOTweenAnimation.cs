// Stand-in for DOTween (DG.Tweening): DOTweenAnimation, the tween set up on a component and played by DOPlay.
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public class DOTweenAnimation : MonoBehaviour
	{
		public DOTweenAnimationType animationType;
		public float duration = 1f;
		public Vector3 endValueV3;

		[System.NonSerialized] Tweener tween;

		public void DOPlay()
		{
			if (tween != null && tween.active) return;
			Transform t = transform;
			if (animationType == DOTweenAnimationType.LocalMove)
				tween = ShortcutExtensions.To(t, () => t.localPosition, v => t.localPosition = v, endValueV3, duration);
		}
	}
}
