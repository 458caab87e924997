// Stand-in for Unity's UI and event system (not Unity itself): texts, images, sliders, buttons and
// toggles, whose onValueChanged fires when isOn changes, also when code sets it, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public float fillAmount = 1;
	}

	public class Selectable : Behaviour
	{
		public Graphic targetGraphic;
	}

	public class Slider : Selectable
	{
		public float value;
	}

	public class Button : Selectable { }

	public class ToggleGroup : Behaviour
	{
		internal readonly List<Toggle> toggles = new List<Toggle>();
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent
		{
			readonly List<Action<bool>> listeners = new List<Action<bool>>();
			public void AddListener(Action<bool> call) { listeners.Add(call); }
			public void Invoke(bool value) { foreach (Action<bool> call in listeners.ToArray()) call(value); }
		}

		bool on;
		ToggleGroup toggleGroup;
		public ToggleEvent onValueChanged = new ToggleEvent();

		public ToggleGroup group
		{
			get { return toggleGroup; }
			set { toggleGroup?.toggles.Remove(this); toggleGroup = value; value?.toggles.Add(this); }
		}

		/// <summary>In a group, turning one on turns the others off first; the one on stays on when clicked.</summary>
		public bool isOn
		{
			get { return on; }
			set
			{
				if (on == value || (!value && toggleGroup != null && Host.clickedToggle == this)) return;
				on = value;
				if (value && toggleGroup != null)
					foreach (Toggle other in toggleGroup.toggles.ToArray()) if (other != this) other.isOn = false;
				onValueChanged.Invoke(value);
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem
	{
		public static EventSystem current { get; } = new EventSystem();
		public bool IsPointerOverGameObject(int pointerId) { return false; }
	}
}
