// NGUI 3.x stand-in: the event camera and the interactive widgets (listeners, buttons, toggles,
// inputs, sliders, popup lists, scroll views, grids, tables, drag and drop), written from the
// client's calls. UICamera turns the engine stand-in's mouse state into NGUI's messages
// (OnPress, OnClick, OnDragStart, OnDrag, OnDragEnd, OnDrop) on the collider under the pointer;
// UICamera.Notify sends any of them directly.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Sends UI events to the objects under the pointer.</summary>
[RequireComponent(typeof(Camera))]
public class UICamera : MonoBehaviour
{
	public enum EventType { World_3D, UI_3D, World_2D, UI_2D }
	public delegate bool GetKeyStateFunc(KeyCode key);
	public delegate float GetAxisFunc(string name);
	public delegate bool GetAnyKeyFunc();
	public delegate void OnScreenResize();
	public delegate void OnCustomInput();
	public delegate void OnSchemeChange();
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void FloatDelegate(GameObject go, float delta);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void ObjectDelegate(GameObject go, GameObject obj);
	public delegate void KeyCodeDelegate(GameObject go, KeyCode key);
	public delegate void MoveDelegate(Vector2 delta);
	public delegate int GetTouchCountCallback();
	public delegate Touch GetTouchCallback(int index);

	/// <summary>One pointer: where it is and what it pressed and dragged.</summary>
	public class Touch
	{
		public Vector2 pos, lastPos, delta, totalDelta;
		public GameObject pressed, current, dragged, last;
		public float pressTime, clickTime;
		public bool dragStarted;
	}

	public static List<UICamera> list = new List<UICamera>();
	public static Touch currentTouch;
	public static int currentTouchID = -100;
	public static Camera currentCamera;
	public static UICamera current;
	public static RaycastHit lastHit;
	public static Vector3 lastWorldPosition = Vector3.zero;
	public static Vector2 lastEventPosition = Vector2.zero;
	public static GameObject hoveredObject;
	public static GameObject selectedObject;
	public static GameObject genericEventHandler;
	public static bool isDragging = false;
	public static float mouseDragThreshold = 4f;
	static bool mEventsEnabled = true;
	static readonly Touch mMouse = new Touch();

	public LayerMask eventReceiverMask = -1;
	public bool eventsGoToColliders = false;
	public bool useMouse = true;
	public float rangeDistance = -1f;
	bool mWasPressed;
	Camera mCam;

	public Camera cachedCamera { get { if (mCam == null) mCam = GetComponent<Camera>(); return mCam; } }

	/// <summary>The client's switch: while off, no event reaches any object (e.g. during a close animation).</summary>
	public static void EnableEvents(bool enable) { mEventsEnabled = enable; }

	/// <summary>Sends funcName (with obj, if any) to go, and to the generic handler.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (!mEventsEnabled || go == null || !go.activeInHierarchy) return;
		go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
		if (genericEventHandler != null && genericEventHandler != go)
			genericEventHandler.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>The collider under a screen point on any UI camera, nearest first.</summary>
	public static bool Raycast(Vector3 inPos)
	{
		// Cameras are tried in the order they were added. NGUI instead keeps this list sorted by
		// camera depth and tries the deepest camera first.
		foreach (UICamera cam in list)
		{
			if (cam == null || !cam.enabled || !cam.gameObject.activeInHierarchy) continue;
			Camera c = cam.cachedCamera;
			if (c == null) continue;
			Ray ray = c.ScreenPointToRay(inPos);
			int mask = c.cullingMask & (int)cam.eventReceiverMask;
			float dist = cam.rangeDistance > 0f ? cam.rangeDistance : c.farClipPlane - c.nearClipPlane;
			if (Physics.Raycast(ray, out RaycastHit hit, dist, mask))
			{
				lastHit = hit;
				lastWorldPosition = hit.point;
				hoveredObject = hit.collider.gameObject;
				currentCamera = c;
				return true;
			}
		}
		return false;
	}

	protected virtual void Awake() { if (!list.Contains(this)) list.Add(this); }
	protected virtual void OnEnable() { if (!list.Contains(this)) list.Add(this); current = this; }
	protected virtual void OnDisable() { list.Remove(this); }
	protected virtual void OnDestroy() { list.Remove(this); }

