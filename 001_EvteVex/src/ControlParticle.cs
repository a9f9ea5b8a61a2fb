/*
 * Forces the renderer's material onto a chosen render queue every frame, in the editor as well,
 * and can stop after the first frame in play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ControlParticle : MonoBehaviour {
    public int renderQueue = 4000;
    public bool runOnlyOnce = false;

    private Material renderMat;

    private Renderer _MyRender = null;
    private Renderer MyRender
    {
        get
        {
            if (null == _MyRender)
            {
                _MyRender = GetComponent<Renderer>();
            }
            return _MyRender;
        }
    }
	void Update () {
        if (!MyRender)
        {
            return;
        }
        if (renderMat == null)
            renderMat = MyRender.material;

        if (MyRender.sharedMaterial)
        {
            MyRender.sharedMaterial.renderQueue = renderQueue;
        }

        if (runOnlyOnce && Application.isPlaying)
        {
            enabled = false;
        }
	}
}
