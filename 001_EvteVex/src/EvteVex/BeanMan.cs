namespace EvteVex
{
    /// <summary>
    /// Lives as long as the application; its quit flag tells Bean&lt;T&gt;.Instance to stop creating beans.
    /// </summary>
    public class BeanMan : Singleton<BeanMan>
    {
    }
}
