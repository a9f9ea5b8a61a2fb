// Unity engine stand-in: input (no device: nothing pressed unless a test sets it), IMGUI that
// lays out nothing and answers "not clicked", quality and render settings, culling groups,
// command buffers, Graphics, JsonUtility on System.Text.Json, and the Android bridge (no device).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, BackQuote = 96, Menu = 319,
        Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6
    }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public partial struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }
    public enum IMECompositionMode { Auto, On, Off }
    public partial class Gyroscope { public bool enabled { get; set; } public Vector3 rotationRate => Vector3.zero; public Quaternion attitude => Quaternion.identity; }

    /// <summary>Input with no device attached: the state that a test or host sets (SetKey, SetAxis, mousePosition) is what is read back.</summary>
    public static partial class Input
    {
        internal static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> s_up = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> s_axes = new Dictionary<string, float>();
        /// <summary>The device's side: holds or releases a key or mouse button (KeyCode.Mouse0 + n); down and up last one frame.</summary>
        public static void SetKey(KeyCode key, bool held)
        {
            // Holding a key that is already held gives no second down, and releasing a key that is
            // not held gives no up. Pressing and releasing before EndFrame leaves the key in both
            // the down and up sets while it is not held.
            if (held && s_held.Add(key)) s_down.Add(key);
            else if (!held && s_held.Remove(key)) s_up.Add(key);
        }
        public static void SetAxis(string axisName, float value) => s_axes[axisName] = value;
        /// <summary>
        /// Down and up states last until a host calls EndFrame, which Unity's Input has no
        /// counterpart to; until then GetKeyDown stays true.
        /// </summary>
        internal static void EndFrame() { s_down.Clear(); s_up.Clear(); }
        public static Vector3 mousePosition { get; set; }
        public static Vector2 mouseScrollDelta { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool touchSupported => false;
        public static bool mousePresent => true;
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool anyKey => s_held.Count > 0;
        public static bool anyKeyDown => s_down.Count > 0;
        public static string inputString { get; set; } = "";
        public static Vector3 acceleration => Vector3.zero;
        public static Gyroscope gyro { get; } = new Gyroscope();
        public static IMECompositionMode imeCompositionMode { get; set; }
        public static string compositionString => "";
        public static Vector2 compositionCursorPos { get; set; }
        public static bool GetKey(KeyCode key) => s_held.Contains(key);
        /// <summary>
        /// An unknown name gives false here, unlike Unity, which throws ArgumentException. Names
        /// are parsed as enum names without case, so "space" works but Unity's "left shift" does
        /// not, and a numeric string such as "97" reads as KeyCode.A.
        /// </summary>
        public static bool GetKey(string name) => Enum.TryParse(name, true, out KeyCode k) && GetKey(k);
        public static bool GetKeyDown(KeyCode key) => s_down.Contains(key);
        public static bool GetKeyDown(string name) => Enum.TryParse(name, true, out KeyCode k) && GetKeyDown(k);
        public static bool GetKeyUp(KeyCode key) => s_up.Contains(key);
        public static bool GetKeyUp(string name) => Enum.TryParse(name, true, out KeyCode k) && GetKeyUp(k);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        /// <summary>
        /// Button names go to the key-name lookup instead of the Input Manager, so a virtual button
        /// such as "Fire1" never reads as pressed here, where Unity reads its configured keys and
        /// throws for an undefined button.
        /// </summary>
        public static bool GetButton(string buttonName) => GetKey(buttonName);
        public static bool GetButtonDown(string buttonName) => GetKeyDown(buttonName);
        public static bool GetButtonUp(string buttonName) => GetKeyUp(buttonName);
        /// <summary>
        /// An axis that was never set gives 0 here, unlike Unity, which throws for an axis that is
        /// not set up. Nothing is smoothed, so GetAxisRaw returns the same value.
        /// </summary>
        public static float GetAxis(string axisName) => s_axes.TryGetValue(axisName, out float v) ? v : 0f;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        /// <summary>
        /// Clears held, down and up keys as well as axes.
        /// </summary>
        public static void ResetInputAxes() { s_axes.Clear(); s_held.Clear(); s_down.Clear(); s_up.Clear(); }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum TextClipping { Overflow, Clip }
    public enum ImagePosition { ImageLeft, ImageAbove, ImageOnly, TextOnly }
    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
    public enum EventType { MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8, DragUpdated = 9, DragPerform = 10, Ignore = 11, Used = 12, ValidateCommand = 13, ExecuteCommand = 14, DragExited = 15, ContextClick = 16 }
    public partial class Event
    {
        public static Event current { get; set; } = new Event();
        public EventType type { get; set; } = EventType.Layout;
        public Vector2 mousePosition { get; set; }
        public Vector2 delta { get; set; }
        public int button { get; set; }
        public KeyCode keyCode { get; set; }
        public char character { get; set; }
        public bool shift { get; set; }
        public bool control { get; set; }
        public bool alt { get; set; }
        public bool command { get; set; }
        public bool isKey => type == EventType.KeyDown || type == EventType.KeyUp;
        public bool isMouse => type <= EventType.MouseDrag;
        public void Use() => type = EventType.Used;
    }

    public partial class GUIContent
    {
        public string text { get; set; } = "";
        public Texture image { get; set; }
        public string tooltip { get; set; } = "";
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(Texture image) { this.image = image; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
        public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
        public static GUIContent none => new GUIContent("");
    }
    public partial class GUIStyleState { public Color textColor { get; set; } = Color.black; public Texture2D background { get; set; } }
    public partial class GUIStyle
    {
        public GUIStyle() { }
        public GUIStyle(GUIStyle other)
        {
            if (other == null) return;
            fontSize = other.fontSize; fontStyle = other.fontStyle; alignment = other.alignment; wordWrap = other.wordWrap; richText = other.richText;
            // Copies only these fields; name, margins, padding, clipping and every state but
            // normal keep their defaults, where Unity copies the whole style. Only normal's
            // textColor is copied, into this style's own state object, which is not shared with
            // the other style.
            normal.textColor = other.normal.textColor; font = other.font; fixedWidth = other.fixedWidth; fixedHeight = other.fixedHeight;
        }
        public static GUIStyle none => new GUIStyle();
        public string name { get; set; } = "";
        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool wordWrap { get; set; }
        public bool richText { get; set; } = true;
        public bool stretchWidth { get; set; } = true;
        public bool stretchHeight { get; set; }
        public float fixedWidth { get; set; }
        public float fixedHeight { get; set; }
        public float lineHeight => fontSize > 0 ? fontSize : 13f;
        public TextClipping clipping { get; set; }
        public ImagePosition imagePosition { get; set; }
        public Vector2 contentOffset { get; set; }
        public RectOffset margin { get; set; } = new RectOffset();
        public RectOffset padding { get; set; } = new RectOffset();
        public RectOffset border { get; set; } = new RectOffset();
        public RectOffset overflow { get; set; } = new RectOffset();
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public GUIStyleState hover { get; set; } = new GUIStyleState();
        public GUIStyleState active { get; set; } = new GUIStyleState();
        public GUIStyleState focused { get; set; } = new GUIStyleState();
        public GUIStyleState onNormal { get; set; } = new GUIStyleState();
        public GUIStyleState onHover { get; set; } = new GUIStyleState();
        public GUIStyleState onActive { get; set; } = new GUIStyleState();
        public GUIStyleState onFocused { get; set; } = new GUIStyleState();
        /// <summary>
        /// Estimates size without a font: width is characters × lineHeight × 0.6 and height is one
        /// line. "Hello" at fontSize 0 gives 5 × 13 × 0.6 = 39 by 13, and padding is ignored.
        /// </summary>
        public Vector2 CalcSize(GUIContent content) => new Vector2((content?.text?.Length ?? 0) * lineHeight * 0.6f, lineHeight);
        /// <summary>
        /// Ignores width and wrapping and gives one line height.
        /// </summary>
        public float CalcHeight(GUIContent content, float width) => lineHeight;
        public static implicit operator GUIStyle(string str) => new GUIStyle { name = str };
    }
    public partial class GUISkin : ScriptableObject
    {
        public Font font { get; set; }
        public GUIStyle box { get; set; } = new GUIStyle();
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle textField { get; set; } = new GUIStyle();
        public GUIStyle textArea { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
        public GUIStyle toggle { get; set; } = new GUIStyle();
        public GUIStyle window { get; set; } = new GUIStyle();
        public GUIStyle horizontalSlider { get; set; } = new GUIStyle();
        public GUIStyle horizontalSliderThumb { get; set; } = new GUIStyle();
        public GUIStyle verticalSlider { get; set; } = new GUIStyle();
        public GUIStyle verticalSliderThumb { get; set; } = new GUIStyle();
        public GUIStyle horizontalScrollbar { get; set; } = new GUIStyle();
        public GUIStyle verticalScrollbar { get; set; } = new GUIStyle();
        public GUIStyle scrollView { get; set; } = new GUIStyle();
        /// <summary>
        /// Gives a fresh style for any name, never the error Unity reports for a missing style. The
        /// skin does not keep changes made to it.
        /// </summary>
        public GUIStyle GetStyle(string styleName) => new GUIStyle { name = styleName };
    }
    public sealed partial class GUILayoutOption { internal GUILayoutOption() { } }

    /// <summary>IMGUI without a screen: controls draw nothing; a text field returns its text. With no
    /// mouse, a button reports a click only in the GUI pass after <see cref="Press"/> named its text.</summary>
    public partial class GUI
    {
        static readonly HashSet<string> s_pressed = new HashSet<string>();
        /// <summary>Clicks the button (or toggle) with this text in the next GUI pass.</summary>
        public static void Press(string text) => s_pressed.Add(text);
        /// <summary>
        /// The first control that asks for a text consumes its press, so two buttons with the same
        /// text in one pass see it once. Null text never matches, and presses no control consumed
        /// stay until EndPass.
        /// </summary>
        internal static bool Pressed(string text) => text != null && s_pressed.Remove(text);
        /// <summary>
        /// Returns the index of the first pressed text in array order and consumes only that press;
        /// with none pressed, selected comes back unchanged.
        /// </summary>
        internal static int PressedIndex(int selected, string[] texts) { for (int i = 0; i < texts.Length; i++) if (Pressed(texts[i])) return i; return selected; }
        internal static void EndPass() => s_pressed.Clear();
        public delegate void WindowFunction(int id);
        public static GUISkin skin { get; set; } = ScriptableObject.CreateInstance<GUISkin>();
        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static bool changed { get; set; }
        public static int depth { get; set; }
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static string tooltip { get; set; } = "";
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        public static void Label(Rect position, GUIContent content) { }
        public static void Label(Rect position, GUIContent content, GUIStyle style) { }
        public static void Label(Rect position, Texture image) { }
        public static void Box(Rect position, string text) { }
        public static void Box(Rect position, string text, GUIStyle style) { }
        public static void Box(Rect position, GUIContent content) { }
        public static void Box(Rect position, Texture image) { }
        public static bool Button(Rect position, string text) => Pressed(text);
        public static bool Button(Rect position, string text, GUIStyle style) => Pressed(text);
        public static bool Button(Rect position, GUIContent content) => Pressed(content?.text);
        public static bool Button(Rect position, GUIContent content, GUIStyle style) => Pressed(content?.text);
        public static bool Button(Rect position, Texture image) => false;
        public static bool Button(Rect position, Texture image, GUIStyle style) => false;
        public static bool RepeatButton(Rect position, string text) => Pressed(text);
        public static string TextField(Rect position, string text) => text;
        public static string TextField(Rect position, string text, int maxLength) => text;
        public static string TextField(Rect position, string text, GUIStyle style) => text;
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style) => text;
        public static string TextArea(Rect position, string text) => text;
        public static string TextArea(Rect position, string text, GUIStyle style) => text;
        public static string PasswordField(Rect position, string password, char maskChar) => password;
        public static bool Toggle(Rect position, bool value, string text) => Pressed(text) ? !value : value;
        public static bool Toggle(Rect position, bool value, string text, GUIStyle style) => Pressed(text) ? !value : value;
        public static bool Toggle(Rect position, bool value, GUIContent content) => Pressed(content?.text) ? !value : value;
        public static int Toolbar(Rect position, int selected, string[] texts) => PressedIndex(selected, texts);
        public static int Toolbar(Rect position, int selected, string[] texts, GUIStyle style) => PressedIndex(selected, texts);
        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) => PressedIndex(selected, texts);
        /// <summary>
        /// Sliders and scrollbars return the value they were given, so nothing can move them.
        /// </summary>
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) => value;
        public static float VerticalSlider(Rect position, float value, float topValue, float bottomValue) => value;
        public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue) => value;
        public static void DrawTexture(Rect position, Texture image) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { }
        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords) { }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) => scrollPosition;
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, bool alwaysShowHorizontal, bool alwaysShowVertical) => scrollPosition;
        public static void EndScrollView() { }
        public static void BeginGroup(Rect position) { }
        public static void BeginGroup(Rect position, GUIStyle style) { }
        public static void EndGroup() { }
        /// <summary>
        /// Never calls the window function, unlike Unity, which runs it to draw the window's
        /// contents. Controls inside a window are never reached, and the rectangle comes back
        /// unchanged.
        /// </summary>
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) => clientRect;
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) => clientRect;
        public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content) => clientRect;
        public static void DragWindow() { }
        public static void DragWindow(Rect position) { }
        public static void FocusControl(string name) { }
        public static void SetNextControlName(string name) { }
        public static string GetNameOfFocusedControl() => "";
        public static void FocusWindow(int windowID) { }
        public static void BringWindowToFront(int windowID) { }
    }

    public partial class GUILayout
    {
        public static GUILayoutOption Width(float width) => new GUILayoutOption();
        public static GUILayoutOption Height(float height) => new GUILayoutOption();
        public static GUILayoutOption MinWidth(float minWidth) => new GUILayoutOption();
        public static GUILayoutOption MaxWidth(float maxWidth) => new GUILayoutOption();
        public static GUILayoutOption MinHeight(float minHeight) => new GUILayoutOption();
        public static GUILayoutOption MaxHeight(float maxHeight) => new GUILayoutOption();
        public static GUILayoutOption ExpandWidth(bool expand) => new GUILayoutOption();
        public static GUILayoutOption ExpandHeight(bool expand) => new GUILayoutOption();
        public static void Label(string text, params GUILayoutOption[] options) { }
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static void Label(GUIContent content, params GUILayoutOption[] options) { }
        public static void Label(GUIContent content, GUIStyle style, params GUILayoutOption[] options) { }
        public static void Label(Texture image, params GUILayoutOption[] options) { }
        public static void Box(string text, params GUILayoutOption[] options) { }
        public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static bool Button(string text, params GUILayoutOption[] options) => GUI.Pressed(text);
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) => GUI.Pressed(text);
        public static bool Button(GUIContent content, params GUILayoutOption[] options) => GUI.Pressed(content?.text);
        public static bool Button(Texture image, params GUILayoutOption[] options) => false;
        public static bool RepeatButton(string text, params GUILayoutOption[] options) => GUI.Pressed(text);
        public static string TextField(string text, params GUILayoutOption[] options) => text;
        public static string TextField(string text, int maxLength, params GUILayoutOption[] options) => text;
        public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options) => text;
        public static string TextArea(string text, params GUILayoutOption[] options) => text;
        public static string TextArea(string text, GUIStyle style, params GUILayoutOption[] options) => text;
        public static string PasswordField(string password, char maskChar, params GUILayoutOption[] options) => password;
        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) => GUI.Pressed(text) ? !value : value;
        public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] options) => GUI.Pressed(text) ? !value : value;
        public static bool Toggle(bool value, GUIContent content, params GUILayoutOption[] options) => GUI.Pressed(content?.text) ? !value : value;
        public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] options) => GUI.PressedIndex(selected, texts);
        public static int Toolbar(int selected, string[] texts, GUIStyle style, params GUILayoutOption[] options) => GUI.PressedIndex(selected, texts);
        public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options) => GUI.PressedIndex(selected, texts);
        public static int SelectionGrid(int selected, string[] texts, int xCount, GUIStyle style, params GUILayoutOption[] options) => GUI.PressedIndex(selected, texts);
        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) => value;
        public static float VerticalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options) => value;
        public static void Space(float pixels) { }
        public static void FlexibleSpace() { }
        public static void BeginHorizontal(params GUILayoutOption[] options) { }
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { }
        public static void BeginHorizontal(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params GUILayoutOption[] options) { }
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) { }
        public static void BeginVertical(string text, GUIStyle style, params GUILayoutOption[] options) { }
        public static void EndVertical() { }
        public static void BeginArea(Rect screenRect) { }
        public static void BeginArea(Rect screenRect, string text) { }
        public static void BeginArea(Rect screenRect, GUIStyle style) { }
        public static void BeginArea(Rect screenRect, string text, GUIStyle style) { }
        public static void EndArea() { }
        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options) => scrollPosition;
        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style, params GUILayoutOption[] options) => scrollPosition;
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options) => scrollPosition;
        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar, params GUILayoutOption[] options) => scrollPosition;
        public static void EndScrollView() { }
        public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options) => screenRect;
    }
    public partial class GUIUtility
    {
        public static int hotControl { get; set; }
        public static int keyboardControl { get; set; }
        public static string systemCopyBuffer { get; set; } = "";
        public static Vector2 GUIToScreenPoint(Vector2 p) => p;
        public static Vector2 ScreenToGUIPoint(Vector2 p) => p;
        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint) { }
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
    }
    public partial class GUIText : Behaviour { public string text { get; set; } public Font font { get; set; } public Material material { get; set; } }
    public partial class GUITexture : Behaviour { public Texture texture { get; set; } public Color color { get; set; } public Rect pixelInset { get; set; } }

    public enum ShadowQuality { Disable, HardOnly, All }
    public enum ShadowProjection { CloseFit, StableFit }
    public enum AnisotropicFiltering { Disable, Enable, ForceEnable }
    public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }
    public enum ColorSpace { Uninitialized = -1, Gamma = 0, Linear = 1 }
    public static partial class QualitySettings
    {
        static int s_level = 2;
        public static string[] names { get; set; } = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
        public static int GetQualityLevel() => s_level;
        public static void SetQualityLevel(int index) => s_level = index;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) => s_level = index;
        public static void IncreaseLevel() => s_level = Math.Min(s_level + 1, names.Length - 1);
        public static void DecreaseLevel() => s_level = Math.Max(s_level - 1, 0);
        public static int antiAliasing { get; set; }
        public static int vSyncCount { get; set; } = 1;
        public static float lodBias { get; set; } = 1f;
        public static int maximumLODLevel { get; set; }
        public static int pixelLightCount { get; set; } = 1;
        public static ShadowQuality shadows { get; set; } = ShadowQuality.All;
        public static ShadowProjection shadowProjection { get; set; }
        public static float shadowDistance { get; set; } = 40f;
        public static int shadowCascades { get; set; }
        public static int masterTextureLimit { get; set; }
        public static AnisotropicFiltering anisotropicFiltering { get; set; }
        public static BlendWeights blendWeights { get; set; } = BlendWeights.FourBones;
        public static bool softVegetation { get; set; }
        public static bool realtimeReflectionProbes { get; set; }
        public static bool billboardsFaceCameraPosition { get; set; }
        public static int particleRaycastBudget { get; set; } = 256;
        public static int asyncUploadTimeSlice { get; set; } = 2;
        public static int asyncUploadBufferSize { get; set; } = 4;
        public static ColorSpace activeColorSpace => ColorSpace.Gamma;
        public static ColorSpace desiredColorSpace => ColorSpace.Gamma;
    }
    public enum FogMode { Linear = 1, Exponential, ExponentialSquared }
    public enum AmbientMode { Skybox = 0, Trilight = 1, Flat = 3, Custom = 4 }
    public static partial class RenderSettings
    {
        public static bool fog { get; set; }
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static Color fogColor { get; set; } = Color.gray;
        public static float fogDensity { get; set; } = 0.01f;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
        public static Color ambientLight { get; set; } = Color.gray;
        public static Color ambientSkyColor { get => ambientLight; set => ambientLight = value; }
        public static Color ambientEquatorColor { get; set; }
        public static Color ambientGroundColor { get; set; }
        public static float ambientIntensity { get; set; } = 1f;
        public static AmbientMode ambientMode { get; set; }
        public static Material skybox { get; set; }
        public static Light sun { get; set; }
        public static float haloStrength { get; set; }
        public static float flareStrength { get; set; }
    }

    public static partial class Graphics
    {
        public static RenderTexture activeColorBuffer => RenderTexture.active;
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
        public static void Blit(Texture source, Material mat) { }
        public static void Blit(Texture source, Material mat, int pass) { }
        public static void Blit(Texture source, RenderTexture dest, Vector2 scale, Vector2 offset) { }
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer) { }
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer, Camera camera) { }
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer, Camera camera, int submeshIndex) { }
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer, Camera camera, int submeshIndex, MaterialPropertyBlock properties) { }
        public static void DrawMesh(Mesh mesh, Vector3 position, Quaternion rotation, Material material, int layer) { }
        public static void DrawMeshNow(Mesh mesh, Matrix4x4 matrix) { }
        public static void DrawTexture(Rect screenRect, Texture texture) { }
        public static void DrawTexture(Rect screenRect, Texture texture, Material mat) { }
        public static void SetRenderTarget(RenderTexture rt) => RenderTexture.active = rt;
        public static void SetRenderTarget(RenderBuffer colorBuffer, RenderBuffer depthBuffer) { }
        public static void ExecuteCommandBuffer(Rendering.CommandBuffer buffer) { }
        public static void ClearRandomWriteTargets() { }
    }
    public partial struct RenderBuffer { }
    public static partial class GL
    {
        public const int TRIANGLES = 4, TRIANGLE_STRIP = 5, QUADS = 7, LINES = 1;
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void LoadOrtho() { }
        public static void LoadIdentity() { }
        public static void LoadProjectionMatrix(Matrix4x4 mat) { }
        public static void MultMatrix(Matrix4x4 m) { }
        public static void Begin(int mode) { }
        public static void End() { }
        public static void Vertex3(float x, float y, float z) { }
        public static void Vertex(Vector3 v) { }
        public static void TexCoord2(float x, float y) { }
        public static void Color(Color c) { }
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor) { }
        public static void Clear(bool clearDepth, bool clearColor, Color backgroundColor, float depth) { }
        public static void IssuePluginEvent(IntPtr callback, int eventID) { }
        public static bool sRGBWrite { get; set; }
        public static bool invertCulling { get; set; }
    }
    public static partial class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawIcon(Vector3 center, string name) { }
    }
    public static partial class Handheld
    {
        public static void Vibrate() { }
        public static void StartActivityIndicator() { }
        public static void StopActivityIndicator() { }
        public static bool PlayFullScreenMovie(string path) => false;
    }

    public static partial class JsonUtility
    {
        /// <summary>
        /// With IncludeFields, System.Text.Json reads and writes public properties as well as
        /// public fields, unlike Unity's JsonUtility, which serializes fields only. Private fields
        /// marked SerializeField are left out here.
        /// </summary>
        static readonly System.Text.Json.JsonSerializerOptions s_options = new System.Text.Json.JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = false };
        public static T FromJson<T>(string json) => System.Text.Json.JsonSerializer.Deserialize<T>(json, s_options);
        public static object FromJson(string json, Type type) => System.Text.Json.JsonSerializer.Deserialize(json, type, s_options);
        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint) => System.Text.Json.JsonSerializer.Serialize(obj, obj.GetType(), new System.Text.Json.JsonSerializerOptions(s_options) { WriteIndented = prettyPrint });
        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            object fresh = FromJson(json, objectToOverwrite.GetType());
            // Overwrites every public field from a freshly deserialized object, unlike Unity,
            // which keeps fields that are missing from the JSON. A missing field gets what a new
            // instance holds: {"a":1} over a=5, b=7 sets a to 1 and resets b. Properties are not
            // copied.
            foreach (var f in objectToOverwrite.GetType().GetFields()) f.SetValue(objectToOverwrite, f.GetValue(fresh));
        }
    }

    public partial struct BoundingSphere
    {
        public Vector3 position;
        public float radius;
        public BoundingSphere(Vector3 pos, float rad) { position = pos; radius = rad; }
        public BoundingSphere(Vector4 packedSphere) { position = packedSphere; radius = packedSphere.w; }
    }
    public partial struct CullingGroupEvent
    {
        internal int m_index; internal byte m_prevState, m_thisState;
        public int index => m_index;
        public bool isVisible => (m_thisState & 0x80) != 0;
        public bool wasVisible => (m_prevState & 0x80) != 0;
        public bool hasBecomeVisible => isVisible && !wasVisible;
        public bool hasBecomeInvisible => !isVisible && wasVisible;
        public int currentDistance => m_thisState & 0x7f;
        public int previousDistance => m_prevState & 0x7f;
    }
    /// <summary>Distance bands for spheres from a reference point; every sphere counts as visible (nothing is culled).</summary>
    public partial class CullingGroup : IDisposable
    {
        public delegate void StateChanged(CullingGroupEvent sphere);
        BoundingSphere[] m_spheres = new BoundingSphere[0];
        float[] m_distances = new float[0];
        int m_count;
        readonly Dictionary<int, int> m_band = new Dictionary<int, int>();
        Transform m_reference;
        public StateChanged onStateChanged { get; set; }
        public bool enabled { get; set; } = true;
        public Camera targetCamera { get; set; }
        public void Dispose() { m_spheres = new BoundingSphere[0]; }
        public void SetBoundingSpheres(BoundingSphere[] array) => m_spheres = array;
        public void SetBoundingSphereCount(int count) => m_count = count;
        public void EraseSwapBack(int index) { if (index < m_count) { m_spheres[index] = m_spheres[m_count - 1]; m_count--; } }
        public void SetBoundingDistances(float[] distances) => m_distances = distances;
        public void SetDistanceReferencePoint(Vector3 point) { m_reference = null; m_point = point; }
        public void SetDistanceReferencePoint(Transform transform) => m_reference = transform;
        Vector3 m_point;
        /// <summary>
        /// Counts every sphere below the count as visible, where Unity tests it against the camera.
        /// </summary>
        public bool IsVisible(int index) => index < m_count;
        public int GetDistance(int index) => Band(index);
        int Band(int index)
        {
            // Measures from the reference transform while it is alive, else from the fixed point,
            // to the sphere's surface; the band is the number of thresholds exceeded. With
            // distances {10, 50}, 5 gives band 0, 30 gives band 1 and 60 gives band 2.
            Vector3 p = Object.IsAlive(m_reference) ? m_reference.position : m_point;
            float d = Vector3.Distance(p, m_spheres[index].position) - m_spheres[index].radius;
            int band = 0;
            while (band < m_distances.Length && d > m_distances[band]) band++;
            return band;
        }
        /// <summary>Runs a culling pass: reports each sphere whose distance band changed.</summary>
        public void Update()
        {
            // Unity culls during rendering on its own; here no event fires until a host calls
            // Update, and a disabled group reports nothing.
            if (!enabled) return;
            for (int i = 0; i < Math.Min(m_count, m_spheres.Length); i++)
            {
                int band = Band(i);
                bool known = m_band.TryGetValue(i, out int old);
                if (known && old == band) continue;
                m_band[i] = band;
                // An index seen for the first time gets the band without the visible bit as its
                // previous state, so wasVisible is false and hasBecomeVisible true. Band 2 reports
                // previous 2 and current 0x80 | 2 = 130; later events come only when the band
                // changes.
                onStateChanged?.Invoke(new CullingGroupEvent { m_index = i, m_prevState = (byte)(known ? (0x80 | old) : band), m_thisState = (byte)(0x80 | band) });
            }
        }
    }

    /// <summary>A Java object with no Java VM behind it. Its calls go to <see cref="javaSide"/>, which a
    /// device stand-in sets; with none, calls do nothing and return defaults.</summary>
    public partial class AndroidJavaObject : IDisposable
    {
        /// <summary>The device's Java side: (object, member, arguments) to the answer. Fields are read as "get:name".</summary>
        public static Func<AndroidJavaObject, string, object[], object> javaSide;
        public string className { get; }
        public object[] constructorArgs { get; }
        public AndroidJavaObject(string className, params object[] args) { this.className = className; constructorArgs = args; }
        /// <summary>
        /// With no javaSide every call returns null, so typed calls give default values.
        /// </summary>
        object Send(string member, object[] args) => javaSide?.Invoke(this, member, args ?? new object[0]);
        static T As<T>(object answer)
        {
            if (answer is T t) return t;
            if (answer == null) return default;
            // Converts an answer of another type, such as a long for Call<int>; an answer that
            // cannot convert throws from Convert.ChangeType.
            return (T)Convert.ChangeType(answer, typeof(T));
        }
        public void Call(string methodName, params object[] args) => Send(methodName, args);
        public T Call<T>(string methodName, params object[] args) => Result<T>(methodName, Send(methodName, args));
        public void CallStatic(string methodName, params object[] args) => Send(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) => Result<T>(methodName, Send(methodName, args));
        /// <summary>An unanswered call for a Java object gives a plain object of that name, as GetStatic does.</summary>
        T Result<T>(string member, object answer) => answer == null && typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + member) : As<T>(answer);
        /// <summary>
        /// Reads instance fields through the same "get:" key as static ones, so javaSide cannot
        /// tell them apart. Call and CallStatic likewise send the same member name.
        /// </summary>
        public T Get<T>(string fieldName) => GetStatic<T>(fieldName);
        public void Set<T>(string fieldName, T val) => Send("set:" + fieldName, new object[] { val });
        public T GetStatic<T>(string fieldName)
        {
            object answer = Send("get:" + fieldName, null);
            // An unanswered object field gives a new object named class.field instead of null,
            // which Unity returns for a null Java reference; class "A" and field "b" give "A.b".
            if (answer == null && typeof(T) == typeof(AndroidJavaObject)) answer = new AndroidJavaObject(className + "." + fieldName);
            return As<T>(answer);
        }
        public IntPtr GetRawObject() => IntPtr.Zero;
        public void Dispose() { }
    }
    public partial class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
    public partial class AndroidJavaProxy
    {
        public AndroidJavaProxy(string javaInterface) { }
    }

    public partial class AnimationCurve
    {
        public Keyframe[] keys { get; set; }
        public int length => keys.Length;
        public WrapMode preWrapMode { get; set; }
        public WrapMode postWrapMode { get; set; }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
        public Keyframe this[int index] => keys[index];
        public int AddKey(float time, float value) => AddKey(new Keyframe(time, value));
        /// <summary>
        /// Adds a key even where one already has that time, where Unity refuses and returns -1.
        /// Keys stay sorted by time, and the index comes from value equality, so adding a key
        /// identical to one already present reports the earlier key's index.
        /// </summary>
        public int AddKey(Keyframe key) { keys = keys.Append(key).OrderBy(k => k.time).ToArray(); return Array.IndexOf(keys, key); }
        public void RemoveKey(int index) => keys = keys.Where((k, i) => i != index).ToArray();
        /// <summary>Piecewise linear between keys (tangents are not used).</summary>
        public float Evaluate(float time)
        {
            if (keys.Length == 0) return 0f;
            // Ignores wrap modes and holds the first value before the first key and the last value
            // after the last key, where Unity applies preWrapMode and postWrapMode.
            if (time <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (time <= keys[i].time)
                {
                    float span = keys[i].time - keys[i - 1].time;
                    // Keys (0, 0) and (2, 10) at time 0.5 give 10 × 0.25 = 2.5.
                    return Mathf.LerpUnclamped(keys[i - 1].value, keys[i].value, span > 0 ? (time - keys[i - 1].time) / span : 1f);
                }
            return keys[keys.Length - 1].value;
        }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd) => new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        /// <summary>
        /// Gives the same straight line as Linear, where Unity's curve has flat tangents at both
        /// ends.
        /// </summary>
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd) => Linear(timeStart, valueStart, timeEnd, valueEnd);
    }
    public partial struct Keyframe
    {
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = 0; outTangent = 0; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }
    public partial class Gradient
    {
        public GradientColorKey[] colorKeys { get; set; } = new GradientColorKey[0];
        public GradientAlphaKey[] alphaKeys { get; set; } = new GradientAlphaKey[0];
        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys) { this.colorKeys = colorKeys; this.alphaKeys = alphaKeys; }
        public Color Evaluate(float time)
        {
            Color c = Color.white;
            // Takes each channel from the nearest key with no blending, unlike Unity, which
            // interpolates. Red at 0 and blue at 1 give red at 0.4, and on a tie at 0.5 the key
            // listed first wins. With no keys the color stays white.
            if (colorKeys.Length > 0) c = colorKeys.OrderBy(k => Mathf.Abs(k.time - time)).First().color;
            if (alphaKeys.Length > 0) c.a = alphaKeys.OrderBy(k => Mathf.Abs(k.time - time)).First().alpha;
            return c;
        }
    }
    public partial struct GradientColorKey { public Color color; public float time; public GradientColorKey(Color col, float time) { color = col; this.time = time; } }
    public partial struct GradientAlphaKey { public float alpha; public float time; public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; } }

    public static partial class GeometryUtility
    {
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            Matrix4x4 m = camera.projectionMatrix * camera.worldToCameraMatrix;
            Plane Make(Vector4 v) { Vector3 n = v; float len = n.magnitude; return new Plane(n / len, v.w / len); }
            Vector4 r0 = m.GetRow(0), r1 = m.GetRow(1), r2 = m.GetRow(2), r3 = m.GetRow(3);
            return new[] { Make(r3 + r0), Make(r3 - r0), Make(r3 + r1), Make(r3 - r1), Make(r3 + r2), Make(r3 - r2) };
        }
        public static bool TestPlanesAABB(Plane[] planes, Bounds bounds)
        {
            foreach (Plane p in planes)
            {
                Vector3 n = p.normal, c = bounds.center, e = bounds.extents;
                float r = e.x * Mathf.Abs(n.x) + e.y * Mathf.Abs(n.y) + e.z * Mathf.Abs(n.z);
                if (p.GetDistanceToPoint(c) + r < 0f) return false;
            }
            return true;
        }
    }
    public partial class LODGroup : Component { public int lodCount => 0; public void ForceLOD(int index) { } }
}

