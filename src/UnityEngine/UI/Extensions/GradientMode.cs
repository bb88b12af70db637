/*
 * Two gradient modes, Global and Local, with explicit values 0 and 1.
 */
using UI = UnityEngine.UI;

namespace UnityEngine.UI.Extensions
{
	public enum GradientMode
	{
		Global = 0, Local = 1
	}
}
