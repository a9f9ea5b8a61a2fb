/*
 * Wraps one received protocol message as a Runnable queued on the common thread pool, so
 * manager.OnRecvProtocol runs on a pool thread rather than the caller's.
 */
using GNET.Common;

namespace GNET.IO
{
	public sealed class Task : Runnable
	{
		private Manager manager;
		private Session session;
		
		public int mIDMsg;
		public int mIDGS;
		public int mIDRpc;
		public object mMsg;
		public byte[] mData;
		private Task(Manager _manager, Session _session, int idMsg, int idGS, int idRpc,object msgObj, byte[] data)
		{
			manager = _manager;
			session = _session;
			
			mIDMsg = idMsg;
			mIDGS = idGS;
			mIDRpc = idRpc;
		   	mMsg = msgObj;
			mData = data;
		}

		public override void run()
		{
			manager.OnRecvProtocol(session, mIDMsg, mIDGS, mIDRpc, mMsg, mData);
			// The wakeup flag is static, so any task finishing clears it for every session.
			if (Session.need_wakeup)
			{
				Session.need_wakeup = false;
			}
		}
		
		internal static void Dispatch(Manager manager, Session session, int idMsg, int idGS, int idRpc,  object msgObj,byte[] data)
		{
			GNET.Common.ThreadPool.AddTask(new GNET.IO.Task(manager, session, idMsg, idGS, idRpc,  msgObj, data));
		}
	}
}
