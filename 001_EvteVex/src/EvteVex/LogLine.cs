/*
 * Holds one log record: time, thread number, LogMan tag and message.
 */
using System;
namespace EvteVex
{
	public struct LogLine
	{
		public DateTime time;
		public int thread;
		public LogMan.Tag tag;
		public string msg;
	}
}
