// Stand-in for the Unity engine: the UI components the scripts write to. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class RawImage : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
	}
}