namespace UnityEngine.Profiling
{
    public static partial class Profiler
    {
        public static bool enabled { get; set; }
        public static void BeginSample(string name) { }
        public static void BeginSample(string name, Object targetObject) { }
        public static void EndSample() { }
        /// <summary>
        /// Reports this process's .NET managed heap in place of Mono's.
        /// </summary>
        public static long GetMonoUsedSizeLong() => GC.GetTotalMemory(false);
        /// <summary>
        /// GetGCMemoryInfo describes the most recent garbage collection, so this can read 0 before
        /// one has run.
        /// </summary>
        public static long GetMonoHeapSizeLong() => GC.GetGCMemoryInfo().HeapSizeBytes;
        /// <summary>
        /// Clamps values above uint.MaxValue instead of letting them wrap.
        /// </summary>
        public static uint GetMonoUsedSize() => (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false));
        public static uint GetMonoHeapSize() => (uint)Math.Min(uint.MaxValue, GC.GetGCMemoryInfo().HeapSizeBytes);
        public static long GetTotalAllocatedMemoryLong() => GC.GetTotalAllocatedBytes();
        public static long GetTotalReservedMemoryLong() => GC.GetGCMemoryInfo().TotalCommittedBytes;
        public static uint GetTotalAllocatedMemory() => (uint)Math.Min(uint.MaxValue, GC.GetTotalAllocatedBytes());
        public static uint GetTotalReservedMemory() => (uint)Math.Min(uint.MaxValue, GC.GetGCMemoryInfo().TotalCommittedBytes);
        public static int GetRuntimeMemorySize(Object o) => 0;
        public static long GetRuntimeMemorySizeLong(Object o) => 0;
    }
}

