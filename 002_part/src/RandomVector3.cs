/*
 * Serializable min and max float pairs, one each for X, Y and Z.
 */
using System;

[Serializable]
public class Random2
{
    public float min;
    public float max;
}

[Serializable]
public class RandomVector3
{
    public Random2 X;
    public Random2 Y;
    public Random2 Z;
}
