/*
 * Drives timed effects on this renderer's material: after firstinterval seconds a play window
 * opens for duration seconds, then reopens every interval plus duration seconds, playNum times.
 * While a window is open, each enabled sub-animation writes into sharedMaterial, so every renderer
 * sharing that material changes too.
 */
using UnityEngine;

/// <summary>
/// This script can change object texture.
/// </summary>
[AddComponentMenu("ArtCode/Texture Animater")]
public class tp_TextureAnimator : MonoBehaviour {
    #region Texture Animater

    /// <summary>
    /// A negative value loops forever, because Update then resets it to 999 each frame.
    /// </summary>
    public int playNum = 5;
	public float firstinterval = 5f;
	/// <summary>
	/// Gap between the end of one window and the start of the next.
	/// </summary>
	public float interval = 2f;
	public float duration = 1f;
	
	//frame sequential animation
	/// <summary>
	/// 帧动画
	/// </summary>
	public SEQUENCE frameSequentialAnimation;
	
	//single tex sequence animation
	/// <summary>
	/// 单图集动画
	/// </summary>
	public SINGLESEQUENCE singleSequenceAnimation;
	
	//Texture offset animation
	/// <summary>
	/// UV动画
	/// </summary>
	public UVANI uvOffsetAnimation;
	
	/// <summary>
	/// UV缩放动画
	/// </summary>
	public UVANI uvScaleAnimation;

    /// <summary>
    /// 设置颜色的类型：MainColor或者TintColor
    /// </summary>
    public setShaderColor shaderColorType;
	
	/// <summary>
	/// 颜色动画
	/// </summary>
	public COLORCHANGER colorChanger;
	
	/// <summary>
	/// 透明度动画
	/// </summary>
	public ALPHACHANGER alphaChanger;

    #endregion Texture Animater
	
	private float scaleX;
	private float scaleY;
	private float offsetX;
	private float offsetY;
	private float _startTime;
    private float IndexY = 0;
    private float oldIndexX = 0;
	private float MainloopTime;
	private float DestroyTime;
	private bool playing;
	private bool HoldFire = true;
	private bool Destroyfoo = true;
	private bool playContinue;
    private bool playLast;

    /// <summary>
    /// Start color index for the current blend; beginning at 1, the first blend runs from colors[1]
    /// toward the next entry.
    /// </summary>
    private int foo = 1;
    private UnityEngine.Color mainColor;
    private float t = 0;
    private float t1 = 0;

    private float localTime = 0;
	private void Start () {
        if (singleSequenceAnimation.useSingleSequence)			//初始化单个tex图集动画
		{
			scaleX = 1f / singleSequenceAnimation.line;
			scaleY = 1f / singleSequenceAnimation.rows;
			GetComponent<Renderer>().sharedMaterial.mainTextureScale = new Vector2(scaleX, scaleY);
			IndexY = 1;
			oldIndexX = 0;
			_startTime = Time.time;
		}
		
		// Read back from the material, so these match the atlas scale if it was just set, or the
		// existing tiling otherwise.
		scaleX = GetComponent<Renderer>().sharedMaterial.mainTextureScale.x;
		scaleY = GetComponent<Renderer>().sharedMaterial.mainTextureScale.y;
		
		// The period must be taken from the configured interval before interval is reused as the
		// countdown to the first start.
		MainloopTime = interval + duration;
		interval = firstinterval;
		// Example: interval 2, duration 1, firstinterval 5 give period 3, so windows open at 5, 8,
		// 11 s and close at 6, 9, 12 s.
		DestroyTime = interval + duration;

        // Equal only when interval equals firstinterval; then playLast keeps playing true at every
        // window end.
        if (MainloopTime == DestroyTime)
        {
            playLast = true;
        }
        if (colorChanger.colors.Length < 2) colorChanger.useColorChanger = false;

        // Converts the inspector's 0 to 255 alpha range to the 0 to 1 color range.
        alphaChanger.alphaMin = alphaChanger.alphaMin / 255;
        alphaChanger.alphaMax = alphaChanger.alphaMax / 255;

        localTime = 0;

		if (playNum < 0)
        {
            playContinue = true;
        }
	}
	
