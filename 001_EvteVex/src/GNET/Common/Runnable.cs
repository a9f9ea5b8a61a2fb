namespace GNET.Common
{
    /// <summary>
    /// A piece of work for the ThreadPool.
    /// </summary>
    public abstract class Runnable
    {
        public abstract void run();
    }
}
