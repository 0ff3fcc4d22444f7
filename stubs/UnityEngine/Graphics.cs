// Stands in for Unity's drawing components (GUIText, GUITexture, Texture, Animation, Camera). Nothing
// is drawn: each keeps the state that Unity would draw from, and the start prints it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	/// <summary>A text drawn at the object's position in viewport units.</summary>
	public sealed class GUIText : Behaviour
	{
		public string text = string.Empty;

		internal override void CopyTo(Component copy) { ((GUIText)copy).text = text; }
	}

	/// <summary>An image drawn at the object's position in viewport units, offset and sized by pixelInset.</summary>
	public sealed class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>Viewport position times the screen size, plus the pixel inset.</summary>
		public Rect GetScreenRect()
		{
			Vector3 pos = transform.position;
			return new Rect(pos.x * Screen.width + pixelInset.x, pos.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		internal override void CopyTo(Component copy)
		{
			GUITexture t = (GUITexture)copy;
			t.texture = texture;
			t.pixelInset = pixelInset;
			t.color = color;
		}
	}

	/// <summary>Plays clips by name; the clip that plays is kept until Stop or the next Play.</summary>
	public sealed class Animation : Behaviour
	{
		string m_playing;

		public bool Play(string animation)
		{
			m_playing = animation;
			return true;
		}

		public void Stop() { m_playing = null; }

		public bool IsPlaying(string name) { return m_playing == name; }
	}

	/// <summary>A perspective camera looking along its forward axis.</summary>
	public sealed class Camera : Behaviour
	{
		static readonly List<Camera> all = new List<Camera>();
		public float fieldOfView = 60;
		public float near = 0.3f;

		public Camera() { all.Add(this); }

		/// <summary>The first enabled camera in the scene on an active object tagged "MainCamera".</summary>
		public static Camera mainCamera
		{
			get
			{
				all.RemoveAll(c => c.destroyed);
				return all.Find(c => c.enabled && !c.gameObject.asset && c.gameObject.tag == "MainCamera" && c.gameObject.activeInHierarchy);
			}
		}

		/// <summary>x and y in pixels, z the distance in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfHeight = (float)Math.Tan(fieldOfView * Math.PI / 360.0) * position.z;
			float halfWidth = halfHeight * Screen.width / Screen.height;
			Vector3 local = new Vector3((position.x / Screen.width * 2 - 1) * halfWidth, (position.y / Screen.height * 2 - 1) * halfHeight, position.z);
			return transform.position + transform.rotation * local;
		}

		internal override void CopyTo(Component copy)
		{
			((Camera)copy).fieldOfView = fieldOfView;
			((Camera)copy).near = near;
		}
	}
}
