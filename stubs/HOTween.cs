// Stand-in for the HOTween tweening library (namespace Holoville.HOTween). TouchPosition.cs names
// the namespace and calls nothing in it, so one empty class is all that makes it exist.
namespace Holoville.HOTween
{
	public static class HOTween
	{
	}
}
