// Stand-in for EasyTouch (HedgehogTeam.EasyTouch): the touch and swipe events the game listens to, raised by the touches the host feeds.
using UnityEngine;

namespace HedgehogTeam.EasyTouch
{
	public class Gesture
	{
		public Vector2 position;
		public Vector2 startPosition;
		public GameObject pickedObject;
	}

	public class EasyTouch
	{
		public delegate void TouchStartHandler(Gesture gesture);
		public delegate void DragStartHandler(Gesture gesture);
		public delegate void DragHandler(Gesture gesture);
		public delegate void DragEndHandler(Gesture gesture);
		public delegate void SwipeStartHandler(Gesture gesture);
		public delegate void SwipeHandler(Gesture gesture);
		public delegate void SwipeEndHandler(Gesture gesture);

		public static event TouchStartHandler On_TouchStart;
		/// <summary>
		/// Handlers added to the three drag events are dropped, so drag events never fire here,
		/// unlike EasyTouch, which raises them while a touch moves.
		/// </summary>
		public static event DragStartHandler On_DragStart { add { } remove { } }
		public static event DragHandler On_Drag { add { } remove { } }
		public static event DragEndHandler On_DragEnd { add { } remove { } }
		public static event SwipeStartHandler On_SwipeStart;
		public static event SwipeHandler On_Swipe;
		public static event SwipeEndHandler On_SwipeEnd;

		const int SwipeSteps = 4;

		static EasyTouch()
		{
			Host.onReset += () =>
			{
				On_TouchStart = null;
				On_SwipeStart = null;
				On_Swipe = null;
				On_SwipeEnd = null;
			};
		}

		public static void FeedTouch(Vector2 position)
		{
			Raise(() => On_TouchStart?.Invoke(new Gesture { position = position, startPosition = position }));
		}

		public static void FeedSwipe(Vector2 start, Vector2 end)
		{
			Vector2 At(int step) => step >= SwipeSteps ? end : start + (end - start) * ((float)step / SwipeSteps);
			Raise(() => On_SwipeStart?.Invoke(new Gesture { position = At(1), startPosition = start }));
			for (int i = 1; i <= SwipeSteps; i++)
				Raise(() => On_Swipe?.Invoke(new Gesture { position = At(i), startPosition = start }));
			Raise(() => On_SwipeEnd?.Invoke(new Gesture { position = end, startPosition = start }));
		}

		static void Raise(System.Action raise)
		{
			try
			{
				raise();
			}
			catch (System.Exception e)
			{
				Debug.LogException(e);
			}
		}
	}
}
