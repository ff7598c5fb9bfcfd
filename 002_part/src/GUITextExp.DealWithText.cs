using UnityEngine;

public partial class GUITextExp : MonoBehaviour
{
	/// <summary>
	/// Puts the settings on TextObject: the text (wrapped at TextWrapSize characters when TextWrap
	/// is on), font, colour, size, its place on the point (state) and its offset from it.
	/// </summary>
	public virtual void DealWithText()
	{
		if (TextObject == null)
			return;

		if (TextWrap)
			TextObject.text = Handyfunctions.GetWrappedText(TextString, TextWrapSize);
		else
			TextObject.text = TextString;

		if (TextFont != null)
			TextObject.font = TextFont;
		TextObject.color = TextColor;
		TextObject.characterSize = TextSize;
		TextObject.anchor = (TextAnchor)(int)state;
		TextObject.alignment = (TextAlignment)((int)state % 3);

		Vector3 offset = TextObject.transform.localPosition;
		offset.x = TextOffset.x;
		offset.y = TextOffset.y;
		TextObject.transform.localPosition = offset;
	}
}
