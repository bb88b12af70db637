/*
 * Builds 20 mock cells, "Cell 0" to "Cell 19", and passes them to the Example03 scroll view when
 * the scene starts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI.Extensions.Examples
{
	public class Example03Scene : MonoBehaviour
	{
		[SerializeField]
		Example03ScrollView scrollView = default;

		void Start()
		{
			// create mock data. 
			var data = Enumerable.Range(0, 20).Select(i => new Example03CellDto() { Message = "Cell " + i }).ToList();

			// update scroll view
			scrollView.UpdateData(data);
		}
	}
}
