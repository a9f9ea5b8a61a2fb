/*
 * Moves one line of scrolling text across a UI panel from right to left. CreateLabel sets the font
 * and size, and StatBarrage fills in the text and starts the tween. When the tween ends, the
 * object hides itself and sends OnMoveFinish up to its parents.
 */
using UnityEngine;

/// <summary>
/// 弹幕文本
/// </summary>

[RequireComponent(typeof(TweenPosition), typeof(UILabel))]
public class BarrageLabel : MonoBehaviour
{
    [HideInInspector]
	[SerializeField]
	public UILabel Lable;

    [HideInInspector]
	[SerializeField]
    private TweenPosition _mTweenPos = null;

    private int _mCountryId = 1;
    public int CountryId
    {
        get
        {
            return _mCountryId;
        }
        set
        {
            _mCountryId = value;        
        }
    }

    private float ScreenWidth;
    private float ScreenHeigh;
    private float length;

    void Awake()
    {
        gameObject.name = "BarrageLabel";
        _mTweenPos = GetComponent<TweenPosition>();
        Lable = GetComponent<UILabel>();
        // The view size comes from the UIPanel three parents up. Only half of it is kept, because
        // the start and end positions are measured from the panel centre.
        var ScreenSize = gameObject.transform.parent.parent.parent.GetComponent<UIPanel>().GetViewSize();
        ScreenWidth = (float)ScreenSize.x / 2;
        ScreenHeigh = (float)ScreenSize.y / 2;
    }
    public void PlayerTweenPos(float speed, float size)
    {
        var tempy = Random.Range(ScreenHeigh - size - 10, -ScreenHeigh + size + 10);
        // The start sits just past the right edge by the label's width (fontSize times character
        // count), and the end sits just past the left edge. With half width 640, size 30 and 10
        // characters, it runs from x 940 to x -940, a distance of 1880 units, so speed 20 gives
        // 1880 / 200 = 9.4 s.
        var from = new Vector3(ScreenWidth + size*length,  tempy, 0);
        var to = new Vector3(-length*size - ScreenWidth, tempy, 0);
 
        _mTweenPos.from = from;
        _mTweenPos.to = to;
        
        _mTweenPos.duration = (from - to).magnitude / (speed*10);
        
        _mTweenPos.enabled = true;
        _mTweenPos.PlayForward();
        _mTweenPos.AddOnFinished(() =>
        {
            if(gameObject.activeSelf)
                this.gameObject.SetActive(false);
			SendMessageUpwards("OnMoveFinish", this);
			_mTweenPos.enabled = false;
            _mTweenPos.ResetToBeginning();
        });
    }
    public void StatBarrage(string text, Color c, float speed)
    {
        Lable.text = text;
        Lable.color = c;
        // The width and height come from fontSize, so the size set in CreateLabel decides how
        // large the label is and how far it travels.
        Lable.width = Lable.fontSize * text.Length;
        Lable.height = Lable.fontSize;

        if (!this.gameObject.activeSelf)
            this.gameObject.SetActive(true);
        length = text.Length;
        PlayerTweenPos(speed, Lable.fontSize);
    }
    public void DestoryLabel()
    {
        Object.Destroy(this.gameObject);
    }
    public void CreateLabel(Font font, int fontSize)
    {
        Lable.trueTypeFont = font;
        Lable.ambigiousFont = font;
        Lable.fontSize = fontSize;
    }
}
