// Stand-in for DOTween (DG.Tweening): DOTweenAnimation, the tween set up on a component and played by DOPlay.
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public class DOTweenAnimation : MonoBehaviour
	{
		public DOTweenAnimationType animationType;
		public float duration = 1f;
		public float endValueFloat;
		public Vector3 endValueV3;

		[System.NonSerialized] Tweener tween;

		public void DOPlay()
		{
			if (tween != null && tween.active) return;
			Transform t = transform;
			switch (animationType)
			{
				case DOTweenAnimationType.Move:
					tween = ShortcutExtensions.To(t, () => t.position, v => t.position = v, endValueV3, duration);
					break;
				case DOTweenAnimationType.LocalMove:
					tween = ShortcutExtensions.To(t, () => t.localPosition, v => t.localPosition = v, endValueV3, duration);
					break;
				case DOTweenAnimationType.Scale:
					tween = t.DOScale(endValueV3, duration);
					break;
				case DOTweenAnimationType.PunchScale:
					tween = t.DOPunchScale(endValueV3, duration);
					break;
				case DOTweenAnimationType.Fade:
					Graphic g = GetComponent<Graphic>();
					if (g != null) tween = g.DOFade(endValueFloat, duration);
					break;
			}
		}
	}
}
