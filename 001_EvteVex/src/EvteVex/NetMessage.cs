namespace EvteVex
{
    /// <summary>
    /// One received message on its way from the network thread to the main thread; mTick is the
    /// frame tick when it was queued.
    /// </summary>
    public class NetMessage
    {
        public int mIDMsg;
        public int mIDGS;
        public int mIDRpc;
        public object mMsg;
        public byte[] mData;
        public long mTick;

        public void Set(int idMsg, int idGS, int idRpc, object msg, byte[] data)
        {
            mIDMsg = idMsg;
            mIDGS = idGS;
            mIDRpc = idRpc;
            mMsg = msg;
            mData = data;
            mTick = TimeMan.CurrentTick;
        }
    }
}
