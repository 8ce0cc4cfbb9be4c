// Stand-in for Unity's immediate-mode GUI (no renderer): each call adds a line to Engine.drawn, and
// a Button returns true once for the click that the host made inside its Rect.
namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin;

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			GUI.Draw(style.name, text);
			if (Engine.clicked && position.Contains(Engine.clickX, Engine.clickY))
			{
				Engine.clicked = false;
				return true;
			}
			return false;
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			GUI.Draw(style.name, text);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			GUI.Draw(image.name, string.Empty);
		}

		private static void Draw(string name, string text)
		{
			Engine.drawn.Add(text.Length == 0 ? name : name + " " + text);
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public class GUIStyle
	{
		public string name;

		public int fontSize;

		public float fixedWidth;

		public float fixedHeight;
	}

	public class Texture : Object
	{
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(float pointX, float pointY)
		{
			return pointX >= this.x && pointX < this.x + this.width && pointY >= this.y && pointY < this.y + this.height;
		}
	}

	public static class Screen
	{
		public static int width = 1280;

		public static int height = 720;
	}
}
