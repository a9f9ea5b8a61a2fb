// Stand-in for the UniStorm mobile weather system component, written from SkyManager. Nothing is
// drawn: it keeps its day and night settings and, once initialised, stays on the object it follows.
using UnityEngine;

public class UniStormMobileWeatherSystem_C : MonoBehaviour
{
    public GameObject mFollowObject;
    public float dayLengthHour;
    public float nightLengthHour;
    public float dayLength;
    public float nightLength;
    public bool Initialized { get; private set; }

    public void Intialize() { Initialized = true; }

    void Update()
    {
        if (Initialized && mFollowObject != null) transform.position = mFollowObject.transform.position;
    }
}
