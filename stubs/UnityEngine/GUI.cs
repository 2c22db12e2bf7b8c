// Stand-in for the Unity engine: the immediate-mode GUI. Each call records what it draws on the
// text screen; a typed command equal to a control's text (case aside) presses it once.
namespace UnityEngine
{
	public class GUISkin : Object
	{
	}

	public static class GUI
	{
		public static GUISkin skin;

		public static void Box(Rect position, string text)
		{
			if (text.Trim().Length > 0)
			{
				Engine.gui.Add("Box: " + text.Trim());
			}
		}

		public static void Label(Rect position, string text)
		{
			Engine.gui.Add("Label: " + text.Trim());
		}

		public static bool Button(Rect position, string text)
		{
			Engine.gui.Add("Button: " + text);
			return Engine.Press(text);
		}

		public static string TextField(Rect position, string text)
		{
			Engine.gui.Add("TextField: " + text);
			return text;
		}

		public static int Toolbar(Rect position, int selected, string[] texts)
		{
			return Choice("Toolbar: ", selected, texts);
		}

		public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount)
		{
			return Choice("Grid: ", selected, texts);
		}

		static int Choice(string kind, int selected, string[] texts)
		{
			string[] shown = new string[texts.Length];
			for (int i = 0; i < texts.Length; i++)
			{
				shown[i] = i == selected ? "[" + texts[i] + "]" : texts[i];
			}
			Engine.gui.Add(kind + string.Join(" | ", shown));
			for (int i = 0; i < texts.Length; i++)
			{
				if (Engine.Press(texts[i]))
				{
					return i;
				}
			}
			return selected;
		}
	}
}