	/// <summary>Turns the mouse's button state into press, drag, click and drop messages.</summary>
	protected virtual void Update()
	{
		// Only the left mouse button is read here. No OnHover, OnSelect, OnDoubleClick, OnScroll
		// or OnKey message is sent, and touches are not handled, unlike NGUI's UICamera, which
		// sends all of these.
		if (!useMouse || list.Count == 0 || list[0] != this) return;
		current = this;
		currentCamera = cachedCamera;
		currentTouch = mMouse;
		currentTouchID = -1;
		Vector2 pos = Input.mousePosition;
		mMouse.delta = pos - mMouse.pos;
		mMouse.lastPos = mMouse.pos;
		mMouse.pos = pos;
		lastEventPosition = pos;
		bool pressed = Input.GetMouseButton(0);
		if (pressed && !mWasPressed)
		{
			hoveredObject = Raycast(pos) ? hoveredObject : null;
			mMouse.pressed = hoveredObject;
			mMouse.current = hoveredObject;
			mMouse.totalDelta = Vector2.zero;
			mMouse.dragStarted = false;
			mMouse.pressTime = Time.unscaledTime;
			// selectedObject is only assigned here and no OnSelect goes out, unlike NGUI, where
			// changing the selection notifies both the old and the new object.
			if (mMouse.pressed != null) { selectedObject = mMouse.pressed; Notify(mMouse.pressed, "OnPress", true); }
		}
		else if (pressed && mMouse.pressed != null && mMouse.delta != Vector2.zero)
		{
			mMouse.totalDelta += mMouse.delta;
			if (!mMouse.dragStarted && mMouse.totalDelta.magnitude > mouseDragThreshold)
			{
				mMouse.dragStarted = true;
				isDragging = true;
				mMouse.dragged = mMouse.pressed;
				Notify(mMouse.dragged, "OnDragStart", null);
			}
			if (mMouse.dragStarted) Notify(mMouse.dragged, "OnDrag", mMouse.delta);
		}
		else if (!pressed && mWasPressed && mMouse.pressed != null)
		{
			GameObject under = Raycast(pos) ? hoveredObject : null;
			Notify(mMouse.pressed, "OnPress", false);
			if (mMouse.dragStarted)
			{
				Notify(mMouse.dragged, "OnDragEnd", null);
				if (under != null) Notify(under, "OnDrop", mMouse.dragged);
			}
			else if (under == mMouse.pressed)
			{
				mMouse.clickTime = Time.unscaledTime;
				Notify(mMouse.pressed, "OnClick", null);
			}
			isDragging = false;
			mMouse.pressed = null;
			mMouse.dragged = null;
		}
		mWasPressed = pressed;
	}
}

/// <summary>Hands an object's UI events to delegates.</summary>
public class UIEventListener : MonoBehaviour
{
	public object parameter;
	public UICamera.VoidDelegate onSubmit, onClick, onDoubleClick, onDragStart, onDragEnd;
	public UICamera.BoolDelegate onHover, onPress, onSelect, onTooltip;
	public UICamera.FloatDelegate onScroll;
	public UICamera.VectorDelegate onDrag;
	public UICamera.ObjectDelegate onDrop, onDragOver, onDragOut;
	public UICamera.KeyCodeDelegate onKey;

	void OnSubmit() { if (onSubmit != null) onSubmit(gameObject); }
	void OnClick() { if (onClick != null) onClick(gameObject); }
	void OnDoubleClick() { if (onDoubleClick != null) onDoubleClick(gameObject); }
	void OnHover(bool isOver) { if (onHover != null) onHover(gameObject, isOver); }
	void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }
	void OnSelect(bool selected) { if (onSelect != null) onSelect(gameObject, selected); }
	void OnScroll(float delta) { if (onScroll != null) onScroll(gameObject, delta); }
	void OnDragStart() { if (onDragStart != null) onDragStart(gameObject); }
	void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
	void OnDragOver(GameObject go) { if (onDragOver != null) onDragOver(gameObject, go); }
	void OnDragOut(GameObject go) { if (onDragOut != null) onDragOut(gameObject, go); }
	void OnDragEnd() { if (onDragEnd != null) onDragEnd(gameObject); }
	void OnDrop(GameObject go) { if (onDrop != null) onDrop(gameObject, go); }
	void OnKey(KeyCode key) { if (onKey != null) onKey(gameObject, key); }
	void OnTooltip(bool show) { if (onTooltip != null) onTooltip(gameObject, show); }

	/// <summary>The listener of go, added when missing.</summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

/// <summary>Base of NGUI's interactive widgets.</summary>
public abstract class UIWidgetContainer : MonoBehaviour { }

