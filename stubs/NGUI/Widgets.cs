// NGUI 3.x stand-in (the client's UI library, not in the first commit): widgets, atlases, fonts,
// panels and the UI root, written from the client's calls. Widgets keep the values set on them and
// lay text out by a plain character count; nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Base of widgets and panels: a cached transform and an alpha.</summary>
public abstract class UIRect : MonoBehaviour
{
	Transform mTrans;
	GameObject mGo;
	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }
	public GameObject cachedGameObject { get { if (mGo == null) mGo = gameObject; return mGo; } }
	public abstract float alpha { get; set; }
	public virtual float finalAlpha { get { UIRect parent = parentRect; return parent != null ? parent.finalAlpha * alpha : alpha; } }
	public UIRect parentRect { get { Transform p = cachedTransform.parent; return p != null ? NGUITools.FindInParents<UIRect>(p.gameObject) : null; } }
	public UIRoot root { get { return NGUITools.FindInParents<UIRoot>(cachedGameObject); } }
}

/// <summary>Anything with a size, colour and depth that a panel would draw.</summary>
public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
	public delegate void OnDimensionsChanged();
	public delegate void OnPostFillCallback(UIWidget widget, int bufferOffset, List<Vector3> verts, List<Vector2> uvs, List<Color> cols);
	public delegate bool HitCheck(Vector3 worldPos);

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;
	protected Material mMat;
	protected Shader mShader;
	public OnDimensionsChanged onChange;
	public bool autoResizeBoxCollider = false;

	public Color color { get { return mColor; } set { mColor = value; } }
	public override float alpha { get { return mColor.a; } set { mColor.a = value; } }
	public bool isVisible { get { return enabled && cachedGameObject.activeInHierarchy && finalAlpha > 0.001f; } }
	public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
	public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }
	public virtual int minWidth { get { return 2; } }
	public virtual int minHeight { get { return 2; } }
	public int width { get { return mWidth; } set { SetDimensions(value, mHeight); } }
	public int height { get { return mHeight; } set { SetDimensions(mWidth, value); } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public virtual Material material { get { return mMat; } set { mMat = value; } }
	/// <summary>
	/// Setting mainTexture on a plain widget is silently ignored here, whereas NGUI's UIWidget
	/// throws NotImplementedException.
	/// </summary>
	public virtual Texture mainTexture { get { return mMat != null ? mMat.mainTexture : null; } set { } }
	public virtual Shader shader { get { return mMat != null ? mMat.shader : mShader; } set { mShader = value; } }
	public UIPanel panel { get { return NGUITools.FindInParents<UIPanel>(cachedGameObject); } }
	public Vector3[] localCorners
	{
		get
		{
			Vector2 offset = pivotOffset;
			float x0 = -offset.x * mWidth, y0 = -offset.y * mHeight;
			return new[] { new Vector3(x0, y0), new Vector3(x0, y0 + mHeight), new Vector3(x0 + mWidth, y0 + mHeight), new Vector3(x0 + mWidth, y0) };
		}
	}
	public Vector3[] worldCorners
	{
		get { Vector3[] c = localCorners; for (int i = 0; i < 4; i++) c[i] = cachedTransform.TransformPoint(c[i]); return c; }
	}

	public void SetDimensions(int w, int h)
	{
		w = Mathf.Max(w, minWidth); h = Mathf.Max(h, minHeight);
		if (w == mWidth && h == mHeight) return;
		mWidth = w; mHeight = h;
		OnResize();
		if (autoResizeBoxCollider) ResizeCollider();
		if (onChange != null) onChange();
	}
	public void ResizeCollider()
	{
		BoxCollider box = GetComponent<BoxCollider>();
		if (box != null) box.size = new Vector3(mWidth, mHeight, box.size.z);
	}
	public virtual void MakePixelPerfect()
	{
		Vector3 pos = cachedTransform.localPosition;
		cachedTransform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), Mathf.Round(pos.z));
	}
	/// <summary>
	/// Empty here. In NGUI this flags the widget so that its panel rebuilds the geometry; this stub
	/// draws nothing, so nothing is rebuilt.
	/// </summary>
	public virtual void MarkAsChanged() { }
	protected virtual void OnResize() { }
}

