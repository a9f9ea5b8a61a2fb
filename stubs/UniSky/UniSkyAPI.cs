// Stand-in for the UniSky sky plug-in's API component, written from SkyManager. Nothing is drawn:
// it keeps the sky's settings and its time of day.
using UnityEngine;

public class UniSkyAPI : MonoBehaviour
{
    public float innerRadius;
    public Texture2D starTexture;
    public float precipitationLevel;
    public float cloudCover;
    public float glowVariance;
    public float viewDistance;
    public bool Instantiated { get; private set; }
    public float TimeOfDay { get; private set; }

    public void InstantiateUniSky() { Instantiated = true; }

    /// <summary>Sets the hour of the day, wrapped into 0..24.</summary>
    public void SetTime(float hour) { TimeOfDay = Mathf.Repeat(hour, 24f); }
}
