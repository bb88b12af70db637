/*
 * Two named search-type options, ArraySort and Linq, valued 0 and 1.
 */
using UI = UnityEngine.UI;

namespace UnityEngine.UI.Extensions
{
	public enum AutoCompleteSearchType
	{
		ArraySort = 0,
		Linq = 1,
	}
}