namespace UnityEngine
{
    /// <summary>Unity 5's Profiler in the UnityEngine namespace, the same as UnityEngine.Profiling.Profiler.</summary>
    public static partial class Profiler
    {
        public static void BeginSample(string name) { }
        public static void EndSample() { }
        public static uint GetMonoUsedSize() => Profiling.Profiler.GetMonoUsedSize();
        public static uint GetMonoHeapSize() => Profiling.Profiler.GetMonoHeapSize();
        public static uint GetTotalAllocatedMemory() => Profiling.Profiler.GetTotalAllocatedMemory();
        public static uint GetTotalReservedMemory() => Profiling.Profiler.GetTotalReservedMemory();
        public static int GetRuntimeMemorySize(Object o) => 0;
    }
}

namespace UnityEngine.Rendering
{
    public enum CameraEvent { BeforeDepthTexture, AfterDepthTexture, BeforeDepthNormalsTexture, AfterDepthNormalsTexture, BeforeGBuffer, AfterGBuffer, BeforeLighting, AfterLighting, BeforeFinalPass, AfterFinalPass, BeforeForwardOpaque, AfterForwardOpaque, BeforeImageEffectsOpaque, AfterImageEffectsOpaque, BeforeSkybox, AfterSkybox, BeforeForwardAlpha, AfterForwardAlpha, BeforeImageEffects, AfterImageEffects, AfterEverything }
    public enum BuiltinRenderTextureType { CurrentActive = 1, CameraTarget = 2, Depth = 3, DepthNormals = 4, GBuffer0 = 10 }
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
    public enum BlendMode { Zero, One, DstColor, SrcColor, OneMinusDstColor, SrcAlpha, OneMinusSrcColor, DstAlpha, OneMinusDstAlpha, SrcAlphaSaturate, OneMinusSrcAlpha }
    public enum CompareFunction { Disabled, Never, Less, Equal, LessEqual, Greater, NotEqual, GreaterEqual, Always }
    public enum CullMode { Off, Front, Back }
    public partial struct RenderTargetIdentifier
    {
        internal int m_id; internal Texture m_texture; internal BuiltinRenderTextureType m_type;
        public RenderTargetIdentifier(BuiltinRenderTextureType type) { m_type = type; m_id = -1; m_texture = null; }
        public RenderTargetIdentifier(int nameID) { m_id = nameID; m_type = 0; m_texture = null; }
        public RenderTargetIdentifier(Texture tex) { m_texture = tex; m_id = -1; m_type = 0; }
        public static implicit operator RenderTargetIdentifier(BuiltinRenderTextureType type) => new RenderTargetIdentifier(type);
        public static implicit operator RenderTargetIdentifier(int nameID) => new RenderTargetIdentifier(nameID);
        public static implicit operator RenderTargetIdentifier(Texture tex) => new RenderTargetIdentifier(tex);
    }
    /// <summary>Records its commands by name so that what was asked for can be read back; nothing is drawn.</summary>
    public partial class CommandBuffer : IDisposable
    {
        /// <summary>
        /// Keeps only each command's name and drops its arguments.
        /// </summary>
        readonly List<string> m_commands = new List<string>();
        public string name { get; set; } = "";
        /// <summary>
        /// Uses a fixed 16 bytes per recorded command in place of a real size, so 3 commands give
        /// 48.
        /// </summary>
        public int sizeInBytes => m_commands.Count * 16;
        public void Clear() => m_commands.Clear();
        public void Release() => m_commands.Clear();
        public void Dispose() => Release();
        public void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material) => m_commands.Add("DrawMesh");
        public void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int submeshIndex) => m_commands.Add("DrawMesh");
        public void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int submeshIndex, int shaderPass) => m_commands.Add("DrawMesh");
        public void DrawRenderer(Renderer renderer, Material material) => m_commands.Add("DrawRenderer");
        public void DrawRenderer(Renderer renderer, Material material, int submeshIndex) => m_commands.Add("DrawRenderer");
        public void DrawRenderer(Renderer renderer, Material material, int submeshIndex, int shaderPass) => m_commands.Add("DrawRenderer");
        public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest) => m_commands.Add("Blit");
        public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest, Material mat) => m_commands.Add("Blit");
        public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest, Material mat, int pass) => m_commands.Add("Blit");
        public void Blit(Texture source, RenderTargetIdentifier dest) => m_commands.Add("Blit");
        public void Blit(Texture source, RenderTargetIdentifier dest, Material mat) => m_commands.Add("Blit");
        public void GetTemporaryRT(int nameID, int width, int height) => m_commands.Add("GetTemporaryRT");
        public void GetTemporaryRT(int nameID, int width, int height, int depthBuffer) => m_commands.Add("GetTemporaryRT");
        public void GetTemporaryRT(int nameID, int width, int height, int depthBuffer, FilterMode filter) => m_commands.Add("GetTemporaryRT");
        public void GetTemporaryRT(int nameID, int width, int height, int depthBuffer, FilterMode filter, RenderTextureFormat format) => m_commands.Add("GetTemporaryRT");
        public void ReleaseTemporaryRT(int nameID) => m_commands.Add("ReleaseTemporaryRT");
        public void SetRenderTarget(RenderTargetIdentifier rt) => m_commands.Add("SetRenderTarget");
        public void SetRenderTarget(RenderTargetIdentifier color, RenderTargetIdentifier depth) => m_commands.Add("SetRenderTarget");
        public void ClearRenderTarget(bool clearDepth, bool clearColor, Color backgroundColor) => m_commands.Add("ClearRenderTarget");
        public void ClearRenderTarget(bool clearDepth, bool clearColor, Color backgroundColor, float depth) => m_commands.Add("ClearRenderTarget");
        public void SetGlobalTexture(string name, RenderTargetIdentifier value) => m_commands.Add("SetGlobalTexture");
        public void SetGlobalTexture(int nameID, RenderTargetIdentifier value) => m_commands.Add("SetGlobalTexture");
        public void SetGlobalFloat(string name, float value) => m_commands.Add("SetGlobalFloat");
        public void SetGlobalFloat(int nameID, float value) => m_commands.Add("SetGlobalFloat");
        public void SetGlobalVector(string name, Vector4 value) => m_commands.Add("SetGlobalVector");
        public void SetGlobalVector(int nameID, Vector4 value) => m_commands.Add("SetGlobalVector");
        public void SetGlobalColor(string name, Color value) => m_commands.Add("SetGlobalColor");
        public void SetGlobalMatrix(string name, Matrix4x4 value) => m_commands.Add("SetGlobalMatrix");
        public void SetViewProjectionMatrices(Matrix4x4 view, Matrix4x4 proj) => m_commands.Add("SetViewProjectionMatrices");
        public void IssuePluginEvent(IntPtr callback, int eventID) => m_commands.Add("IssuePluginEvent");
    }
}

