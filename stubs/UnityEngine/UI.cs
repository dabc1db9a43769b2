// Stand-in for Unity's UI (not rebuilt): texts, images, scroll bars, buttons and mesh effects. A Text
// builds one quad a character and passes it through the mesh effects on its object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		string text_ = "";
		public List<UIVertex> vertices = new List<UIVertex>();
		public string text
		{
			get { return text_; }
			set
			{
				if (text_ == value)
					return;
				text_ = value ?? "";
				VertexHelper helper = new VertexHelper();
				for (int i = 0; i < text_.Length; i++)
					foreach (Vector3 corner in new[] { new Vector3(0, 0), new Vector3(0, 10), new Vector3(8, 10), new Vector3(8, 0) })
						helper.verts.Add(new UIVertex { position = corner + new Vector3(i * 8, 0), color = color });
				if (gameObject)
					foreach (Component c in gameObject.components)
						if (c is BaseMeshEffect && !c.destroyed)
							((BaseMeshEffect)c).ModifyMesh(helper);
				vertices = helper.verts;
			}
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Scrollbar : MonoBehaviour
	{
		public float value;
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<Action> calls = new List<Action>();
			public void AddListener(Action call) { calls.Add(call); }
			/// <summary>Runs the listeners; one that throws is logged, as the engine logs it.</summary>
			public void Invoke()
			{
				foreach (Action a in calls)
					try { a(); } catch (Exception e) { World.Report(e, "Button"); }
			}
		}
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		/// <summary>A hold button's release (its pointer-up event).</summary>
		public ButtonClickedEvent onRelease = new ButtonClickedEvent();
	}

	public class VertexHelper
	{
		internal List<UIVertex> verts = new List<UIVertex>();
		public int currentVertCount { get { return verts.Count; } }
		public void GetUIVertexStream(List<UIVertex> stream) { stream.AddRange(verts); }
		public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = verts[i]; }
		public void SetUIVertex(UIVertex vertex, int i) { verts[i] = vertex; }
	}

	public abstract class BaseMeshEffect : MonoBehaviour
	{
		public bool IsActive() { return isActiveAndEnabled; }
		public abstract void ModifyMesh(VertexHelper vh);
	}
}
