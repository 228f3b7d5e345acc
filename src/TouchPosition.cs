/*
 * Lists nine touch positions: top, middle and bottom, each alone and with left or right.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween; 

public enum TouchPosition
{
	Top,
	Middle,
	Bottom,

	TopLeft,
	TopRight,
	MiddleLeft,
	MiddleRight,
	BottomLeft,
	BottomRight
}
