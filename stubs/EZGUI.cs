// Stand-in for the EZ GUI controls, not the library itself: buttons, radio buttons, sliders, scroll
// lists, panels, sprite texts and packed sprites with the members that the scripts call. The host
// drives them with Tap, Slide and Snap, as a touch would.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public interface IUIObject
{
}

public interface IUIListObject : IUIObject
{
}

public struct POINTER_INFO
{
	public enum INPUT_EVENT
	{
		PRESS,
		RELEASE
	}

	public INPUT_EVENT evt;
	public IUIObject targetObj;
}

public delegate void EZInputDelegate(ref POINTER_INFO ptr);

public delegate void EZValueChangedDelegate(IUIObject obj);

public static class EZAnimation
{
	public enum EASING_TYPE
	{
		ExponentialOut
	}
}

/// <summary>
/// A touchable control: its input delegates get each press and release.
/// </summary>
public abstract class UIControl : MonoBehaviour, IUIObject
{
	private EZInputDelegate inputDelegates;

	public void AddInputDelegate(EZInputDelegate del)
	{
		inputDelegates += del;
	}

	protected void Input(POINTER_INFO.INPUT_EVENT evt)
	{
		POINTER_INFO ptr = new POINTER_INFO { evt = evt, targetObj = this };
		if (inputDelegates != null)
		{
			inputDelegates(ref ptr);
		}
	}
}

/// <summary>
/// A button names a script and one of its methods, which it calls when tapped.
/// </summary>
public class UIButton : UIControl
{
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke;

	public virtual void Tap()
	{
		Input(POINTER_INFO.INPUT_EVENT.PRESS);
		Input(POINTER_INFO.INPUT_EVENT.RELEASE);
		if (scriptWithMethodToInvoke != null)
		{
			EngineHost.Send(scriptWithMethodToInvoke, methodToInvoke);
		}
	}
}

/// <summary>
/// Turning one on turns off the others under the same parent.
/// </summary>
public class UIRadioBtn : UIButton
{
	private bool radioValue;

	public bool Value
	{
		get { return radioValue; }
		set
		{
			if (value)
			{
				foreach (Transform sibling in transform.parent)
				{
					UIRadioBtn other = sibling.GetComponent<UIRadioBtn>();
					if (other != null)
					{
						other.radioValue = false;
					}
				}
			}
			radioValue = value;
		}
	}

	public override void Tap()
	{
		Value = true;
		base.Tap();
	}
}

/// <summary>
/// Takes defaultValue when it starts; a new value goes to its value-changed delegates.
/// </summary>
public class UISlider : UIControl
{
	public float defaultValue;
	private float sliderValue;
	private EZValueChangedDelegate changedDelegates;

	public float Value
	{
		get { return sliderValue; }
		set
		{
			sliderValue = value;
			if (changedDelegates != null)
			{
				changedDelegates(this);
			}
		}
	}

	public void AddValueChangedDelegate(EZValueChangedDelegate del)
	{
		changedDelegates += del;
	}

	void Start()
	{
		sliderValue = defaultValue;
	}

	public void Slide(float value)
	{
		Value = value;
		Input(POINTER_INFO.INPUT_EVENT.RELEASE);
	}
}

public class UIListItem : MonoBehaviour, IUIListObject
{
}

/// <summary>
/// A list settles on one item at a time and hands it to its item-snapped delegates.
/// </summary>
public class UIScrollList : MonoBehaviour
{
	public List<IUIListObject> items = new List<IUIListObject>();
	private EZValueChangedDelegate snappedDelegates;

	public int Count
	{
		get { return items.Count; }
	}

	public IUIListObject GetItem(int index)
	{
		return items[index];
	}

	public void AddItemSnappedDelegate(EZValueChangedDelegate del)
	{
		snappedDelegates += del;
	}

	public void ScrollToItem(int index, float scrollTime)
	{
		StartCoroutine(Scroll(index, scrollTime));
	}

	public void ScrollToItem(int index, float scrollTime, EZAnimation.EASING_TYPE easing)
	{
		ScrollToItem(index, scrollTime);
	}

	private IEnumerator Scroll(int index, float scrollTime)
	{
		yield return new WaitForSeconds(scrollTime);
		Snap(index);
	}

	/// <summary>
	/// The list settles on that item, as after a swipe.
	/// </summary>
	public void Snap(int index)
	{
		if (snappedDelegates != null)
		{
			snappedDelegates(items[index]);
		}
	}
}

/// <summary>
/// Its child objects are the panels: they start hidden, and one at a time is brought in.
/// </summary>
public class UIPanelManager : MonoBehaviour
{
	public enum MENU_DIRECTION
	{
		DOWN
	}

	private GameObject currentPanel;

	public GameObject CurrentPanel
	{
		get { return currentPanel; }
	}

	void Awake()
	{
		foreach (Transform panel in transform)
		{
			panel.gameObject.active = false;
		}
	}

	public void BringIn(string panelName)
	{
		Dismiss();
		foreach (Transform panel in transform)
		{
			if (panel.name == panelName)
			{
				currentPanel = panel.gameObject;
				currentPanel.active = true;
			}
		}
	}

	public void Dismiss()
	{
		if (currentPanel != null)
		{
			currentPanel.active = false;
			currentPanel = null;
		}
	}

	public void Dismiss(MENU_DIRECTION direction)
	{
		Dismiss();
	}
}

public class SpriteText : MonoBehaviour
{
	public string Text = "";
	public float characterSize = 1f;

	public void SetCharacterSize(float size)
	{
		characterSize = size;
	}
}

public class SpriteAnimation
{
	public string name;
	public float length;

	public float GetLength()
	{
		return length;
	}
}

public class PackedSprite : MonoBehaviour
{
	public List<SpriteAnimation> animations = new List<SpriteAnimation>();

	public SpriteAnimation GetAnim(string animName)
	{
		return animations.Find(anim => anim.name == animName);
	}

	public void PlayAnim(string animName)
	{
		EngineHost.Print("animation: " + gameObject.name + " plays " + animName);
	}
}
