/*
 * An OctetsStream tied to one Session, optionally sized at creation, with check_policy defaulting
 * to true.
 */
using GNET.Common;



namespace GNET.IO
{
	public sealed class Stream : OctetsStream
	{
		internal Session session;			
		internal int checked_size;
		internal bool check_policy = true;	
		
		internal Stream(Session s)
		{
			session = s;
		}
		
		internal Stream(Session s, int size) : base(size)
		{
			session = s;
		}	
	}
}