/// <summary>A clickable button: its onClick list runs on click while it is enabled.</summary>
public class UIButton : UIWidgetContainer
{
	public enum State { Normal, Hover, Pressed, Disabled }
	public static UIButton current;
	public GameObject tweenTarget;
	public string normalSprite, hoverSprite, pressedSprite, disabledSprite;
	public List<EventDelegate> onClick = new List<EventDelegate>();
	[SerializeField] bool mEnabled = true;
	public State state { get; private set; }

	/// <summary>Whether it takes clicks; turns its collider on or off with it.</summary>
	public bool isEnabled
	{
		get { return enabled && mEnabled; }
		set
		{
			mEnabled = value;
			Collider col = GetComponent<Collider>();
			if (col != null) col.enabled = value;
			SetState(value ? State.Normal : State.Disabled, true);
		}
	}
	public void SetState(State st, bool immediate)
	{
		state = st;
		UISprite sp = (tweenTarget != null ? tweenTarget : gameObject).GetComponent<UISprite>();
		string name = st == State.Normal ? normalSprite : st == State.Hover ? hoverSprite : st == State.Pressed ? pressedSprite : disabledSprite;
		// Only the sprite name is swapped here. NGUI's button also tweens the tween target's
		// colour for each state.
		if (sp != null && !string.IsNullOrEmpty(name)) sp.spriteName = name;
	}
	protected virtual void OnPress(bool isPressed) { if (isEnabled) SetState(isPressed ? State.Pressed : State.Normal, false); }
	protected virtual void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try { EventDelegate.Execute(onClick); }
		finally { current = null; }
	}
}

/// <summary>A check box, or one option of a group of them.</summary>
public class UIToggle : UIWidgetContainer
{
	public delegate bool Validate(bool choice);
	public static List<UIToggle> list = new List<UIToggle>();
	public static UIToggle current;
	public int group = 0;
	public UIWidget activeSprite;
	public bool startsActive = false;
	public bool optionCanBeNone = false;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public Validate validator;
	bool mIsActive = true;
	bool mStarted;

	public bool value { get { return mStarted ? mIsActive : startsActive; } set { if (!mStarted) startsActive = value; else if (group == 0 || value || optionCanBeNone || !mIsActive) Set(value); } }

	protected virtual void OnEnable() { list.Add(this); }
	protected virtual void OnDisable() { list.Remove(this); }
	protected virtual void Start()
	{
		if (mStarted) return;
		mStarted = true;
		mIsActive = !startsActive;
		Set(startsActive);
	}
	protected virtual void OnClick() { if (enabled) value = !value; }

	/// <summary>Sets the state, turns the group's others off and runs onChange.</summary>
	public void Set(bool state)
	{
		if (validator != null && !validator(state)) return;
		if (!mStarted) { mStarted = true; mIsActive = !state; }
		if (mIsActive == state) return;
		if (group != 0 && state)
			foreach (UIToggle t in list.ToArray()) if (t != this && t.group == group) t.Set(false);
		mIsActive = state;
		if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
		UIToggle prev = current;
		current = this;
		EventDelegate.Execute(onChange);
		current = prev;
	}
}

/// <summary>A text input field.</summary>
public class UIInput : MonoBehaviour
{
	public enum InputType { Standard, AutoCorrect, Password }
	public enum Validation { None, Integer, Float, Alphanumeric, Username, Name, Filename }
	public delegate char OnValidate(string text, int charIndex, char addedChar);
	public static UIInput current;
	public static UIInput selection;

	public UILabel label;
	public InputType inputType = InputType.Standard;
	public Validation validation = Validation.None;
	public int characterLimit = 0;
	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public OnValidate onValidate;
	[SerializeField] protected string mValue = "";
	string mDefaultText = "";

