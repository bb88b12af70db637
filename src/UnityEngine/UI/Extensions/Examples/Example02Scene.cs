/*
 * Builds 20 mock cells, "Cell 0" to "Cell 19", and passes them to the scroll view at start.
 */
using System.Linq;
using UnityEngine;

namespace UnityEngine.UI.Extensions.Examples
{
	public class Example02Scene : MonoBehaviour
	{
		[SerializeField]
		Example02ScrollView scrollView = default;

		void Start()
		{
			// create mock data. 
			var data = Enumerable.Range(0, 20).Select(i => new Example02CellDto() { Message = "Cell " + i }).ToList();

			// update scroll view
			scrollView.UpdateData(data);
		}
	}
}
