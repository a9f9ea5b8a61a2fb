// NGUI 3.x stand-in: EventDelegate, NGUITools, NGUIText and Localization, written from the
// client's calls (the client's copy adds StopSound, mListener and SetFindShaderDelegate).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>A callback kept in a list, such as a button's onClick or a tween's onFinished.</summary>
[Serializable]
public class EventDelegate
{
	public delegate void Callback();
	[SerializeField] MonoBehaviour mTarget;
	[SerializeField] string mMethodName;
	Callback mCachedCallback;
	public bool oneShot = false;

	public EventDelegate() { }
	public EventDelegate(Callback call) { Set(call); }
	public EventDelegate(MonoBehaviour target, string methodName) { mTarget = target; mMethodName = methodName; }

	public MonoBehaviour target { get { return mTarget; } }
	public string methodName { get { return mMethodName; } }
	public bool isValid { get { return mCachedCallback != null || (mTarget != null && !string.IsNullOrEmpty(mMethodName)); } }
	public bool isEnabled { get { return mTarget == null || mTarget.enabled; } }

	void Set(Callback call)
	{
		mCachedCallback = call;
		if (call != null) { mTarget = call.Target as MonoBehaviour; mMethodName = call.Method.Name; }
	}

	/// <summary>Calls the delegate; false when it has nothing to call.</summary>
	public bool Execute()
	{
		if (mCachedCallback != null) { mCachedCallback(); return true; }
		if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
		// Only a method with no parameters is looked up, and no parameters are passed, whereas
		// NGUI's EventDelegate can also call methods that take parameters.
		MethodInfo m = mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
		if (m == null) return false;
		m.Invoke(mTarget, null);
		return true;
	}
	public void Clear() { mTarget = null; mMethodName = null; mCachedCallback = null; }

	bool Same(Callback call) { return mCachedCallback != null ? mCachedCallback == call : call != null && mTarget == call.Target as MonoBehaviour && mMethodName == call.Method.Name; }

	/// <summary>Runs every delegate of the list, dropping the one-shot ones after their call.</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		for (int i = 0; i < list.Count; )
		{
			EventDelegate del = list[i];
			if (del == null) { list.RemoveAt(i); continue; }
			del.Execute();
			if (i >= list.Count) break;
			if (list[i] != del) continue;
			if (del.oneShot) { list.RemoveAt(i); continue; }
			++i;
		}
	}
	public static bool IsValid(List<EventDelegate> list)
	{
		if (list != null) foreach (EventDelegate del in list) if (del != null && del.isValid) return true;
		return false;
	}
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		var del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}
	public static void Set(List<EventDelegate> list, EventDelegate del) { if (list != null) { list.Clear(); list.Add(del); } }
	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return Add(list, callback, false); }
	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		foreach (EventDelegate d in list) if (d != null && d.Same(callback)) return d;
		var del = new EventDelegate(callback) { oneShot = oneShot };
		list.Add(del);
		return del;
	}
	public static void Add(List<EventDelegate> list, EventDelegate ev) { Add(list, ev, ev.oneShot); }
	public static void Add(List<EventDelegate> list, EventDelegate ev, bool oneShot)
	{
		if (list == null || ev == null || list.Contains(ev)) return;
		ev.oneShot = oneShot;
		list.Add(ev);
	}
	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; ++i)
			if (list[i] != null && list[i].Same(callback)) { list.RemoveAt(i); return true; }
		return false;
	}
	public static bool Remove(List<EventDelegate> list, EventDelegate ev) { return list != null && list.Remove(ev); }
}

/// <summary>NGUI's helpers for objects, layers, cameras and sound.</summary>
public static class NGUITools
{
	public delegate Shader FindShaderDelegate(string name);
	static FindShaderDelegate mFindShader;
	static float mGlobalVolume = 1f;
	/// <summary>The listener that 2D UI sounds play on; made on first use.</summary>
	public static AudioListener mListener;

	/// <summary>
	/// The volume starts at 1 and is never read back from the "Sound" PlayerPrefs key, whereas NGUI
	/// loads that saved value on first read, so a volume saved in an earlier session has no effect
	/// here.
	/// </summary>
	public static float soundVolume
	{
		get { return mGlobalVolume; }
		set { mGlobalVolume = value; PlayerPrefs.SetFloat("Sound", value); }
	}

	/// <summary>Shaders are found through the client's resource manager when it sets a finder.</summary>
	public static void SetFindShaderDelegate(FindShaderDelegate finder) { mFindShader = finder; }
	public static Shader FindShader(string name) { return mFindShader != null ? mFindShader(name) : Shader.Find(name); }

