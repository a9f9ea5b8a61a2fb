/*
 * Declares the contract for writing an object to an OctetsStream and reading it back, plus an
 * observer callback.
 */
namespace GNET.Common
{
    #region Interfaces and Delegates
    public interface Marshal
    {
        OctetsStream marshal(OctetsStream os);
        OctetsStream unmarshal(OctetsStream os);
    }
    #endregion
    #region observer
    public interface Observer
    {
        void update(Observable o, object arg);
    }
    #endregion
}