namespace UnityEngine.UI
{
    public partial class Graphic : Behaviour { public Color color { get; set; } = Color.white; public Material material { get; set; } }
    public partial class MaskableGraphic : Graphic { }
    public partial class Text : MaskableGraphic { public string text { get; set; } = ""; public Font font { get; set; } public int fontSize { get; set; } = 14; }
    public partial class Image : MaskableGraphic { public Sprite sprite { get; set; } public float fillAmount { get; set; } = 1f; }
    public partial class RawImage : MaskableGraphic { public Texture texture { get; set; } public Rect uvRect { get; set; } = new Rect(0, 0, 1, 1); }
    public partial class Selectable : Behaviour { public bool interactable { get; set; } = true; }
    public partial class Button : Selectable
    {
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        public partial class ButtonClickedEvent : Events.UnityEvent { }
    }
    public partial class Canvas : Behaviour { public int sortingOrder { get; set; } public Camera worldCamera { get; set; } }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public partial class UnityEventBase { }
    public partial class UnityEvent : UnityEventBase
    {
        UnityAction m_calls;
        public void AddListener(UnityAction call) => m_calls += call;
        public void RemoveListener(UnityAction call) => m_calls -= call;
        public void RemoveAllListeners() => m_calls = null;
        public void Invoke() => m_calls?.Invoke();
    }
    public partial class UnityEvent<T0> : UnityEventBase
    {
        UnityAction<T0> m_calls;
        public void AddListener(UnityAction<T0> call) => m_calls += call;
        public void RemoveListener(UnityAction<T0> call) => m_calls -= call;
        public void RemoveAllListeners() => m_calls = null;
        public void Invoke(T0 arg0) => m_calls?.Invoke(arg0);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public partial interface ILocalUser { string userName { get; } string id { get; } bool authenticated { get; } }
}
