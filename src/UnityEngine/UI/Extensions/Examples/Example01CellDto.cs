/*
 * A data object that holds the message for one scroll cell.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions.Examples
{
	public class Example01CellDto
	{
		public string Message;
	}
}
