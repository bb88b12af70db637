using UnityEngine;

namespace UnityEngine.UI.Extensions.Examples
{
	/// <summary>
	/// Examaple of using Soft mask script to alter the shield effect of the cooldown example.
	/// These were done quickly for demonstration purposes, there is a lot which could be
	/// improved aesthetically. ( This uses Unity-UI-Extensions SoftMask )
	/// You will need to attach the Cooldown_demo component also to the object.
	/// </summary>
	[RequireComponent(typeof(SoftMaskScript))]
	public class CooldownEffect_SAUIM : MonoBehaviour
	{
		/// <summary>
		/// cooldown must be set in the Inspector; Start only logs an error when it is missing.
		/// </summary>
		public CooldownButton cooldown;

		/// <summary>
		/// The soft mask cutoff follows the cooldown's elapsed fraction, clamped by Mathf.Lerp to 0
		/// to 1.
		/// </summary>
		private SoftMaskScript sauim;

		// Use this for initialization
		void Start()
		{
			if (cooldown == null)
			{
				Debug.LogError("Missing Cooldown Button assignment");
			}
			sauim = GetComponent<SoftMaskScript>();
		}

		// Update is called once per frame
		void Update()
		{
			//update the softmask.cutoff to lerp from 0 to 1 over the course of the cooldown
			sauim.CutOff = Mathf.Lerp(0.0f, 1.0f, cooldown.CooldownTimeElapsed / cooldown.CooldownTimeout);
		}
	}
}