	static AudioSource ListenerSource()
	{
		if (mListener == null || !mListener.enabled || !mListener.gameObject.activeInHierarchy)
		{
			mListener = UnityEngine.Object.FindObjectOfType(typeof(AudioListener)) as AudioListener;
			if (mListener == null)
			{
				Camera cam = Camera.main;
				if (cam == null) cam = UnityEngine.Object.FindObjectOfType(typeof(Camera)) as Camera;
				GameObject host = cam != null ? cam.gameObject : new GameObject("Audio Listener");
				mListener = host.AddComponent<AudioListener>();
			}
		}
		AudioSource source = mListener.GetComponent<AudioSource>();
		if (source == null) source = mListener.gameObject.AddComponent<AudioSource>();
		return source;
	}
	public static AudioSource PlaySound(AudioClip clip) { return PlaySound(clip, 1f, 1f); }
	public static AudioSource PlaySound(AudioClip clip, float volume) { return PlaySound(clip, volume, 1f); }
	/// <summary>Plays a 2D sound on the listener; null when muted or nothing to play.</summary>
	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
	{
		volume *= soundVolume;
		if (clip == null || volume <= 0.01f) return null;
		AudioSource source = ListenerSource();
		source.pitch = pitch;
		source.PlayOneShot(clip, volume);
		return source;
	}
	/// <summary>Stops the listener's source when it is playing this clip.</summary>
	public static void StopSound(AudioClip clip)
	{
		if (clip == null || mListener == null) return;
		AudioSource source = mListener.GetComponent<AudioSource>();
		if (source != null && (source.clip == null || source.clip == clip)) source.Stop();
	}

	public static GameObject AddChild(GameObject parent) { return AddChild(parent, true); }
	/// <summary>
	/// The undo argument is ignored, whereas NGUI registers the created object with the editor's
	/// undo in the Unity editor.
	/// </summary>
	public static GameObject AddChild(GameObject parent, bool undo)
	{
		var go = new GameObject();
		Attach(parent, go);
		return go;
	}
	/// <summary>Instantiates prefab under parent with a reset local transform.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = UnityEngine.Object.Instantiate(prefab) as GameObject;
		if (go != null) { go.name = prefab.name; Attach(parent, go); }
		return go;
	}
	public static T AddChild<T>(GameObject parent) where T : Component
	{
		GameObject go = AddChild(parent);
		go.name = typeof(T).Name;
		return go.AddComponent<T>();
	}
	static void Attach(GameObject parent, GameObject go)
	{
		if (parent == null) return;
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
	}
	public static T AddMissingComponent<T>(this GameObject go) where T : Component
	{
		T comp = go.GetComponent<T>();
		return comp != null ? comp : go.AddComponent<T>();
	}

	public static bool GetActive(Behaviour mb) { return mb != null && mb.enabled && mb.gameObject.activeInHierarchy; }
	public static bool GetActive(GameObject go) { return go != null && go.activeInHierarchy; }
	public static void SetActive(GameObject go, bool state) { if (go != null) go.SetActive(state); }
	public static void SetActive(GameObject go, bool state, bool compatibilityMode) { SetActive(go, state); }
	public static void SetLayer(GameObject go, int layer)
	{
		go.layer = layer;
		foreach (Transform child in go.transform) SetLayer(child.gameObject, layer);
	}

	/// <summary>The camera whose culling mask draws this layer.</summary>
	public static Camera FindCameraForLayer(int layer)
	{
		int mask = 1 << layer;
		foreach (UICamera uc in UICamera.list)
		{
			Camera c = uc != null ? uc.cachedCamera : null;
			if (c != null && (c.cullingMask & mask) != 0) return c;
		}
		Camera main = Camera.main;
		if (main != null && (main.cullingMask & mask) != 0) return main;
		foreach (Camera c in Camera.allCameras) if ((c.cullingMask & mask) != 0) return c;
		return null;
	}
	public static T FindInParents<T>(GameObject go) where T : Component { return go != null ? go.GetComponentInParent<T>() : null; }
	public static T FindInParents<T>(Transform trans) where T : Component { return trans != null ? trans.gameObject.GetComponentInParent<T>() : null; }

	/// <summary>Detaches and destroys an object, a GameObject at once leaving its parent.</summary>
	public static void Destroy(UnityEngine.Object obj)
	{
		// Unity's Destroy is used even outside play mode, whereas NGUI calls DestroyImmediate when
		// the application is not playing.
		if (obj == null) return;
		if (obj is Transform t) obj = t.gameObject;
		if (obj is GameObject go) go.transform.parent = null;
		UnityEngine.Object.Destroy(obj);
	}
	public static void DestroyImmediate(UnityEngine.Object obj) { if (obj != null) UnityEngine.Object.DestroyImmediate(obj); }
}

