/*
 * A FancyScrollView for Example01 cells, with its scroll position controlled by a
 * ScrollPositionController. Awake links the controller's position events to UpdatePosition, and
 * UpdateData stores the cell list, gives the controller the item count, and refreshes the cells.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.UI.Extensions.Examples
{
	public class Example01ScrollView : FancyScrollView<Example01CellDto>
	{
		[SerializeField]
		ScrollPositionController scrollPositionController = default;

		protected override void Awake()
		{
			base.Awake();

			scrollPositionController.OnUpdatePosition.AddListener(UpdatePosition);
		}

		public void UpdateData(List<Example01CellDto> data)
		{
			cellData = data;
			// The controller is told the new count before the contents are refreshed.
			scrollPositionController.SetDataCount(cellData.Count);
			UpdateContents();
		}
	}
}
