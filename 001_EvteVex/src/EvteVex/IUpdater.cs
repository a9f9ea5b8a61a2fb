namespace EvteVex
{
	/// <summary>
	/// updater interface
	/// </summary>
	public interface IUpdater
	{
		string Info { get; }
		float Progress { get; }
		/// <summary>
		/// The one settable member; Info, Progress and DownLoadInfo can only be read.
		/// </summary>
		float Factor { get; set; }
		string DownLoadInfo { get; }
	}
}
