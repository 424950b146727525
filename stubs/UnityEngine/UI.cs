// Stand-in for UnityEngine.UI (Text, Image, Button) and RectTransform. The host's `tap` on an
// object with a Button invokes its onClick.
using System;

namespace UnityEngine
{
	public sealed class RectTransform : Component
	{
		public Vector2 sizeDelta;
	}
}

namespace UnityEngine.UI
{
	public sealed class Text : Behaviour
	{
		public string text = "";
	}

	public sealed class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public sealed class Button : Behaviour
	{
		public sealed class ButtonClickedEvent
		{
			Action listeners;
			public void AddListener(Action call) { listeners += call; }
			public void Invoke() { listeners?.Invoke(); }
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}
