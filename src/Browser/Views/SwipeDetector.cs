using System;
using Lanrabex.Browser.UI;

namespace Lanrabex.Browser.Views
{
	/// <summary>
	/// Tells a swipe from a fling's velocity: the faster axis gives the direction, and a fling
	/// slower than 600 pixels a second along it (the browser's threshold) is no swipe.
	/// </summary>
	static class SwipeDetector
	{
		const float velocityThreshold = 600;

		public static SwipeDirection? DetectSwiped(float velocityX, float velocityY, out bool isHorizontal)
		{
			isHorizontal = Math.Abs(velocityX) >= Math.Abs(velocityY);
			float velocity = isHorizontal ? velocityX : velocityY;

			if (Math.Abs(velocity) < velocityThreshold)
			{
				return null;
			}

			return isHorizontal
				? velocity > 0 ? SwipeDirection.Right : SwipeDirection.Left
				: velocity > 0 ? SwipeDirection.Down : SwipeDirection.Up;
		}
	}
}