/// <summary>Text widget. Sizes come from NGUIText's character measure.</summary>
public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline, Outline8 }
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }
	public enum Crispness { Never, OnDesktop, Always }

	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	[SerializeField] Font mTrueTypeFont;
	[SerializeField] UIFont mFont;
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
	public bool applyGradient = false;
	public Color gradientTop = Color.white;
	public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
	public Crispness keepCrispWhenShrunk = Crispness.OnDesktop;
	public FontStyle fontStyle = FontStyle.Normal;
	public int spacingX = 0;
	public int spacingY = 0;
	public bool supportEncoding = true;
	Vector2 mPrinted;

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; ProcessText(); }
	}
	public int fontSize { get { return mFontSize; } set { mFontSize = Mathf.Clamp(value, 0, 256); ProcessText(); } }
	public Font trueTypeFont { get { return mTrueTypeFont; } set { mTrueTypeFont = value; mFont = null; } }
	public UIFont bitmapFont { get { return mFont; } set { mFont = value; mTrueTypeFont = null; } }
	public UnityEngine.Object ambigiousFont
	{
		get { return mFont != null ? (UnityEngine.Object)mFont : mTrueTypeFont; }
		set { if (value is UIFont bf) bitmapFont = bf; else trueTypeFont = value as Font; }
	}
	public Overflow overflowMethod { get { return mOverflow; } set { mOverflow = value; ProcessText(); } }

	/// <summary>Measures the text and resizes the label as its overflow method asks.</summary>
	public void ProcessText()
	{
		float wrap = mOverflow == Overflow.ResizeFreely ? 100000f : mWidth;
		mPrinted = NGUIText.CalculatePrintedSize(supportEncoding ? NGUIText.StripSymbols(mText) : mText, mFontSize, spacingX, spacingY, wrap);
		if (mOverflow == Overflow.ResizeFreely) { mWidth = Mathf.Max(minWidth, Mathf.CeilToInt(mPrinted.x)); mHeight = Mathf.Max(minHeight, Mathf.CeilToInt(mPrinted.y)); }
		else if (mOverflow == Overflow.ResizeHeight) mHeight = Mathf.Max(minHeight, Mathf.CeilToInt(mPrinted.y));
	}
	/// <summary>
	/// Empty here. NGUI copies the label's font, size, spacing and alignment into NGUIText before
	/// it measures or prints.
	/// </summary>
	public void UpdateNGUIText() { }
	protected override void OnResize() { if (mOverflow != Overflow.ClampContent && mOverflow != Overflow.ShrinkContent) ProcessText(); }
	public override void MakePixelPerfect() { ProcessText(); base.MakePixelPerfect(); }
}

/// <summary>One sprite's rectangle inside an atlas.</summary>
[Serializable]
public class UISpriteData
{
	public string name = "Sprite";
	public int x, y, width, height;
	public int paddingLeft, paddingRight, paddingTop, paddingBottom;
}

/// <summary>A texture holding many named sprites.</summary>
public class UIAtlas : MonoBehaviour
{
	[SerializeField] Material material;
	[SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();
	[SerializeField] UIAtlas mReplacement;

	public Material spriteMaterial { get { return mReplacement != null ? mReplacement.spriteMaterial : material; } set { material = value; } }
	public Texture texture { get { return spriteMaterial != null ? spriteMaterial.mainTexture : null; } }
	public List<UISpriteData> spriteList { get { return mReplacement != null ? mReplacement.spriteList : mSprites; } set { mSprites = value; } }
	public UIAtlas replacement { get { return mReplacement; } set { mReplacement = value; } }

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (UISpriteData s in spriteList) if (s.name == name) return s;
		return null;
	}
	/// <summary>
	/// Empty here. NGUI's version refreshes the active sprites and labels that use this atlas, and
	/// its replacement.
	/// </summary>
	public void MarkAsChanged() { }
}

/// <summary>A bitmap font, or a wrapper of a dynamic font.</summary>
public class UIFont : MonoBehaviour
{
	[SerializeField] Font mDynamicFont;
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] Material mMat;
	[SerializeField] UIFont mReplacement;
	public bool isDynamic { get { return mDynamicFont != null; } }
	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public Material material { get { return mMat; } set { mMat = value; } }
	public UIFont replacement { get { return mReplacement; } set { mReplacement = value; } }
	/// <summary>
	/// Empty here. NGUI's version refreshes the labels that use this font, and its replacement.
	/// </summary>
	public void MarkAsChanged() { }
}

