/*
 * Draws one item of the first example's scroll view by copying the item's Message into its Text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI.Extensions.Examples
{
	public class Example01ScrollViewCell : FancyScrollViewCell<Example01CellDto>
	{
		[SerializeField]
		Text message = default;

		public override void UpdateContent(Example01CellDto itemData)
		{
			message.text = itemData.Message;
		}
	}
}
