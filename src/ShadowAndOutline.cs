using UnityEngine;

/// <summary>
/// Draws GUI text over a drop shadow.
/// </summary>
public class ShadowAndOutline {

	/// <summary>
	/// Draws content in shadowColor, moved by direction, then in textColor at rect. The style's own
	/// colour is put back afterwards.
	/// </summary>
	public static void DrawShadow (Rect rect, GUIContent content, GUIStyle style, Color textColor, Color shadowColor, Vector2 direction) {
		Color styleColor = style.normal.textColor;
		Rect shadowRect = new Rect (rect.x + direction.x, rect.y + direction.y, rect.width, rect.height);
		style.normal.textColor = shadowColor;
		GUI.Label (shadowRect, content, style);
		style.normal.textColor = textColor;
		GUI.Label (rect, content, style);
		style.normal.textColor = styleColor;
	}
}
