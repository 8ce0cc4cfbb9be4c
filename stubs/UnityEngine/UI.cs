// Stand-in for Unity's UI components: a gauge image and a slider, both clamped to 0..1.
using System;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		private float fill = 1f;

		public float fillAmount
		{
			get { return this.fill; }
			set { this.fill = Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Slider : Behaviour
	{
		private float current;

		public float value
		{
			get { return this.current; }
			set { this.current = Math.Clamp(value, 0f, 1f); }
		}
	}

	public class Text : Behaviour
	{
	}
}
