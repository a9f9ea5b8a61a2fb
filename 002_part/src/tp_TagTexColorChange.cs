using UnityEngine;
using System.Collections;

/// <summary>
/// This script can change object(which label darkenTag) material color.
/// </summary>
[AddComponentMenu("ArtCode/Change Color Whith Tag")]
public class tp_TagTexColorChange : MonoBehaviour
{
    /// <summary>
    /// This script destory time. If destoryTime is not greater than 0, it's unlimited.
    /// </summary>
    public float destoryTime = -1f;

    /// <summary>
    /// The objectTag which object's color will change.
    /// </summary>
    public string objectTag = "darkenObject";

    /// <summary>
    /// The firstInterval.
    /// </summary>
    public float firstInterval = 0;

    /// <summary>
    /// The aDuration time.
    /// </summary>
    public float aDurationTime = 5f;

    /// <summary>
    /// The change time.
    /// </summary>
    public float changeTime = 1f;

    /// <summary>
    /// The bDuration time.
    /// </summary>
    public float bDurationTime = 5f;

    /// <summary>
    /// Which one ShaderColor you want change.
    /// </summary>
    public setShaderColor shaderColor;

    /// <summary>
    /// The target color.
    /// </summary>
    public Color targetColor = Color.black;

    /// <summary>
    /// Change back to the original colors in OnDisable.
    /// </summary>
    public bool disableChangeBack = true;
	
	/// <summary>
	/// True will change from B to A, false is A to B.
	/// </summary>
	public bool reverse = false;

    private ArrayList changingColors = new ArrayList();

    private ArrayList orighinalColors = new ArrayList();

    private ArrayList targetColors = new ArrayList();

    private GameObject[] tagObjects;

    /// <summary>
    /// The start change.
    /// </summary>
    private bool startChange = false;

    /// <summary>
    /// The start time.
    /// </summary>
    private float startTime;

    private float aStartTime;
    private float aToBStartTime;
    private float bStartTime;
    private float bToaStartTime;
    private AToBChangeMode changeMode;

    /// <summary>
    /// Also called from OnEnable when disableChangeBack is set, so this setup runs again on each
    /// enable.
    /// </summary>
    void Start()
    {
        // A destoryTime of zero or less keeps the component forever; a positive value removes only
        // this component, not its GameObject.
        if (this.destoryTime > 0)
        {
            Destroy(this, destoryTime);
        }

        this.startTime = Time.time;

        // Destroy takes effect at the end of the frame, so the rest of Start still runs once.
        if (shaderColor == setShaderColor.None)
        {
            Destroy(this);
        }

        try
        {
            // Every tagged object is expected to have a Renderer; the catch covers an undefined
            // tag and also a missing Renderer.
            tagObjects = GameObject.FindGameObjectsWithTag(objectTag);
            foreach (GameObject thisObject in tagObjects)
            {

                Color thisColor;

                if (shaderColor == setShaderColor.MainColor)
                {
                    // sharedMaterial is changed, so every object that shares the material changes
                    // color too.
                    thisColor = thisObject.GetComponent<Renderer>().sharedMaterial.color;
                }
                else
                {
                    thisColor = thisObject.GetComponent<Renderer>().sharedMaterial.GetColor("_TintColor");
                }
                // The three lists are index-aligned with tagObjects and are only ever appended to,
                // so each rerun of Start appends a second set of entries while the lookups keep
                // using the first set.
                changingColors.Add(thisColor);
                orighinalColors.Add(thisColor); //第一个颜色数组
            }
            for (int i = 0; i < changingColors.Count; i++)
            {
                // Every object fades toward the same targetColor.
                targetColors.Add(targetColor); //第二个颜色数组
            }
        }
        catch
        {
            print("darkenTag is not defined!");
            startChange = false;
        }
        if (reverse)
        {
            // reverse starts at the target color and holds it for bDurationTime before fading
            // back.
            changeMode_void(tagObjects, targetColors, AToBChangeMode.BTime, shaderColor, ref bStartTime, ref changeMode);
        }
        else
        {
            changeMode_void(tagObjects, orighinalColors, AToBChangeMode.ATime, shaderColor, ref aStartTime, ref changeMode);	
        }

        startChange = false;
    }