/// <summary>Base of sprites and textures: fill and flip settings.</summary>
public abstract class UIBasicSprite : UIWidget
{
	public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
	public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }
	public enum Flip { Nothing, Horizontally, Vertically, Both }
	[SerializeField] protected Type mType = Type.Simple;
	[SerializeField] protected FillDirection mFillDirection = FillDirection.Radial360;
	[Range(0f, 1f)] [SerializeField] protected float mFillAmount = 1.0f;
	[SerializeField] protected Flip mFlip = Flip.Nothing;
	public virtual Type type { get { return mType; } set { mType = value; } }
	public FillDirection fillDirection { get { return mFillDirection; } set { mFillDirection = value; } }
	public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
	public Flip flip { get { return mFlip; } set { mFlip = value; } }
}

/// <summary>A sprite taken from an atlas by name.</summary>
public class UISprite : UIBasicSprite
{
	[SerializeField] UIAtlas mAtlas;
	[SerializeField] string mSpriteName;
	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }
	public bool isValid { get { return GetAtlasSprite() != null; } }
	public override Material material { get { return mAtlas != null ? mAtlas.spriteMaterial : null; } set { } }
	public override Texture mainTexture { get { return mAtlas != null ? mAtlas.texture : null; } set { } }
	public UISpriteData GetAtlasSprite() { return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null; }
	/// <summary>Takes the sprite's own size from the atlas.</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		UISpriteData sp = GetAtlasSprite();
		if (sp != null && (mType == Type.Simple || mType == Type.Filled))
			SetDimensions(sp.width + sp.paddingLeft + sp.paddingRight, sp.height + sp.paddingTop + sp.paddingBottom);
	}
}

/// <summary>A widget showing a whole texture. The client's copy loads textures by URI through a hook.</summary>
public class UITexture : UIBasicSprite
{
	public delegate void OnUriMainTextureChange(UITexture tex, string oldUri, string newUri);
	/// <summary>Called whenever a texture's URI changes; its owner loads the image.</summary>
	public static OnUriMainTextureChange gOnUriTextureChanged;

	[SerializeField] Rect mRect = new Rect(0f, 0f, 1f, 1f);
	[SerializeField] Texture mTexture;
	string mUri = "";
	public override Texture mainTexture { get { return mTexture != null ? mTexture : mMat != null ? mMat.mainTexture : null; } set { mTexture = value; } }
	public Rect uvRect { get { return mRect; } set { mRect = value; } }

	public void SetUriMainTexture(string uri)
	{
		string old = mUri;
		mUri = uri;
		if (gOnUriTextureChanged != null) gOnUriTextureChanged(this, old, uri);
	}
	/// <summary>Takes the texture's size.</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		Texture tex = mainTexture;
		if (tex != null) SetDimensions(Mathf.RoundToInt(tex.width * mRect.width), Mathf.RoundToInt(tex.height * mRect.height));
	}
}

/// <summary>A batch of geometry a panel hands to the renderer.</summary>
public class UIDrawCall : MonoBehaviour
{
	public enum Clipping { None = 0, TextureMask = 1, SoftClip = 3, ConstrainButDontClip = 4 }
	public delegate void OnRenderCallback(Material mat);
	public int renderQueue;
	public UIPanel panel;
}

/// <summary>Collects the widgets under it; its depth orders dialogs.</summary>
public class UIPanel : UIRect
{
	public enum RenderQueue { Automatic, StartAt, Explicit }
	public delegate void OnGeometryUpdated();
	public delegate void OnClippingMoved(UIPanel panel);
	public static List<UIPanel> list = new List<UIPanel>();

	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[SerializeField] Vector2 mClipOffset = Vector2.zero;
	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int startingRenderQueue = 3000;
	public int sortingOrder = 0;
	public Vector2 clipSoftness = new Vector2(4f, 4f);
	public List<UIDrawCall> drawCalls = new List<UIDrawCall>();
	public OnGeometryUpdated onGeometryUpdated;
	public OnClippingMoved onClipMove;

