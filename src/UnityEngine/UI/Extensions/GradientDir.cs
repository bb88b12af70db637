/*
 * Four named gradient directions with explicit integer values 0 through 3.
 */
using UnityEngine;
using UI = UnityEngine.UI;

namespace UnityEngine.UI.Extensions
{
	public enum GradientDir
	{
		Vertical=0, Horizontal=1, DiagonalLeftToRight=2, DiagonalRightToLeft=3
	}
}