	/// <summary>The text; a change (cut to the character limit) updates the label and runs onChange.</summary>
	public string value
	{
		get { return mValue; }
		set
		{
			value = value ?? "";
			if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
			if (mValue == value) return;
			mValue = value;
			UpdateLabel();
			UIInput prev = current;
			current = this;
			EventDelegate.Execute(onChange);
			current = prev;
		}
	}
	public bool isSelected
	{
		get { return selection == this; }
		set { if (!value) { if (selection == this) selection = null; } else selection = this; }
	}
	void UpdateLabel()
	{
		if (label == null) return;
		string shown = string.IsNullOrEmpty(mValue) ? mDefaultText : inputType == InputType.Password ? new string('*', mValue.Length) : mValue;
		label.text = shown;
	}
	/// <summary>Adds typed text, each character through onValidate when set.</summary>
	public void Insert(string text)
	{
		string result = mValue;
		foreach (char c in text)
		{
			// The validation field is ignored here, so Integer, Float, Name and the other modes
			// filter nothing. In NGUI, when onValidate is not set, Insert applies the built-in
			// validation chosen by that field.
			char ch = onValidate != null ? onValidate(result, result.Length, c) : c;
			if (ch != 0) result += ch;
		}
		value = result;
	}
	public void RemoveFocus() { isSelected = false; }
	/// <summary>The client's call: drops the focus of whichever input has it.</summary>
	public static void CloseCurrentInput() { if (selection != null) selection.RemoveFocus(); }
	protected virtual void OnSelect(bool isSelected) { this.isSelected = isSelected; }
	protected virtual void Start() { if (label != null && string.IsNullOrEmpty(mDefaultText)) mDefaultText = label.text; UpdateLabel(); }
}

/// <summary>A 0..1 bar; its foreground sprite fills to the value.</summary>
public class UIProgressBar : UIWidgetContainer
{
	public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
	public delegate void OnDragFinished();
	public static UIProgressBar current;
	public OnDragFinished onDragFinished;
	public UIWidget foregroundWidget;
	public UIWidget backgroundWidget;
	public FillDirection fillDirection = FillDirection.LeftToRight;
	public int numberOfSteps = 0;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get { return numberOfSteps > 1 ? Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1) : mValue; }
		set
		{
			float val = Mathf.Clamp01(value);
			if (mValue == val) return;
			mValue = val;
			ForceUpdate();
			if (current == null)
			{
				current = this;
				EventDelegate.Execute(onChange);
				current = null;
			}
		}
	}
	public float alpha
	{
		get { return foregroundWidget != null ? foregroundWidget.alpha : 1f; }
		set { if (foregroundWidget != null) foregroundWidget.alpha = value; if (backgroundWidget != null) backgroundWidget.alpha = value; }
	}
	public virtual void ForceUpdate()
	{
		// fillDirection is ignored, and a foreground that is not a UIBasicSprite never changes
		// here. NGUI also resizes a plain widget and honours the fill direction.
		if (foregroundWidget is UIBasicSprite sp) sp.fillAmount = value;
	}
}

/// <summary>A progress bar the player can drag.</summary>
public class UISlider : UIProgressBar
{
}

/// <summary>A drop-down list of strings.</summary>
public class UIPopupList : UIWidgetContainer
{
	public delegate void LegacyEvent(string val);
	public static UIPopupList current;
	public List<string> items = new List<string>();
	public List<object> itemData = new List<object>();
	public UILabel textLabel;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	public LegacyEvent onSelectionChange;
	[SerializeField] string mSelectedItem;
	public bool isOpen { get; private set; }

	public string value
	{
		get { return mSelectedItem; }
		set
		{
			if (mSelectedItem == value) return;
			mSelectedItem = value;
			if (textLabel != null) textLabel.text = value;
			UIPopupList prev = current;
			current = this;
			EventDelegate.Execute(onChange);
			if (onSelectionChange != null) onSelectionChange(value);
			current = prev;
		}
	}
	public object data { get { int i = items.IndexOf(mSelectedItem); return i >= 0 && i < itemData.Count ? itemData[i] : null; } }
	public void Clear() { items.Clear(); itemData.Clear(); }
	public void AddItem(string text) { items.Add(text); itemData.Add(null); }
	public void AddItem(string text, object data) { items.Add(text); itemData.Add(data); }
	/// <summary>
	/// Show only sets the flag here. No list of items appears, so the player cannot pick an entry;
	/// NGUI builds and shows a drop-down of labels that sets value on click.
	/// </summary>
	public void Show() { isOpen = true; }
	public void Close() { isOpen = false; }
	protected virtual void OnClick() { if (isOpen) Close(); else Show(); }
}

