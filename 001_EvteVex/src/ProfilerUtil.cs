using UnityEngine;

public class ProfilerUtil {

    public static void BeginSample(string name)
    {
#if UNITY_EDITOR || DEBUG_WND
        Profiler.BeginSample(name);
#endif
    }

    public static void EndSample()
    {
#if UNITY_EDITOR || DEBUG_WND
        Profiler.EndSample();
#endif
    }

}
