/*
 * Moves bytes between a socket and a session's input and output buffers for a polling loop.
 * UpdateEvent runs under the session's ilock, feeding received bytes to OnRecv and letting OnSend
 * fill output, then reports which events to wait for: write while output is pending, read while
 * input has room, close once closing is set. PollIn and PollOut each do one transfer and, on a
 * zero-byte result or an exception, clear pending output and set closing so the next UpdateEvent
 * closes the socket.
 */
using System;
using System.Net.Sockets;
using GNET.Common;

namespace GNET.IO
{	
	internal class StreamIO : NetIO
	{
		PollIO.EventType eventtype = new PollIO.EventType();
		private static long recordTick = 0;

		/// <summary>
		/// assoc_io is set before OnOpen so the session can already reach its I/O object there.
		/// </summary>
		public StreamIO(Socket sc, NetSession s) : base(sc, s)
		{
			s.assoc_io = this;
			s.OnOpen();
		}

		byte[] mReusedByteArr;
		/// <summary>
		/// Grows the scratch buffer only when it is too small and never shrinks it, so the array
		/// may be longer than length; a 4096-byte buffer serves a 1024 request, while an 8192
		/// request replaces it.
		/// </summary>
		private byte[] ReusedByteArr(int length)
		{
			if(mReusedByteArr == null || mReusedByteArr.Length < length) 
			{
				EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "ReusedByteArr new cur: {0}, new: {1}", mReusedByteArr != null ? mReusedByteArr.Length : 0, length);
				mReusedByteArr = new byte[length];
			}

			return mReusedByteArr;
		}

		internal override void PollIn()
		{
			int result = -1; //-1 正常 -2 SocketException -3 基本异常
			bool log_detail = false;
			try
			{
				int capacity = session.ibuffer.capacity() - session.ibuffer.size();
				result = capacity;
				byte[] buf = ReusedByteArr(capacity);
				if (log_detail)
				{
					EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "StreamIO.PollIn {0} Connected : {1}", capacity, channel.Connected);
				}
				// A zero return means the peer closed the connection, and it falls through to the
				// closing steps below.
				int n = channel.Receive(buf, capacity, 0);
				if (n > 0)
				{
					if (log_detail)
					{
						EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "StreamIO.PollIn receive data: {0} {1}", session.ibuffer.size(), n);
					}
					session.ibuffer.insert(session.ibuffer.size(), buf, 0, n);
					return;
				}
			}
			catch (System.Net.Sockets.SocketException e)
			{
				result = -2;
				EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Error, "StreamIO.PollIn SocketException : {0} : {1}", e.ErrorCode, e.Message);
			}
			catch (Exception e)
			{
				result = -3;
				EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "StreamIO.PollIn Exception : {0} {1}\n{2}", e.GetType().ToString(), e.Message, e.StackTrace);
			}
			
			session.obuffer.clear();
			session.closing = true;
			EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "StreamIO.PollIn CLOSE " + result.ToString());
		}
				
		internal override void PollOut()
		{
			int result = -1; //-1 正常 -2 Exception
			bool log_detail = false;
			try
			{
				session.OnSend();
				int n = channel.Send(session.obuffer.array(), session.obuffer.size(), 0);
				result = n;
				if (n > 0)
				{
					if (log_detail)
					{
						EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "StreamIO.PollOut : {0}--{1}", session.obuffer.size(), n);
					}
					// Only the sent bytes are dropped: with 100 queued and 60 sent, 40 remain and
					// UpdateEvent requests POLLOUT again.
					session.obuffer.erase(0, n);
					return;
				}
			}
			catch (Exception e)
			{
				result = -2;
				EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "StreamIO.PollOut error : {0}\n{1}", e.Message, e.StackTrace);
			}
			
			session.obuffer.clear();
			session.closing = true;
			EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Protocol, "StreamIO_PollOut CLOSE" + result.ToString());
		}
			
		
		protected override PollIO.EventType UpdateEvent()
		{
			eventtype.Reset();
			lock (session.ilock)
			{
				if (session.ibuffer.size() > 0)
				{
					session.OnRecv();
				}
				
				if (!session.closing)
				{
					session.OnSend();
				}
				
				if (session.obuffer.size() > 0)
				{
					eventtype.POLLOUT = true;
				}
				
				if (session.closing)
				{
					try
					{
						channel.Close();
					}
					catch (Exception e)
					{
						EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Exception, "StreamIO.UpdateEvent error : {0}\n{1}", e.Message, e.StackTrace);
					}
					
					eventtype.POLLCLOSE = true;
				}
				if (session.ibuffer.size() < session.ibuffer.capacity())
				{
					eventtype.POLLIN = true;
				}
			}
			
			return eventtype;
		}
	}
}