/// <summary>Moves its panel's content when dragged.</summary>
public class UIScrollView : MonoBehaviour
{
	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }
	public delegate void OnDragNotification();
	public static List<UIScrollView> list = new List<UIScrollView>();
	public Movement movement = Movement.Horizontal;
	public Vector2 customMovement = new Vector2(1f, 0f);
	public bool restrictWithinPanel = true;
	public float scrollWheelFactor = 0.25f;
	public OnDragNotification onDragStarted, onDragFinished, onMomentumMove, onStoppedMoving;
	public Vector3 currentMomentum = Vector3.zero;
	UIPanel mPanel;
	bool mPressed;

	public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }
	public bool isDragging { get { return mPressed; } }
	/// <summary>Bounds of the content, in the panel's space.</summary>
	public virtual Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }
	public bool canMoveHorizontally { get { return movement == Movement.Horizontal || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.x != 0f); } }
	public bool canMoveVertically { get { return movement == Movement.Vertical || movement == Movement.Unrestricted || (movement == Movement.Custom && customMovement.y != 0f); } }

	protected virtual void OnEnable() { list.Add(this); }
	protected virtual void OnDisable() { list.Remove(this); }

	/// <summary>Moves the content by a local offset, the clip region the other way.</summary>
	public virtual void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		if (panel != null) { Vector2 co = panel.clipOffset; co.x -= relative.x; co.y -= relative.y; panel.clipOffset = co; }
		UpdateScrollbars();
	}
	/// <summary>Drags by a pointer delta along the allowed directions.</summary>
	public void Drag(Vector2 delta)
	{
		Vector3 offset = Vector3.zero;
		if (movement == Movement.Horizontal) offset.x = delta.x;
		else if (movement == Movement.Vertical) offset.y = delta.y;
		else if (movement == Movement.Unrestricted) offset = delta;
		else offset = new Vector3(delta.x * customMovement.x, delta.y * customMovement.y);
		currentMomentum = offset;
		MoveRelative(offset);
		if (onMomentumMove != null) onMomentumMove();
	}
	public void Press(bool pressed)
	{
		if (mPressed == pressed) return;
		mPressed = pressed;
		if (pressed) { currentMomentum = Vector3.zero; if (onDragStarted != null) onDragStarted(); }
		else { if (restrictWithinPanel) RestrictWithinBounds(true); if (onDragFinished != null) onDragFinished(); if (onStoppedMoving != null) onStoppedMoving(); }
	}
	/// <summary>Puts the content back at its start: the top-left of the bounds at the clip's top-left.</summary>
	public void ResetPosition() { SetDragAmount(0f, 0f, false); }
	/// <summary>0..1 of the scrollable distance along each axis.</summary>
	public virtual void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		if (panel == null) return;
		Vector4 clip = panel.finalClipRegion;
		Bounds b = bounds;
		Vector2 size = panel.GetViewSize();
		float left = b.min.x + size.x * 0.5f, right = b.max.x - size.x * 0.5f;
		float top = b.max.y - size.y * 0.5f, bottom = b.min.y + size.y * 0.5f;
		Vector3 target = Vector3.zero;
		if (canMoveHorizontally) target.x = clip.x - (right > left ? Mathf.Lerp(left, right, x) : left);
		if (canMoveVertically) target.y = clip.y - (top > bottom ? Mathf.Lerp(top, bottom, y) : top);
		MoveRelative(new Vector3(canMoveHorizontally ? target.x : 0f, canMoveVertically ? target.y : 0f));
	}
	/// <summary>Pulls the content back when it has been dragged past its edges.</summary>
	public bool RestrictWithinBounds(bool instant)
	{
		if (panel == null || !panel.hasClipping) return false;
		Vector4 clip = panel.finalClipRegion;
		Vector2 size = panel.GetViewSize();
		Bounds b = bounds;
		Vector3 offset = Vector3.zero;
		float minX = clip.x - size.x * 0.5f, maxX = clip.x + size.x * 0.5f, minY = clip.y - size.y * 0.5f, maxY = clip.y + size.y * 0.5f;
		if (canMoveHorizontally)
		{
			if (b.size.x <= size.x || b.min.x > minX) offset.x = minX - b.min.x;
			else if (b.max.x < maxX) offset.x = maxX - b.max.x;
		}
		if (canMoveVertically)
		{
			if (b.size.y <= size.y || b.max.y < maxY) offset.y = maxY - b.max.y;
			else if (b.min.y > minY) offset.y = minY - b.min.y;
		}
		if (offset.sqrMagnitude < 0.01f) return false;
		// instant is ignored here and the content always jumps into place. NGUI springs it back
		// through SpringPanel when instant is false and the scroll view uses a spring drag effect.
		MoveRelative(offset);
		return true;
	}
	/// <summary>
	/// Does nothing in this stub. In NGUI it moves the attached horizontal and vertical scroll bars
	/// to match the content's position.
	/// </summary>
	public void UpdateScrollbars() { }
	public void Scroll(float delta) { Drag(new Vector2(0f, delta * scrollWheelFactor * 100f)); }
}

