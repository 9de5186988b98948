// Stand-in for the Unity engine: the uGUI pieces the scripts use (text, image, button).
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour { public string text = ""; }
	public class Image : MonoBehaviour { public Sprite sprite; }

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<System.Action> listeners = new List<System.Action>();
			public void AddListener(System.Action call) { listeners.Add(call); }
			public void RemoveAllListeners() { listeners.Clear(); }
			public void Invoke() { foreach (System.Action call in listeners.ToArray()) call(); }
		}
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		/// <summary>
		/// Returns this object's Image; Unity's Selectable.image gives the target graphic cast to
		/// Image.
		/// </summary>
		public Image image { get { return GetComponent<Image>(); } }
	}
}
