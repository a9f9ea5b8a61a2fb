/*
 * Holds a static table of named states, each pairing a set of allowed protocol types with a
 * timeout that the policy methods check.
 */
using System.Collections.Generic;
using System;

namespace GNET.IO
{
	public sealed class State
	{			
		private static Dictionary<string, State> map = new Dictionary<string, State>();
		public static void Import(Dictionary<string, State> m)
		{
			// Import only takes effect while the table is empty, so a later call cannot replace a
			// filled one.
			if(map == null || map.Count == 0)
			{
				map = m;
			}
		}
		private long timeout;
		private HashSet<int> set = new HashSet<int>();
		
		public State(long t)
		{
			timeout = t;
		}
		internal State(State _s)
		{
			try{
				set = new HashSet<int>(_s.set);
			}catch(Exception e){
				EvteVex.LogMan.Logout(EvteVex.LogMan.Tag.Error, "State.State error : {0}", e.Message);
				Environment.Exit(0);
			}
			timeout = _s.timeout;
		}

		public void AddProtocolType(int type)
		{
			set.Add(type);
		}
		
		internal bool TypePolicy(int type)
		{
			return set.Contains(type);
		}
		
		internal bool TimePolicy(long t)
		{
			// A negative timeout means unlimited; with timeout 30, t of 29 passes and 30 fails.
			return timeout < 0 || t < timeout;
		}
		
		public static State Get(string name)
		{
			State s;
			// Names are uppercased before lookup, so imported keys must be uppercase to match;
			// misses return null.
			return map.TryGetValue(name.ToUpper(), out s) ? s : null;
		}
	}
}