/// <summary>Drags the scroll view it belongs to.</summary>
public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
	protected virtual void Start() { if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject); }
	void OnPress(bool pressed) { if (scrollView != null && enabled) scrollView.Press(pressed); }
	void OnDrag(Vector2 delta) { if (scrollView != null && enabled) scrollView.Drag(delta); }
	void OnScroll(float delta) { if (scrollView != null && enabled) scrollView.Scroll(delta); }
}

/// <summary>A drop target that takes the dropped items as its children.</summary>
public class UIDragDropContainer : MonoBehaviour
{
	public Transform reparentTarget;
}

/// <summary>An item that the player drags and drops onto another object.</summary>
public class UIDragDropItem : MonoBehaviour
{
	public enum Restriction { None, Horizontal, Vertical, PressAndHold }
	public static List<UIDragDropItem> draggedItems = new List<UIDragDropItem>();
	public Restriction restriction = Restriction.None;
	public bool cloneOnDrag = false;
	public float pressAndHoldDelay = 1f;
	public bool interactable = true;
	protected Transform mTrans;
	protected Transform mParent;
	protected Collider mCollider;
	protected UIButton mButton;
	protected UIDragScrollView mDragScrollView;
	protected bool mDragging = false;
	protected bool mPressed = false;
	protected float mPressTime = 0f;

	protected virtual void Start()
	{
		mTrans = transform;
		mCollider = GetComponent<Collider>();
		mButton = GetComponent<UIButton>();
		mDragScrollView = GetComponent<UIDragScrollView>();
	}
	protected virtual void OnPress(bool isPressed)
	{
		if (!interactable) return;
		mPressed = isPressed;
		if (isPressed) mPressTime = Time.realtimeSinceStartup;
	}
	protected virtual void OnDragStart()
	{
		if (!interactable || !enabled) return;
		if (restriction == Restriction.PressAndHold && Time.realtimeSinceStartup - mPressTime < pressAndHoldDelay) return;
		StartDragging();
	}
	/// <summary>Starts a drag of this item, or of a copy when cloneOnDrag is set.</summary>
	public virtual void StartDragging()
	{
		if (!interactable || mDragging) return;
		if (mTrans == null) Start();
		if (cloneOnDrag)
		{
			GameObject clone = NGUITools.AddChild(mTrans.parent.gameObject, gameObject);
			clone.transform.localPosition = mTrans.localPosition;
			clone.transform.localRotation = mTrans.localRotation;
			clone.transform.localScale = mTrans.localScale;
			UIDragDropItem item = clone.GetComponent<UIDragDropItem>();
			item.Start();
			item.mPressed = true;
			item.mDragging = true;
			item.OnDragDropStart();
		}
		else
		{
			mDragging = true;
			OnDragDropStart();
		}
	}
	protected virtual void OnDrag(Vector2 delta)
	{
		if (!interactable || !mDragging || !enabled) return;
		if (restriction == Restriction.Horizontal) delta.y = 0f;
		else if (restriction == Restriction.Vertical) delta.x = 0f;
		OnDragDropMove(delta);
	}
	protected virtual void OnDragEnd()
	{
		if (!interactable || !enabled) return;
		StopDragging(UICamera.hoveredObject);
	}
	/// <summary>Ends the drag, releasing the item over go.</summary>
	public void StopDragging(GameObject go)
	{
		if (!mDragging) return;
		mDragging = false;
		OnDragDropRelease(go);
	}
	protected virtual void OnDragDropStart()
	{
		if (!draggedItems.Contains(this)) draggedItems.Add(this);
		if (mDragScrollView != null) mDragScrollView.enabled = false;
		if (mButton != null) mButton.isEnabled = false;
		else if (mCollider != null) mCollider.enabled = false;
		mParent = mTrans.parent;
	}
	protected virtual void OnDragDropMove(Vector2 delta) { mTrans.localPosition += (Vector3)delta; }
	/// <summary>Moves the item into the container under surface, else back to where it came from; a clone is destroyed.</summary>
	protected virtual void OnDragDropRelease(GameObject surface)
	{
		if (!cloneOnDrag)
		{
			if (mButton != null) mButton.isEnabled = true;
			else if (mCollider != null) mCollider.enabled = true;
			UIDragDropContainer container = surface != null ? NGUITools.FindInParents<UIDragDropContainer>(surface) : null;
			if (container != null)
			{
				mTrans.parent = container.reparentTarget != null ? container.reparentTarget : container.transform;
				Vector3 pos = mTrans.localPosition;
				pos.z = 0f;
				mTrans.localPosition = pos;
			}
			else mTrans.parent = mParent;
			mParent = mTrans.parent;
			if (mDragScrollView != null) mDragScrollView.enabled = true;
			UIGrid grid = NGUITools.FindInParents<UIGrid>(mParent);
			if (grid != null) grid.repositionNow = true;
			UITable table = NGUITools.FindInParents<UITable>(mParent);
			if (table != null) table.repositionNow = true;
		}
		else NGUITools.Destroy(gameObject);
		OnDragDropEnd();
	}
	protected virtual void OnDragDropEnd() { draggedItems.Remove(this); }
}

