using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions.Examples
{
	public class Example02ScrollViewCell : FancyScrollViewCell<Example02CellDto, Example02ScrollViewContext>, IPointerClickHandler
	{
		[SerializeField]
		Text message = default;

		/// <summary>
		/// Shows the item's message, white when it is the selected one and grey otherwise.
		/// </summary>
		public override void UpdateContent(Example02CellDto itemData)
		{
			message.text = itemData.Message;
			message.color = context.SelectedIndex == DataIndex ? new Color(1f, 1f, 1f) : new Color(0.5f, 0.5f, 0.5f);
		}

		public void OnPointerClick(PointerEventData eventData)
		{
			context.OnPressedCell(this);
		}
	}
}
