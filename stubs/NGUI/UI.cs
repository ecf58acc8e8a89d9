// Stand-in for NGUI's widgets and input classes that the project calls: UIWidget, UI2DSprite,
// UIWidgetContainer, UIButtonColor, UIKeyNavigation, UIButtonKeys, UIKeyBinding,
// LanguageSelection and BetterList. Nothing is drawn and no input is read; each keeps the state
// its members set. UIButtonColor's a and aa are this project's own additions: a keeps its value,
// and aa has no known effect.
using System.Collections;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UI2DSprite : UIWidget
{
	public Sprite nextSprite;
}

public abstract class UIWidgetContainer : MonoBehaviour
{
}

/// <summary>Colours the tween target's widget for the button's state, at once or over duration.</summary>
public class UIButtonColor : UIWidgetContainer
{
	public enum State { Normal, Hover, Pressed, Disabled }

	public GameObject tweenTarget;
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);
	public float duration = 0.2f;
	public int a;

	Color mStartingColor;
	Color mDefaultColor;
	bool mInitDone;
	UIWidget mWidget;
	State mState = State.Normal;
	Coroutine mTween;

	public State state { get { return mState; } set { SetState(value, false); } }

	public Color defaultColor
	{
		get { if (!mInitDone) OnInit(); return mDefaultColor; }
		set
		{
			if (!mInitDone) OnInit();
			mDefaultColor = value;
			if (mState != State.Disabled) UpdateColor(false);
		}
	}

	public bool isEnabled { get { return enabled; } set { enabled = value; } }

	public void aa () { }

	public void ResetDefaultColor () { defaultColor = mStartingColor; }

	void OnInit ()
	{
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		mWidget = tweenTarget.GetComponent<UIWidget>();
		if (mWidget != null) mDefaultColor = mStartingColor = mWidget.color;
	}

	public void SetState (State state, bool instant)
	{
		if (!mInitDone) OnInit();
		if (mState == state) return;
		mState = state;
		UpdateColor(instant);
	}

	public void UpdateColor (bool instant)
	{
		if (!mInitDone) OnInit();
		if (mWidget == null) return;
		Color to = mState == State.Hover ? hover : mState == State.Pressed ? pressed : mState == State.Disabled ? disabledColor : mDefaultColor;
		if (mTween != null) StopCoroutine(mTween);
		mTween = null;
		if (instant || duration <= 0f) mWidget.color = to;
		else mTween = StartCoroutine(Tween(mWidget.color, to));
	}

	IEnumerator Tween (Color from, Color to)
	{
		float t = 0f;
		while (t < duration)
		{
			yield return null;
			t += Time.deltaTime;
			mWidget.color = t < duration ? Color.Lerp(from, to, t / duration) : to;
		}
		mTween = null;
	}
}

/// <summary>Keyboard and controller navigation; list holds the enabled ones.</summary>
public class UIKeyNavigation : MonoBehaviour
{
	static public BetterList<UIKeyNavigation> list = new BetterList<UIKeyNavigation>();

	public enum Constraint { None, Vertical, Horizontal, Explicit }

	public Constraint constraint = Constraint.None;
	public GameObject onUp;
	public GameObject onDown;
	public GameObject onLeft;
	public GameObject onRight;
	public GameObject onClick;
	public bool startsSelected = false;

	void OnEnable () { list.Add(this); }

	void OnDisable () { list.Remove(this); }
}

/// <summary>The older navigation links; Upgrade moves each onto the UIKeyNavigation field left empty.</summary>
public class UIButtonKeys : UIKeyNavigation
{
	public UIButtonKeys selectOnClick;
	public UIButtonKeys selectOnUp;
	public UIButtonKeys selectOnDown;
	public UIButtonKeys selectOnLeft;
	public UIButtonKeys selectOnRight;

	public void Upgrade ()
	{
		if (onClick == null && selectOnClick != null) { onClick = selectOnClick.gameObject; selectOnClick = null; }
		if (onLeft == null && selectOnLeft != null) { onLeft = selectOnLeft.gameObject; selectOnLeft = null; }
		if (onRight == null && selectOnRight != null) { onRight = selectOnRight.gameObject; selectOnRight = null; }
		if (onUp == null && selectOnUp != null) { onUp = selectOnUp.gameObject; selectOnUp = null; }
		if (onDown == null && selectOnDown != null) { onDown = selectOnDown.gameObject; selectOnDown = null; }
	}
}

public class UIKeyBinding : MonoBehaviour
{
	public enum Action { PressAndClick, Select, All }

	public enum Modifier { Any, Shift, Control, Alt, None }

	public KeyCode keyCode = KeyCode.None;
	public Modifier modifier = Modifier.Any;
	public Action action = Action.PressAndClick;
}

/// <summary>Fills a popup list with the known languages; here no popup is drawn and no languages are loaded.</summary>
public class LanguageSelection : MonoBehaviour
{
	public void Refresh () { }
}

/// <summary>NGUI's growing array: buffer holds size items.</summary>
public class BetterList<T>
{
	public T[] buffer = new T[0];
	public int size = 0;

	public void Add (T item)
	{
		if (size == buffer.Length) System.Array.Resize(ref buffer, size == 0 ? 8 : size * 2);
		buffer[size++] = item;
	}

	public bool Remove (T item)
	{
		int i = System.Array.IndexOf(buffer, item, 0, size);
		if (i < 0) return false;
		--size;
		System.Array.Copy(buffer, i + 1, buffer, i, size - i);
		buffer[size] = default(T);
		return true;
	}
}
