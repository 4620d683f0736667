// Stands in for Unity's immediate GUI and input: GUI, GUIUtility, GUIStyle, Event, Input; draws are recorded for Host.Describe.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum EventType { MouseDown, MouseUp, MouseDrag, ScrollWheel, Repaint }

	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
		public Vector2 mousePosition;
	}

	public struct Touch
	{
		public Vector2 position, deltaPosition;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		/// <summary>
		/// There are never any touches, and GetTouch gives an empty Touch for any index, where
		/// Unity throws outside touchCount.
		/// </summary>
		public static int touchCount { get { return 0; } }
		public static Touch GetTouch(int index) { return new Touch(); }
		public static float GetAxis(string name) { return name == "Mouse ScrollWheel" ? Host.mScroll : 0f; }
	}

	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyleState
	{
		public Color textColor = Color.white;
	}

	public class GUIStyle
	{
		public Font font;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
		public Vector2 CalcSize(GUIContent content)
		{
			// Widths are fixed per character by font name rather than taken from glyph metrics, so
			// "Hi" in Fonts/Big measures 24 by 24.
			int w = font == null ? 8 : font.name == "Fonts/Small" ? 7 : font.name == "Fonts/Big" ? 12 : 9;
			return new Vector2(content.text.Length * w, w * 2);
		}
	}

	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;
		public static GUISkin skin = new GUISkin();
		internal static List<Vector2> mGroups = new List<Vector2>();
		internal static Vector2 mOffset;

		/// <summary>
		/// This only offsets later draws, and unlike Unity nothing is clipped to rect.
		/// </summary>
		public static void BeginGroup(Rect rect)
		{
			mGroups.Add(mOffset);
			mOffset += new Vector2(rect.x, rect.y);
		}

		public static void EndGroup()
		{
			mOffset = mGroups[mGroups.Count - 1];
			mGroups.RemoveAt(mGroups.Count - 1);
		}

		public static void Label(Rect rect, string text)
		{
			if (color.a * skin.label.normal.textColor.a > 0f) Host.Record(rect, text, null, rect);
		}

		public static void DrawTextureWithTexCoords(Rect rect, Texture texture, Rect texCoords)
		{
			if (color.a > 0f) Host.Record(rect, null, texture, texCoords);
		}
	}

	public static class GUIUtility
	{
		public static void ScaleAroundPivot(Vector2 scale, Vector2 pivot)
		{
			Vector2 p = pivot + GUI.mOffset;
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.identity, new Vector3(scale.x, scale.y, 1f)) * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
		}

		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			Vector2 p = pivot + GUI.mOffset;
			GUI.matrix = Matrix4x4.TRS(p, Quaternion.Euler(0f, 0f, angle), Vector3.one) * Matrix4x4.TRS(-p, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
