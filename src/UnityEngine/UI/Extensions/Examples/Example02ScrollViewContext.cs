/*
 * Shared state for Example02 cells: a callback that takes a pressed cell, and the selected index.
 */
using System;
using UnityEngine;

namespace UnityEngine.UI.Extensions.Examples
{
	public class Example02ScrollViewContext
	{
		public System.Action<Example02ScrollViewCell> OnPressedCell = default;
		public int SelectedIndex;
	}
}
