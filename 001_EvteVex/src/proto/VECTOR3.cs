namespace def
{
    /// <summary>
    /// A position as the move handlers read it from either wire vector: S2CVector3 (world units)
    /// or S2CVector3Short (scaled integers, which the handler divides).
    /// </summary>
    public struct VECTOR3
    {
        public float x;
        public float y;
        public float z;

        public VECTOR3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static implicit operator VECTOR3(proto.S2CPROTO.S2CVector3Short v)
        {
            return new VECTOR3(v.x, v.y, v.z);
        }
    }
}
