using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UnityEngine.UI.Extensions.Examples
{
	public class Example03ScrollViewCell : FancyScrollViewCell<Example03CellDto, Example03ScrollViewContext>, IPointerClickHandler
	{
		[SerializeField]
		Text message = default;

		/// <summary>
		/// Shows the item's message, white when it is the selected one and grey otherwise.
		/// </summary>
		public override void UpdateContent(Example03CellDto itemData)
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
