/*
 * Drives an item-slot widget built from an item icon, numbered layer sprites, a clock sprite, a
 * selection sprite, a label and a background. Init runs once, guarded by mInited, from Awake or
 * StartActive; it fills any unassigned sprite reference by name, from this object or a
 * breadth-first search of its descendants, and then calls Reset to hide everything. The setters
 * then enable and configure single sprites, and StartActive turns the icon, layers and label back
 * on after a Reset.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIItemSlot : MonoBehaviour
{
    public UISprite iconItem;
    public UISprite iconClock;
    /// <summary>
    /// Indexed by the integer value of PHASE_LAYER in EnableCover and SetCover; element 0 also
    /// serves as the quality frame.
    /// </summary>
    public UISprite[] iconLayer = new UISprite[6];
    public UIWidget background;
    public UILabel label;
    public UISprite selectedSp;
    /// <summary>
    /// Set the first time Init runs, after which every call to Init returns at once.
    /// </summary>
    [HideInInspector]
    public bool mInited = false;

    /// <summary>
    /// Load Component
    /// </summary>
    void Awake()
    {
        // StartActive also calls Init, so whichever runs first does the lookup.
        Init();
    }

    /// <summary>
    /// Init Components
    /// </summary>
    void Init()
    {
        if (!mInited)
        {
            mInited = true;

            // Grows the array to at least six entries so indices 0 to 5 exist; a null array
            // becomes six nulls and a longer one keeps its extra entries.
            System.Array.Resize(ref iconLayer, System.Math.Max(6, iconLayer == null ? 0 : iconLayer.Length));
            string sName;
            for (int i = 0; i < 6; i++)
            {
                if (iconLayer[i] == null)
                {
                    // For example, i = 2 looks for an object named IconLayer2.
                    sName = string.Format("IconLayer{0}", i);
                    if (gameObject.name == sName)
                    {
                        iconLayer[i] = gameObject.GetComponent<UISprite>();
                        continue;
                    }
                    else
                    {
                        // Breadth-first search: each dequeued object's children are checked by
                        // name and queued, so the shallowest match wins; a match without a
                        // UISprite leaves the entry null and the search keeps going.
                        Queue<GameObject> children = new Queue<GameObject>();
                        children.Enqueue(gameObject);
                        while (children.Count > 0 && iconLayer[i] == null)
                        {
                            GameObject child = children.Dequeue();
                            for (int childIdx = 0; childIdx < child.transform.childCount; ++childIdx)
                            {
                                GameObject go = child.transform.GetChild(childIdx).gameObject;
                                if (go.name == sName)
                                {
                                    iconLayer[i] = go.GetComponent<UISprite>();
                                    break;
                                }
                                children.Enqueue(go);
                            }
                        }
                    }
                }

                // The layer's object is made active here, because visibility is later toggled
                // through the sprite's enabled flag, starting with Reset.
                if ((bool)iconLayer[i] && !iconLayer[i].gameObject.activeSelf)
                {
                    iconLayer[i].gameObject.SetActive(true);
                }
            }

            if ((bool)iconItem && !iconItem.gameObject.activeSelf)
            {
                iconItem.gameObject.SetActive(true);
            }

            // Same name lookup as for the layers, for an object named IconClock.
            if (iconClock == null)
            {
                sName = "IconClock";
                if (gameObject.name == sName)
                {
                    iconClock = gameObject.GetComponent<UISprite>();
                }
                else
                {
                    Queue<GameObject> children = new Queue<GameObject>();
                    children.Enqueue(gameObject);
                    while (children.Count > 0 && iconClock == null)
                    {
                        GameObject child = children.Dequeue();
                        for (int childIdx = 0; childIdx < child.transform.childCount; ++childIdx)
                        {
                            GameObject go = child.transform.GetChild(childIdx).gameObject;
                            if (go.name == sName)
                            {
                                iconClock = go.GetComponent<UISprite>();
                                break;
                            }
                            children.Enqueue(go);
                        }
                    }
                }
            }

            if ((bool)iconClock && !iconClock.gameObject.activeSelf)
            {
                iconClock.gameObject.SetActive(true);
            }

            // The clock starts hidden; Lock turns it on and off.
            if (iconClock != null)
            {
                iconClock.enabled = false;
            }

            // A selection sprite found by name is hidden at once; Reset below hides it in every
            // case.
            if (selectedSp == null)
            {
                sName = "Sprite_Selected";
                if (gameObject.name == sName)
                {
                    selectedSp = gameObject.GetComponent<UISprite>();
                }
                else
                {
                    Queue<GameObject> children = new Queue<GameObject>();
                    children.Enqueue(gameObject);
                    while (children.Count > 0 && selectedSp == null)
                    {
                        GameObject child = children.Dequeue();
                        for (int childIdx = 0; childIdx < child.transform.childCount; ++childIdx)
                        {
                            GameObject go = child.transform.GetChild(childIdx).gameObject;
                            if (go.name == sName)
                            {
                                selectedSp = go.GetComponent<UISprite>();
                                break;
                            }
                            children.Enqueue(go);
                        }
                    }
                }

                if ((bool)selectedSp && selectedSp.gameObject.activeSelf)
                {
                    selectedSp.gameObject.SetActive(false);
                }
            }

            // Runs last so every reference found above starts hidden and the label blank.
            Reset();
        }
    }

    /// <summary>
    /// Shows the slot again after Reset by enabling the icon and each assigned layer sprite and
    /// activating the label object; the clock and selection sprite keep their state.
    /// </summary>
    public void StartActive()
    {
        Init();
        if ((bool)iconItem)
        {
            iconItem.enabled = true;
        }

        for (int i = 0; i < iconLayer.Length; i++)
        {
            // isActiveAndEnabled is also false when the layer's object is inactive; then only the
            // component flag is set and the object stays inactive.
            if ((bool)iconLayer[i] && !iconLayer[i].isActiveAndEnabled)
            {
                iconLayer[i].enabled = true;
            }
        }

        if ((bool)label && !label.gameObject.activeSelf)
        {
            label.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Reset frame and text
    /// </summary>
    public void Reset()
    {
        // Hides the slot by disabling sprite components rather than deactivating objects, except
        // the selection sprite, whose object is deactivated; the label keeps its object active
        // with empty text.
        if ((bool)iconItem)
        {
            iconItem.enabled = false;
        }

        if ((bool)iconClock)
        {
            iconClock.enabled = false;
        }

        // Walks the whole array, including any entries beyond the first six.
        for (int i = 0; i < iconLayer.Length; ++i )
        {
            if (iconLayer[i] != null)
            {
                iconLayer[i].enabled = false;
            }
        }

        if ((bool)label)
        {
            label.text = string.Empty;
        }

        if ((bool)selectedSp && selectedSp.gameObject.activeSelf)
        {
            selectedSp.gameObject.SetActive(false);
        }
    }

    public void Lock(bool bLock)
    {
        // With no clock found, locking has no visible effect.
        if (iconClock != null)
        {
            iconClock.enabled = bLock;
        }
    }

    public void SetClockRange(int min, int max)
    {
    }

    public void SetClockPos(int value)
    {
    }

    /// <summary>
    /// Set text
    /// </summary>
    public void SetText(string context)
    {
        if ((bool)label)
        {
            label.text = context;
        }
    }

    /// <summary>
    /// Set item background color
    /// </summary>
    public void SetColor(Color color)
    {
        if ((bool)background)
        {
            background.color = color;
        }
    }

    /// <summary>
    /// Set icon item color
    /// </summary>
    public void SetIconColor(Color color)
    {
        if (iconItem != null)
        {
            iconItem.color = color;
        }
    }

    public void SetFrameQuality(UIAtlas atlas, int iQuality)
    {
        // Uses the sprite named Quality_ plus the number, so 3 gives Quality_3; a negative quality
        // leaves layer 0 enabled with an empty sprite name and its atlas unchanged.
        if (iconLayer[0] != null)
        {
            iconLayer[0].enabled = true;
            if (iQuality >= 0)
            {
                iconLayer[0].atlas = atlas;
                iconLayer[0].spriteName = string.Format("Quality_{0}", iQuality);
            }
            else
            {
                iconLayer[0].spriteName = string.Empty;
            }
        }
    }

    public void SetFrameQuality(int iQuality)
    {
        // Same as the overload above but keeps layer 0's current atlas.
        if (iconLayer[0] != null)
        {
            iconLayer[0].enabled = true;
            if (iQuality >= 0)
            {
                iconLayer[0].spriteName = string.Format("Quality_{0}", iQuality);
            }
            else
            {
                iconLayer[0].spriteName = string.Empty;
            }
        }
    }
    /// <summary>
    /// Set icon
    /// </summary>
    /// <param name="atlas">Texture atlas</param>
    /// <param name="spriteName">Sprite name in atlas</param>
    public void SetIcon(UIAtlas atlas, string spriteName)
    {
        if ((bool)iconItem)
        {
            // A null atlas hides the icon and ignores spriteName.
            if (atlas != null)
            {
                iconItem.enabled = true;
                iconItem.atlas = atlas;
                iconItem.spriteName = spriteName;
            }
            else
            {
                iconItem.enabled = false;
            }
        }
    }

    public void EnableCover(PHASE_LAYER layer, bool bEnable)
    {
        // The layer value indexes iconLayer directly, so it must lie within the array, 0 to 5
        // unless the array was longer; a value outside it throws before the null check.
        if ((bool)iconLayer[(int)layer])
        {
            iconLayer[(int)layer].enabled = bEnable;
        }
    }

    public void SetCover(PHASE_LAYER layer, UIAtlas atlas, string spriteName)
    {
        if ((bool)iconLayer[(int)layer])
        {
            // A missing atlas hides the layer instead of changing its sprite.
            if (atlas)
            {
                iconLayer[(int)layer].enabled = true;
                iconLayer[(int)layer].atlas = atlas;
                iconLayer[(int)layer].spriteName = spriteName;
            }
            else
            {
                iconLayer[(int)layer].enabled = false;
            }
        }
    }

    public void SetSelected(bool isSelect)
    {
        // Calls SetActive only when the requested state differs from the current one.
        if ((bool)selectedSp && selectedSp.gameObject.activeSelf != isSelect)
        {
            selectedSp.gameObject.SetActive(isSelect);
        }
    }
}