	public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
	public int depth { get { return mDepth; } set { if (mDepth == value) return; mDepth = value; list.Sort((a, b) => a.mDepth.CompareTo(b.mDepth)); } }
	public UIDrawCall.Clipping clipping { get { return mClipping; } set { mClipping = value; } }
	public bool hasClipping { get { return mClipping == UIDrawCall.Clipping.SoftClip || mClipping == UIDrawCall.Clipping.TextureMask; } }
	public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }
	public Vector4 finalClipRegion { get { return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w); } }
	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set { if (mClipOffset == value) return; mClipOffset = value; if (onClipMove != null) onClipMove(this); }
	}
	public List<UIWidget> widgets { get { var l = new List<UIWidget>(); foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true)) if (w.panel == this) l.Add(w); return l; } }

	/// <summary>The clipped area when clipping, otherwise the screen.</summary>
	public Vector2 GetViewSize()
	{
		if (mClipping != UIDrawCall.Clipping.None) return new Vector2(mClipRange.z - clipSoftness.x * 2f, mClipRange.w - clipSoftness.y * 2f);
		UIRoot rt = root;
		float scale = rt != null ? rt.pixelSizeAdjustment : 1f;
		return new Vector2(Screen.width * scale, Screen.height * scale);
	}
	public void Refresh() { if (onGeometryUpdated != null) onGeometryUpdated(); }
	public static int CompareFunc(UIPanel a, UIPanel b) { return a.mDepth.CompareTo(b.mDepth); }

	protected virtual void OnEnable() { if (!list.Contains(this)) { list.Add(this); list.Sort(CompareFunc); } }
	protected virtual void OnDisable() { list.Remove(this); }
}

/// <summary>The top of a UI: scales everything under it to a virtual screen height.</summary>
public class UIRoot : MonoBehaviour
{
	public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }
	public static List<UIRoot> list = new List<UIRoot>();
	public Scaling scalingStyle = Scaling.Flexible;
	public int manualWidth = 1280;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;
	public bool fitWidth = false;
	public bool fitHeight = true;

	/// <summary>The virtual height the UI is laid out for.</summary>
	public int activeHeight
	{
		get
		{
			// ConstrainedOnMobiles falls through to the constrained branches on every platform
			// here. NGUI's UIRoot treats it as Flexible when not running on a mobile device.
			if (scalingStyle == Scaling.Flexible) return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight);
			if (fitWidth && !fitHeight) return Mathf.RoundToInt(manualWidth * (float)Screen.height / Mathf.Max(1, Screen.width));
			// When fitWidth and fitHeight are both set, this always gives manualHeight. NGUI's
			// UIRoot instead chooses between manualHeight and the width-fitted height by comparing
			// the screen's aspect with manualWidth over manualHeight.
			return manualHeight;
		}
	}
	public float pixelSizeAdjustment { get { return GetPixelSizeAdjustment(Screen.height); } }
	public float GetPixelSizeAdjustment(int height) { return height > 0 ? (float)activeHeight / height : 1f; }
	public static float GetPixelSizeAdjustment(GameObject go)
	{
		UIRoot r = NGUITools.FindInParents<UIRoot>(go);
		return r != null ? r.pixelSizeAdjustment : 1f;
	}
	public void UpdateScale()
	{
		float size = 2f / Mathf.Max(1, activeHeight);
		transform.localScale = new Vector3(size, size, size);
	}
	protected virtual void Awake() { }
	protected virtual void OnEnable() { list.Add(this); }
	protected virtual void OnDisable() { list.Remove(this); }
	protected virtual void Start() { UpdateScale(); }
}

/// <summary>NGUI's math helpers that the widgets use.</summary>
public static class NGUIMath
{
	public static Vector2 GetPivotOffset(UIWidget.Pivot pv)
	{
		Vector2 v = Vector2.zero;
		if (pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Bottom) v.x = 0.5f;
		else if (pv == UIWidget.Pivot.TopRight || pv == UIWidget.Pivot.Right || pv == UIWidget.Pivot.BottomRight) v.x = 1f;
		if (pv == UIWidget.Pivot.Left || pv == UIWidget.Pivot.Center || pv == UIWidget.Pivot.Right) v.y = 0.5f;
		else if (pv == UIWidget.Pivot.TopLeft || pv == UIWidget.Pivot.Top || pv == UIWidget.Pivot.TopRight) v.y = 1f;
		return v;
	}

	/// <summary>Bounds of the widgets under content, in relativeTo's space.</summary>
	public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
	{
		UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>();
		if (widgets.Length == 0) return new Bounds(Vector3.zero, Vector3.zero);
		bool first = true;
		Bounds b = new Bounds();
		foreach (UIWidget w in widgets)
		{
			if (!w.enabled) continue;
			foreach (Vector3 c in w.worldCorners)
			{
				Vector3 p = relativeTo.InverseTransformPoint(c);
				if (first) { b = new Bounds(p, Vector3.zero); first = false; }
				else b.Encapsulate(p);
			}
		}
		return b;
	}
	public static Bounds CalculateRelativeWidgetBounds(Transform trans) { return CalculateRelativeWidgetBounds(trans, trans); }
}