    void Update()
    {
        // After firstInterval the cycle starts; until then the colors stay at the state set in
        // Start.
        if (Time.time - startTime > firstInterval)
        {
            startChange = true;
        }

        if (startChange)
        {
            bool foo = false;
            // The cycle is hold A for aDurationTime, fade over changeTime, hold B for
            // bDurationTime, fade back, and then repeats.
            switch (changeMode)
            {
                case AToBChangeMode.ATime:
                    if (Time.time - aStartTime >= aDurationTime)
                    {
                        changeMode = AToBChangeMode.AToBTime;
                        aToBStartTime = Time.time;
						foo = false;
                    }
                    break;


                case AToBChangeMode.AToBTime:
                    //change the color and set the color when it change is compelete.
                    changingColors = changeTheColors(orighinalColors, targetColors, changingColors, aToBStartTime, changeTime, ref foo);
                    startChangingColors();
                    if (foo)
                    {
                        changeMode_void(tagObjects, targetColors, AToBChangeMode.BTime, shaderColor, ref bStartTime, ref changeMode);
                    }
                    break;


                case AToBChangeMode.BTime:
                    //go back to his original color over a certain amount of time
                    if (Time.time - bStartTime >= bDurationTime)
                    {
                        changeMode = AToBChangeMode.BToATime;
                        bToaStartTime = Time.time;
                    }
                    break;


                case AToBChangeMode.BToATime:
                    changingColors = changeTheColors(targetColors, orighinalColors, changingColors, bToaStartTime, changeTime, ref foo);
                    startChangingColors(); // this sets the actual color of the shader
                    if (foo)
                    {
                        changeMode_void(tagObjects, orighinalColors, AToBChangeMode.ATime, shaderColor, ref aStartTime, ref changeMode);
                    }
                    break;
                default:
                    break;
            }//end switch(changeMode)
        }//end if(startChange)

    }//end method Update()

    /// <summary>
    /// Writes the original colors back to the shared materials; without it they keep whatever tint
    /// they had when disabled.
    /// </summary>
    void OnDisable()
    {
        if (!disableChangeBack)
        {
            return;
        }
        for (int i = 0; i < tagObjects.Length; i++)
        {
            if (shaderColor == setShaderColor.MainColor)
            {
                if (tagObjects[i] != null)
                {
                    tagObjects[i].GetComponent<Renderer>().sharedMaterial.color = (Color) orighinalColors[i];
                }
            }
            else
            {
                if (tagObjects[i] != null)
                {
                    tagObjects[i].GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor",
                        (Color) orighinalColors[i]);
                }
            }
        }
    }

    void OnEnable()
    {
        if (disableChangeBack)
        {
            Start();
        }
    }

    //send the new colors from the ArrayList to the actual materials
    void startChangingColors()
    {
        for (int i = 0; i < tagObjects.Length; i++)
        {
            if (shaderColor == setShaderColor.MainColor)
            {
                if (tagObjects[i] != null)
                {
                    tagObjects[i].GetComponent<Renderer>().sharedMaterial.color = (Color)changingColors[i];
                }
            }
            else
            {
                if (tagObjects[i] != null)
                {
                    tagObjects[i].GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor",
                        (Color) changingColors[i]);
                }
            }
        }
    }

    //these two switch the mode from A to B or B to A
    void changeMode_void(GameObject[] objectArray, ArrayList colorArray, AToBChangeMode changeMode, setShaderColor shaderColor, ref float time, ref AToBChangeMode outChangeMode)
    {
        // colorArray must have at least as many entries as objectArray.
        for (int i = 0; i < objectArray.Length; i++)
        {
            if (shaderColor == setShaderColor.MainColor)
            {
                if (objectArray[i] != null)
                {
                    objectArray[i].GetComponent<Renderer>().sharedMaterial.color = (Color)colorArray[i];
                }
            }
            else
            {
                if (objectArray[i] != null)
                {
                    objectArray[i].GetComponent<Renderer>().sharedMaterial.SetColor("_TintColor", (Color)colorArray[i]);
                }
            }
        }

        outChangeMode = changeMode;
        // The start time of the new phase is stamped here, so the hold timers count from the end
        // of the fade.
        time = Time.time;
    }

    //actually change the colors
    ArrayList changeTheColors(ArrayList startColors, ArrayList endColors, ArrayList mainColors, float startTime, float time, ref bool foo)
    {

        // Fraction of the fade that has passed, e.g. 0.5 s into a changeTime of 1 gives 0.5; a
        // changeTime of 0 completes at once.
        float changeRate = (Time.time - startTime) / time;

        if (changeRate >= 1)
        {
            foo = true;
        }
        else
        {
            for (int i = 0; i < mainColors.Count; i++)
            {
                mainColors[i] = Color.Lerp((Color) startColors[i], (Color) endColors[i], changeRate);
            }
            foo = false;
        }

        return mainColors;
    }//end method changeTheColors
}//end class tp_TagTexColorChange
