// Stand-in for Unity's UI components (no rendering): each keeps what the game shows on it.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; } = 14;
		public Color color { get; set; } = Color.white;
	}

	public class Image : Behaviour
	{
		public Sprite sprite { get; set; }
	}
}