/// <summary>Lays its children out in fixed-size cells.</summary>
public class UIGrid : UIWidgetContainer
{
	public enum Arrangement { Horizontal, Vertical, CellSnap }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }
	public delegate void OnReposition();
	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = false;
	public bool keepWithinPanel = false;
	public OnReposition onReposition;
	public Comparison<Transform> onCustomSort;
	public bool repositionNow = false;

	/// <summary>The children to lay out, the inactive ones left out when asked.</summary>
	internal static List<Transform> Children(Transform parent, bool hideInactive, bool alphabetic)
	{
		var list = new List<Transform>();
		foreach (Transform t in parent) if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		if (alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		return list;
	}
	public List<Transform> GetChildList()
	{
		List<Transform> list = Children(transform, hideInactive, sorting == Sorting.Alphabetic);
		if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		else if (sorting == Sorting.Custom && onCustomSort != null) list.Sort(onCustomSort);
		return list;
	}
	public Transform GetChild(int index) { List<Transform> l = GetChildList(); return index < l.Count ? l[index] : null; }
	public void AddChild(Transform trans) { if (trans != null) { trans.parent = transform; Reposition(); } }

	/// <summary>Places the children cell by cell, maxPerLine to a line.</summary>
	public virtual void Reposition()
	{
		repositionNow = false;
		List<Transform> list = GetChildList();
		int x = 0, y = 0, maxX = 0, maxY = 0;
		foreach (Transform t in list)
		{
			float depth = t.localPosition.z;
			// CellSnap is laid out like Horizontal here, and keepWithinPanel has no effect. In
			// NGUI, CellSnap rounds each child to the nearest cell instead of packing the
			// children.
			t.localPosition = arrangement == Arrangement.Vertical ? new Vector3(cellWidth * y, -cellHeight * x, depth) : new Vector3(cellWidth * x, -cellHeight * y, depth);
			maxX = Mathf.Max(maxX, x);
			maxY = Mathf.Max(maxY, y);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
		if (pivot != UIWidget.Pivot.TopLeft)
		{
			Vector2 po = NGUIMath.GetPivotOffset(pivot);
			float fx = arrangement == Arrangement.Vertical ? maxY * cellWidth : maxX * cellWidth;
			float fy = arrangement == Arrangement.Vertical ? maxX * cellHeight : maxY * cellHeight;
			Vector3 shift = new Vector3(-Mathf.Lerp(0f, fx, po.x), Mathf.Lerp(fy, 0f, po.y));
			foreach (Transform t in list) t.localPosition += shift;
		}
		if (onReposition != null) onReposition();
	}
	protected virtual void Start() { Reposition(); }
	protected virtual void Update() { if (repositionNow) Reposition(); }
}

/// <summary>Lays its children out in rows and columns sized to their widgets.</summary>
public class UITable : UIWidgetContainer
{
	public enum Direction { Down, Up }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }
	public delegate void OnReposition();
	public int columns = 0;
	public Direction direction = Direction.Down;
	public Sorting sorting = Sorting.None;
	public bool hideInactive = true;
	public bool keepWithinPanel = false;
	public Vector2 padding = Vector2.zero;
	public OnReposition onReposition;
	public Comparison<Transform> onCustomSort;
	public bool repositionNow = false;

	public List<Transform> GetChildList()
	{
		List<Transform> list = UIGrid.Children(transform, hideInactive, sorting == Sorting.Alphabetic);
		if (sorting == Sorting.Custom && onCustomSort != null) list.Sort(onCustomSort);
		return list;
	}

	/// <summary>Stacks the children, columns to a row (all in one row when 0), each cell as big as the largest in its row and column.</summary>
	public virtual void Reposition()
	{
		repositionNow = false;
		List<Transform> children = GetChildList();
		int cols = columns > 0 ? columns : Mathf.Max(1, children.Count);
		int rows = children.Count == 0 ? 0 : (children.Count + cols - 1) / cols;
		var bounds = new Bounds[children.Count];
		var colWidth = new float[cols];
		var rowHeight = new float[rows];
		for (int i = 0; i < children.Count; ++i)
		{
			bounds[i] = NGUIMath.CalculateRelativeWidgetBounds(children[i], children[i]);
			colWidth[i % cols] = Mathf.Max(colWidth[i % cols], bounds[i].size.x);
			rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], bounds[i].size.y);
		}
		float y = 0f;
		for (int r = 0; r < rows; ++r)
		{
			float x = 0f;
			for (int c = 0; c < cols && r * cols + c < children.Count; ++c)
			{
				int i = r * cols + c;
				Bounds b = bounds[i];
				float py = direction == Direction.Down ? -y - b.max.y - padding.y : y - b.min.y + padding.y;
				children[i].localPosition = new Vector3(x - b.min.x + padding.x, py, children[i].localPosition.z);
				x += colWidth[c] + padding.x * 2f;
			}
			y += rowHeight[r] + padding.y * 2f;
		}
		if (onReposition != null) onReposition();
	}
	protected virtual void Start() { Reposition(); }
	protected virtual void LateUpdate() { if (repositionNow) Reposition(); }
}

