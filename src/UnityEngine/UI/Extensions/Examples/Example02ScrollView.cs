using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI.Extensions.Examples
{
	public class Example02ScrollView : FancyScrollView<Example02CellDto, Example02ScrollViewContext>
	{
		[SerializeField]
		ScrollPositionController scrollPositionController = default;

		protected override void Awake()
		{
			base.Awake();

			// Position changes redraw cells; every cell shares this context.
			scrollPositionController.OnUpdatePosition.AddListener(UpdatePosition);
			context = new Example02ScrollViewContext { OnPressedCell = OnPressedCell };
		}

		public void UpdateData(List<Example02CellDto> data)
		{
			cellData = data;
			scrollPositionController.SetDataCount(cellData.Count);
			UpdateContents();
		}

		/// <summary>
		/// The pressed cell's item becomes the selected one, and the cells are redrawn.
		/// </summary>
		void OnPressedCell(Example02ScrollViewCell cell)
		{
			context.SelectedIndex = cell.DataIndex;
			UpdateContents();
		}
	}
}