/// <summary>NGUI's text helpers: colour codes and the character measure the labels use.</summary>
public static class NGUIText
{
	public enum Alignment { Automatic, Left, Center, Right, Justified }

	/// <summary>Width of one character: full size for wide (CJK) characters, half otherwise.</summary>
	public static float GetGlyphWidth(char ch, int fontSize) { return ch >= 0x2E80 ? fontSize : fontSize * 0.5f; }

	/// <summary>Size of text printed at fontSize, wrapped at wrapWidth.</summary>
	public static Vector2 CalculatePrintedSize(string text, int fontSize, int spacingX, int spacingY, float wrapWidth)
	{
		if (string.IsNullOrEmpty(text)) return Vector2.zero;
		float maxX = 0f, x = 0f;
		int lines = 1;
		foreach (char ch in text)
		{
			if (ch == '\n') { maxX = Mathf.Max(maxX, x); x = 0f; ++lines; continue; }
			float w = GetGlyphWidth(ch, fontSize) + spacingX;
			if (x > 0f && x + w > wrapWidth) { maxX = Mathf.Max(maxX, x); x = 0f; ++lines; }
			x += w;
		}
		maxX = Mathf.Max(maxX, x);
		return new Vector2(maxX, lines * fontSize + (lines - 1) * spacingY);
	}

	/// <summary>Removes [rrggbb], [-], [b] style codes.</summary>
	public static string StripSymbols(string text)
	{
		if (string.IsNullOrEmpty(text) || text.IndexOf('[') < 0) return text;
		var sb = new StringBuilder(text.Length);
		for (int i = 0; i < text.Length; )
		{
			int len = SymbolLength(text, i);
			if (len > 0) { i += len; continue; }
			sb.Append(text[i++]);
		}
		return sb.ToString();
	}
	static int SymbolLength(string text, int i)
	{
		if (text[i] != '[') return 0;
		int close = text.IndexOf(']', i);
		if (close < 0) return 0;
		string code = text.Substring(i + 1, close - i - 1);
		if (code == "-" || code == "b" || code == "/b" || code == "i" || code == "/i" || code == "u" || code == "/u" || code == "s" || code == "/s" || code == "c" || code == "/c" || code == "/url") return close - i + 1;
		if (code.StartsWith("url=")) return close - i + 1;
		if ((code.Length == 6 || code.Length == 8) && IsHex(code)) return close - i + 1;
		return 0;
	}
	static bool IsHex(string s) { foreach (char c in s) if (!Uri.IsHexDigit(c)) return false; return true; }

	public static string EncodeColor(Color c) { return EncodeColor24(c); }
	public static string EncodeColor(string text, Color c) { return "[" + EncodeColor24(c) + "]" + text + "[-]"; }
	public static string EncodeColor24(Color c)
	{
		Color32 c32 = c;
		return c32.r.ToString("X2") + c32.g.ToString("X2") + c32.b.ToString("X2");
	}
}

/// <summary>NGUI's localization: a key-to-text dictionary per language.</summary>
public static class Localization
{
	public delegate byte[] LoadFunction(string path);
	public delegate void OnLocalizeNotification();
	public static OnLocalizeNotification onLocalize;
	static readonly Dictionary<string, string> mDictionary = new Dictionary<string, string>();
	static string mLanguage = "";

	public static Dictionary<string, string> dictionary { get { return mDictionary; } }
	public static string language
	{
		get { return mLanguage; }
		// Setting a new name only stores it and raises onLocalize, whereas NGUI loads that
		// language's text when the language changes. The dictionary keeps its old entries until
		// Set fills it.
		set { if (mLanguage == value) return; mLanguage = value; if (onLocalize != null) onLocalize(); }
	}
	public static void Set(string languageName, Dictionary<string, string> dict)
	{
		mDictionary.Clear();
		foreach (var kv in dict) mDictionary[kv.Key] = kv.Value;
		mLanguage = languageName;
		if (onLocalize != null) onLocalize();
	}
	public static string Get(string key) { string val; return key != null && mDictionary.TryGetValue(key, out val) ? val : key; }
	public static bool Exists(string key) { return key != null && mDictionary.ContainsKey(key); }
}
