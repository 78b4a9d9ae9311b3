// Stand-in for the engine's UI components (UnityEngine.UI): state only, which the console host prints on `show`.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Button : Behaviour { }
}
