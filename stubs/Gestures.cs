// Stand-in for the touch-gesture plug-in: the swipe event the menus subscribe to, and its data.
// No touch screen here, so nothing raises it.
public class SwipeInfo
{
	public float angle;
}

public static class Gesture
{
	public delegate void SwipeHandler(SwipeInfo info);
	public static event SwipeHandler onSwipeE;
}