	private void Update () {
        localTime += Time.deltaTime;

        if (playContinue)
        {
            playNum = 999;
        }
		
		if (playNum > 0)
		{
			if (interval >= 0)
			{
				interval -= Time.deltaTime;
				HoldFire = true;
			}

			// On the frame the start countdown reaches zero, playing turns on and UV offsets
			// resume from the material's current values.
			if (interval <= 0 && HoldFire)
			{
				playing = true;
				if (uvOffsetAnimation.useXAnimation)
				{
					if (uvOffsetAnimation.m_materialIndex >= 0 && uvOffsetAnimation.m_materialIndex < GetComponent<Renderer>().sharedMaterials.Length)
					{
						offsetX = GetComponent<Renderer>().sharedMaterials[uvOffsetAnimation.m_materialIndex].mainTextureOffset.x;
					}
					else
					{
						offsetX = GetComponent<Renderer>().sharedMaterial.mainTextureOffset.x;
					}
				}
				if (uvOffsetAnimation.useYAnimation)
				{
					if (uvOffsetAnimation.m_materialIndex >= 0 && uvOffsetAnimation.m_materialIndex < GetComponent<Renderer>().sharedMaterials.Length)
					{
						offsetY = GetComponent<Renderer>().sharedMaterials[uvOffsetAnimation.m_materialIndex].mainTextureOffset.y;
					}
					else
					{
						offsetY = GetComponent<Renderer>().sharedMaterial.mainTextureOffset.y;
					}
				}
				interval = MainloopTime;
				HoldFire = false;
			}

			if (DestroyTime >= 0)
			{
				DestroyTime -= Time.deltaTime;
				Destroyfoo = true;
			}
			
			if (DestroyTime <= 0 && Destroyfoo)
			{
                if (!playLast)
                {
                    playing = false;
                }
				DestroyTime = MainloopTime;
				Destroyfoo = false;
				playNum -= 1;
			}
		}
		else
		{
			playing = false;
		}
		
		if(!playing)
			return;
		
		
        //帧动画
		if (frameSequentialAnimation.useFrameSequentialAni) {
			// Uses global Time.time: at 10 fps with 4 frames, 1.37 s gives 13.7 % 4 = 1.7, so
			// frame 1.
			var i = (int)(Time.time * frameSequentialAnimation.fps % frameSequentialAnimation.frames.Length);
			GetComponent<Renderer>().sharedMaterial.mainTexture = frameSequentialAnimation.frames[i];
		}
		
		//单个图集动画
		if (singleSequenceAnimation.useSingleSequence) {
            var _tmp = Time.time - _startTime;
            var IndexX = (int)(_tmp * singleSequenceAnimation.fps);
		    if (singleSequenceAnimation.line == 1)
		    {
		        // When line is 1, cells step through IndexY only, starting one row in and wrapping
		        // at rows.
		        IndexY = (int) (_tmp*singleSequenceAnimation.fps) + 1;
                IndexY %= singleSequenceAnimation.rows;
                offsetY = -scaleY * IndexY;
                offsetX = 1;
            }
		    else
		    {
                IndexX %= (int)singleSequenceAnimation.line;
                if (oldIndexX > IndexX)
                {
                    IndexY++;
                    IndexY %= singleSequenceAnimation.rows;
                }
                offsetY = -scaleY * IndexY;
                offsetX = scaleX * IndexX;
                oldIndexX = IndexX;
		    }
			GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex", new Vector3(offsetX, offsetY));
		}
		//UV动画
		if (uvOffsetAnimation.useXAnimation) {
			offsetX += Time.deltaTime * uvOffsetAnimation.xScrollSpeed;
			offsetX %= 1;
		}
		if (uvOffsetAnimation.useYAnimation) {
			offsetY += Time.deltaTime * uvOffsetAnimation.yScrollSpeed;
			offsetY %= 1;
		}
		if (uvOffsetAnimation.useXAnimation || uvOffsetAnimation.useYAnimation) {
			Material _m = GetComponent<Renderer>().sharedMaterial;
		    if (uvOffsetAnimation.m_materialIndex >= 0 && uvOffsetAnimation.m_materialIndex < GetComponent<Renderer>().sharedMaterials.Length)
			{
				_m = GetComponent<Renderer>().sharedMaterials[uvOffsetAnimation.m_materialIndex];
			}
			_m.mainTextureOffset = new Vector2(offsetX, offsetY);
		}
		if (uvScaleAnimation.useXAnimation) {
            scaleX = Mathf.Cos(Time.time * uvScaleAnimation.xScrollSpeed);
			// Centers the scaled region: scale 0.6 gives offset 0.2, as cos swings between -1 and
			// 1.
			offsetX = (1f - scaleX) / 2f;
		}
		if (uvScaleAnimation.useYAnimation) {
            scaleY = Mathf.Cos(Time.time * uvScaleAnimation.yScrollSpeed);
			offsetY = (1f - scaleY) / 2f;
		}
		if (uvScaleAnimation.useXAnimation || uvScaleAnimation.useYAnimation) {
			Material _m = GetComponent<Renderer>().sharedMaterial;
			if (uvScaleAnimation.m_materialIndex >= 0 && uvScaleAnimation.m_materialIndex < GetComponent<Renderer>().sharedMaterials.Length)
			{
				_m = GetComponent<Renderer>().sharedMaterials[uvScaleAnimation.m_materialIndex];
			}
			_m.mainTextureScale = new Vector2(scaleX, scaleY);
			_m.mainTextureOffset = new Vector2(offsetX, offsetY);
		}
		if (colorChanger.useColorChanger) {
			if (colorChanger.smooth)
			{
				// Fraction of the color period 1/colorSpeed; with speed 2 and localTime 1.3 s,
				// Repeat gives 0.3 and t is 0.6.
				t = Mathf.Repeat(localTime, 1/colorChanger.colorSpeed) / (1/colorChanger.colorSpeed);
			}
			else
			{
				t = Mathf.Repeat(localTime, 1 / colorChanger.colorSpeed) / colorChanger.colorSpeed;
			}
			
			// t dropping below last frame's value marks a new period, which advances the start
			// color and wraps at the array length.
			if (t<t1) foo = (foo += 1) % colorChanger.colors.Length;
			
            int start = foo;
			int end = (start + 1) % colorChanger.colors.Length;
			if (shaderColorType == setShaderColor.TintColor) 
			{
				mainColor = UnityEngine.Color.Lerp(colorChanger.colors[start], colorChanger.colors[end], t);
				GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor", mainColor);
			}
			else if (shaderColorType == setShaderColor.MainColor)
			{
				GetComponent<Renderer>().sharedMaterial.color = UnityEngine.Color.Lerp(colorChanger.colors[start], colorChanger.colors[end], t);
			}
			
			t1 = t;
		}
		if (alphaChanger.useAlphaChanger && shaderColorType == setShaderColor.TintColor) {
			mainColor = GetComponent<Renderer>().sharedMaterial.GetColor("_TintColor");
		    // Alpha bounces between alphaMin and alphaMax; this runs after the color change, so
		    // its alpha replaces the blended one.
		    mainColor.a = Mathf.PingPong(localTime * alphaChanger.alphaSpeed, alphaChanger.alphaMax - alphaChanger.alphaMin) + alphaChanger.alphaMin;
			GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor", mainColor);
		}
	}
}
