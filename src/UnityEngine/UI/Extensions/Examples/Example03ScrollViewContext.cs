/*
 * Shared state for Example03 cells: a callback that takes a pressed cell, and the selected index.
 */
using System;
using UnityEngine;

namespace UnityEngine.UI.Extensions.Examples
{
	public class Example03ScrollViewContext
	{
		public System.Action<Example03ScrollViewCell> OnPressedCell = default;
		public int SelectedIndex;
	}
}