/// <summary>Keeps an object at a side of the screen.</summary>
public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }
	public Camera uiCamera = null;
	public GameObject container = null;
	public Side side = Side.Center;
	public bool runOnlyOnce = true;
	public Vector2 relativeOffset = Vector2.zero;
	public Vector2 pixelOffset = Vector2.zero;

	/// <summary>Places the object on its camera's side of the screen.</summary>
	protected virtual void Update()
	{
		// container is ignored here, so the object is always placed against the whole screen. NGUI
		// anchors to the container's widget or panel bounds when one is set.
		Camera cam = uiCamera != null ? uiCamera : NGUITools.FindCameraForLayer(gameObject.layer);
		if (cam == null) return;
		float vx = side == Side.BottomLeft || side == Side.Left || side == Side.TopLeft ? 0f : side == Side.TopRight || side == Side.Right || side == Side.BottomRight ? 1f : 0.5f;
		float vy = side == Side.BottomLeft || side == Side.Bottom || side == Side.BottomRight ? 0f : side == Side.TopLeft || side == Side.Top || side == Side.TopRight ? 1f : 0.5f;
		Vector3 v = new Vector3((vx + relativeOffset.x) * Screen.width + pixelOffset.x, (vy + relativeOffset.y) * Screen.height + pixelOffset.y, 0f);
		Vector3 world = cam.ScreenToWorldPoint(v);
		transform.position = new Vector3(world.x, world.y, transform.position.z);
		if (runOnlyOnce) enabled = false;
	}
}

/// <summary>Centres a scroll view on one of its children.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);
}

/// <summary>Springs a scroll view's panel to a position.</summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();
	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public OnFinished onFinished;

	protected virtual void Update()
	{
		UIScrollView sv = GetComponent<UIScrollView>();
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, Mathf.Clamp01(strength * Time.deltaTime));
		if ((after - target).sqrMagnitude < 0.01f) { after = target; enabled = false; }
		if (sv != null) sv.MoveRelative(after - before); else transform.localPosition = after;
		if (!enabled && onFinished != null) onFinished();
	}
	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}

/// <summary>Shows a localized string on its label.</summary>
public class UILocalize : MonoBehaviour
{
	public string key;
	public string value
	{
		set
		{
			UILabel lbl = GetComponent<UILabel>();
			// A UISprite on the object gets nothing here. NGUI's UILocalize treats the localized
			// value as a sprite name for a sprite.
			if (lbl != null) { lbl.text = value; return; }
			UIInput input = GetComponent<UIInput>();
			if (input != null && input.label != null) input.label.text = value;
		}
	}
	protected virtual void OnEnable() { OnLocalize(); }
	/// <summary>Puts the key's text in the current language on the label.</summary>
	public void OnLocalize()
	{
		if (string.IsNullOrEmpty(key)) { UILabel lbl = GetComponent<UILabel>(); if (lbl != null) key = lbl.text; }
		if (!string.IsNullOrEmpty(key)) value = Localization.Get(key);
	}
}
