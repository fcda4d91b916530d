// Stand-in for UnityEngine.UI's selectables (package com.unity.ugui): Selectable, Button, Toggle,
// Slider, InputField, Dropdown, and ScrollRect. They hold their state and run their UnityEvents: a
// click from the host (ExecuteEvents.pointerClickHandler) runs Button.onClick and flips a Toggle;
// setting Toggle.isOn or Slider.value to a new value runs onValueChanged; the host's typing runs an
// InputField's onValueChanged a character at a time, then onEndEdit. Nothing scrolls.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		[SerializeField] private bool m_Interactable = true;

		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

		public virtual bool IsInteractable()
		{
			return m_Interactable;
		}
	}

	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		[SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (!IsActive() || !IsInteractable())
				return;
			m_OnClick.Invoke();
		}
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool> { }

		[SerializeField] private bool m_IsOn;

		public ToggleEvent onValueChanged = new ToggleEvent();

		public bool isOn
		{
			get { return m_IsOn; }
			set
			{
				if (m_IsOn == value)
					return;
				m_IsOn = value;
				onValueChanged.Invoke(m_IsOn);
			}
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (!IsActive() || !IsInteractable())
				return;
			isOn = !isOn;
		}
	}

	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float> { }

		public SliderEvent onValueChanged = new SliderEvent();

		[SerializeField] private float m_MinValue;
		[SerializeField] private float m_MaxValue = 1f;
		[SerializeField] private float m_Value;

		// Kept within its range; a new value runs onValueChanged.
		public float value
		{
			get { return m_Value; }
			set
			{
				float v = Mathf.Clamp(value, m_MinValue, m_MaxValue);
				if (v == m_Value)
					return;
				m_Value = v;
				onValueChanged.Invoke(v);
			}
		}
	}

	public class InputField : Selectable
	{
		public enum InputType
		{
			Standard = 0,
			Password = 2
		}

		[Serializable]
		public class OnChangeEvent : UnityEvent<string> { }

		[Serializable]
		public class SubmitEvent : UnityEvent<string> { }

		[SerializeField] protected string m_Text = string.Empty;
		[SerializeField] private InputType m_InputType;
		public OnChangeEvent onValueChanged = new OnChangeEvent();
		public SubmitEvent onEndEdit = new SubmitEvent();
		private bool m_Focused;

		// A new text runs onValueChanged.
		public virtual string text
		{
			get { return m_Text; }
			set
			{
				value = value ?? string.Empty;
				if (value == m_Text)
					return;
				m_Text = value;
				onValueChanged.Invoke(value);
			}
		}
		public InputType inputType { get { return m_InputType; } set { m_InputType = value; } }

		public bool isFocused
		{
			get { return m_Focused; }
		}

		// The keyboard focus: it stays until the field is disabled.
		public void ActivateInputField()
		{
			m_Focused = true;
		}

		protected override void OnDisable()
		{
			m_Focused = false;
			base.OnDisable();
		}

		// Shows the text in the label: nothing is drawn.
		protected void UpdateLabel()
		{
		}
	}

	public class Dropdown : Selectable
	{
	}

	public class ScrollRect : UIBehaviour
	{
		[SerializeField] private float m_HorizontalNormalizedPosition;

		public float horizontalNormalizedPosition
		{
			get { return m_HorizontalNormalizedPosition; }
			set { m_HorizontalNormalizedPosition = value; }
		}
	}
}
