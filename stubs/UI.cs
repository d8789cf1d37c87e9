// Stand-in for the game engine's UI (UnityEngine.UI): graphics with a color and a cross-faded
// alpha, images, texts, buttons and scroll bars. Nothing is drawn; the start prints them.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		float shown = 1, from = 1, to = 1, elapsed, duration;

		public RectTransform rectTransform { get { return transform as RectTransform; } }

		/// <summary>
		/// The alpha on screen: the color's alpha times the cross-fade's.
		/// </summary>
		public float alpha { get { return color.a * shown; } }

		/// <summary>
		/// Moves the shown alpha to the given one over the duration.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			from = shown;
			to = alpha;
			elapsed = 0;
			this.duration = duration;
			if (duration <= 0)
				shown = alpha;
		}

		void Update()
		{
			if (shown == to)
				return;
			elapsed += Time.deltaTime;
			shown = elapsed >= duration ? to : from + (to - from) * elapsed / duration;
		}
	}

	public class Image : Graphic
	{
		float fill = 1;

		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
		public int fillOrigin;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Button : Behaviour { }

	public class Scrollbar : Behaviour
	{
		float barSize = 1;

		public float size { get { return barSize; } set { barSize = Mathf.Clamp01(value); } }
	}
}
