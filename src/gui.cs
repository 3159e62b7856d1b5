using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// GUI helpers in the 960x640 layout (Constants.customWidth/customHeight); setGUIScale scales it
/// to the screen through GUI.matrix. Images are drawn by IMAGE_TYPE through Images.getTexture.
/// </summary>
public static class gui
{
	/// <summary>
	/// Set by GUIManager once Escape has been handled outside a match, and cleared by setGUIScale
	/// at the next GUI pass: it only keeps a second GUIManager from handling the same press.
	/// </summary>
	public static bool backkeypressflag = false;
	private static GUIStyle labelStyle = new GUIStyle ();
	// Layout offset of the open groups, so a button inside a group knows where it is pressed.
	private static List<Vector2> groupOffsets = new List<Vector2> ();

	public static void SetQualityLevel ()
	{
		QualitySettings.SetQualityLevel (0);
	}

	public static void setGUIScale ()
	{
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / Constants.customWidth, Screen.height / Constants.customHeight, 1f));
		groupOffsets.Clear ();
		backkeypressflag = false;
	}

	/// <summary>
	/// A layout rectangle in screen pixels.
	/// </summary>
	public static Rect ScaleRect (Rect rect)
	{
		float scaleX = Screen.width / Constants.customWidth;
		float scaleY = Screen.height / Constants.customHeight;
		return new Rect (rect.x * scaleX, rect.y * scaleY, rect.width * scaleX, rect.height * scaleY);
	}

	public static void DrawTexture (float x, float y, float width, float height, IMAGE_TYPE image)
	{
		GUI.DrawTexture (new Rect (x, y, width, height), Images.getTexture (image));
	}

	public static void Label (float x, float y, float width, float height, string text, int fontSize, Color color)
	{
		Label (x, y, width, height, text, fontSize, color, TextAnchor.UpperLeft);
	}

	public static void Label (float x, float y, float width, float height, string text, int fontSize, Color color, TextAnchor anchor)
	{
		labelStyle.fontSize = fontSize;
		labelStyle.normal.textColor = color;
		labelStyle.alignment = anchor;
		GUI.Label (new Rect (x, y, width, height), text, labelStyle);
	}

	public static bool Button (float x, float y, float width, float height, IMAGE_TYPE normal, IMAGE_TYPE active)
	{
		return Button (x, y, width, height, normal, active, null, "");
	}

	/// <summary>
	/// The active image is shown while the mouse is held inside the button; a click plays the click
	/// sound on clickSoundOn (on MySound's own object when null).
	/// </summary>
	public static bool Button (float x, float y, float width, float height, IMAGE_TYPE normal, IMAGE_TYPE active, Transform clickSoundOn, string text)
	{
		Rect rect = new Rect (x, y, width, height);
		DrawTexture (x, y, width, height, isPressed (rect) ? active : normal);
		if (GUI.Button (rect, text, GUIStyle.none)) {
			MySound.playSound (SOUND_CLIP.BUTTON_CLICK, clickSoundOn != null ? clickSoundOn : MySound.SharedInstance.transform, 1f, false);
			return true;
		}
		return false;
	}

	public static bool Button (float x, float y, float width, float height, string text)
	{
		return GUI.Button (new Rect (x, y, width, height), text);
	}

	public static bool Button (float x, float y, float width, float height, string text, GUIStyle style)
	{
		return GUI.Button (new Rect (x, y, width, height), text, style);
	}

	/// <summary>
	/// Shows on or off by state; a click returns the other state.
	/// </summary>
	public static bool ToggleButton (float x, float y, float width, float height, IMAGE_TYPE off, IMAGE_TYPE on, bool state)
	{
		DrawTexture (x, y, width, height, state ? on : off);
		if (GUI.Button (new Rect (x, y, width, height), "", GUIStyle.none)) {
			return !state;
		}
		return state;
	}

	public static void BeginGroup (float x, float y, float width, float height)
	{
		BeginGroup (x, y, width, height, "");
	}

	public static void BeginGroup (float x, float y, float width, float height, string text)
	{
		Vector2 offset = groupOffsets.Count > 0 ? groupOffsets [groupOffsets.Count - 1] : Vector2.zero;
		groupOffsets.Add (new Vector2 (offset.x + x, offset.y + y));
		GUI.BeginGroup (new Rect (x, y, width, height), text);
	}

	public static void EndGroup ()
	{
		groupOffsets.RemoveAt (groupOffsets.Count - 1);
		GUI.EndGroup ();
	}

	private static bool isPressed (Rect rect)
	{
		if (!GUI.enabled || !Input.GetMouseButton (0)) {
			return false;
		}
		Vector2 offset = groupOffsets.Count > 0 ? groupOffsets [groupOffsets.Count - 1] : Vector2.zero;
		Vector2 point = new Vector2 (Input.mousePosition.x * Constants.customWidth / Screen.width - offset.x,
			(Screen.height - Input.mousePosition.y) * Constants.customHeight / Screen.height - offset.y);
		return rect.Contains (point);
	}
}
