using UnityEngine;

/// <summary>
/// Word-wraps a text mesh so that no line is wider than the gap between two marker points.
/// </summary>
public static class TextFormater
{
	public static void FitTextWithinWidth(string text, TextMesh textMesh, Transform left, Transform right)
	{
		if (textMesh == null) return;
		textMesh.text = text;
		if (left == null || right == null || textMesh.renderer == null) return;
		float width = Mathf.Abs(right.position.x - left.position.x);
		string wrapped = string.Empty;
		foreach (string paragraph in text.Split('\n'))
		{
			string line = string.Empty;
			foreach (string word in paragraph.Split(' '))
			{
				textMesh.text = line.Length == 0 ? word : line + " " + word;
				if (line.Length > 0 && textMesh.renderer.bounds.size.x > width)
				{
					wrapped += line + "\n";
					line = word;
				}
				else
					line = textMesh.text;
			}
			wrapped += line + "\n";
		}
		textMesh.text = wrapped.TrimEnd('\n');
	}
}
