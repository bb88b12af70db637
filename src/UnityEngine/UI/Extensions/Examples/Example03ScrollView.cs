using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI.Extensions.Examples
{
	public class Example03ScrollView : FancyScrollView<Example03CellDto, Example03ScrollViewContext>
	{
		[SerializeField]
		ScrollPositionController scrollPositionController = default;

		protected override void Awake()
		{
			base.Awake();

			// Position changes redraw cells; every cell shares this context.
			scrollPositionController.OnUpdatePosition.AddListener(UpdatePosition);
			context = new Example03ScrollViewContext { OnPressedCell = OnPressedCell };
		}

		public void UpdateData(List<Example03CellDto> data)
		{
			cellData = data;
			scrollPositionController.SetDataCount(cellData.Count);
			UpdateContents();
		}

		/// <summary>
		/// The pressed cell's item becomes the selected one, and the cells are redrawn.
		/// </summary>
		void OnPressedCell(Example03ScrollViewCell cell)
		{
			context.SelectedIndex = cell.DataIndex;
			UpdateContents();
		}
	}
}
