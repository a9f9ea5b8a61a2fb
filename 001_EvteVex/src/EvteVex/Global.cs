/*
 * Holds game-wide constants, an Assert that logs rather than throws, stack-trace helpers, and
 * tests that classify a 64-bit object id by the type bits selected by TYPE_MASK.
 */
namespace EvteVex
{
	public static class Global
	{
        /// <summary>
        /// 14 &lt;&lt; 48 selects bits 49 to 51, and each TYPE_ value below is one pattern of those
        /// bits; for example, an id of (8UL &lt;&lt; 48) | 5 masks to TYPE_NPC.
        /// </summary>
        public const ulong TYPE_MASK = 14UL << 48;
        public const ulong TYPE_PLAYER = 4UL << 48;
        public const ulong TYPE_NPC = 8UL << 48;
        public const ulong TYPE_SUBOBJ = 10UL << 48;
        public const ulong TYPE_MATTER = 12UL << 48;
        public const ulong TYPE_CLIENT_DEMO = 14UL << 48;
        public const int EXTENT_PROPERTY_BYTE_NUM = 16;
        public const int MAX_SPEED = 16;
        public const int PROP_ATKDEF_COUNT = 6;
        public const int MOVE_CMD_INTERVAL = 500;

        public const int USERDEFINED_SKILL_COUNT = 6;
        public const int CAN_USE_SKILL_COUNT = 6;

        public const int GLOBAL_EQUIP_IDENTIFY_ATTR_COUNT = 5;

        public const ulong MAX_MATTER_COUNT = 1000000;

        public const ulong HUNTBOX_BEGIN_INDEX = 1;
        public const ulong INSTGATE_BEGIN_INDEX = 100;
        public const ulong MOVEGUIDE_BEGIN_INDEX = 200;
        public const ulong TREASURE_BEGIN_INDEX = 300;
        public const ulong KING_BEGIN_INDEX = 400;

        public const ulong STRONG_POINT_INDEX = 500;
     

        public static void Assert(bool exp)
		{
			// Passes an empty array rather than null, so the format path still runs and yields an
			// empty message.
			Assert(exp, string.Empty, new object[0]);
		}

		public static void Assert(bool exp, string format, params object[] args)
		{
			if (!exp)
			{
                string text = format;
                if (args != null)
                {
                    text = string.Format(format, args);
                }
                // A failed check only builds a DFException to get its message and writes it as an
                // Error log; execution continues.
                DFException exception = new DFException(Result.None, new object[] { text, GetCaller() });
                LogMan.Logout(LogMan.Tag.Error, exception.Message);
			}
		}

        public static string GetCaller()
        {
            // Frame 0 is GetCaller itself and frame 1 is its caller, so frame 2 is one level
            // further up; the result is empty when the stack is shallower.
            System.Diagnostics.StackFrame sf = new System.Diagnostics.StackTrace(true).GetFrame(2);
            if (sf == null)
                return string.Empty;
            return string.Format("{0}   {1}:{2}", sf.GetMethod(), sf.GetFileName(), sf.GetFileLineNumber());
        }

        public static string GetCallers(int _startFrame = 0)
        {
            System.Diagnostics.StackFrame[] sfs = new System.Diagnostics.StackTrace(true).GetFrames();
            string str = string.Empty;
            if (sfs != null)
            {
                // Each frame from _startFrame onward becomes one line starting with a newline,
                // giving method, file and line number.
                for (int i = _startFrame; i < sfs.Length; ++i)
                { 
                    str += "\n" + string.Format("{0}     {1}:{2}", sfs[i].GetMethod(), sfs[i].GetFileName(), sfs[i].GetFileLineNumber());
                }
            }
            return str;
        }

        public static bool ISPLAYERID(ulong id)
        {
            // Ids with none of the type bits set are also treated as players.
            return (id & TYPE_MASK) == TYPE_PLAYER || (id & TYPE_MASK) == 0;
        }

        public static bool ISNPCID(ulong id)
        {
            return (id & TYPE_MASK) == TYPE_NPC;
        }

        public static bool ISMATTERID(ulong id)
        {
            return (id & TYPE_MASK) == TYPE_MATTER;
        }

        public static bool ISSUBOBJID(ulong id)
        {
            return (id & TYPE_MASK) == TYPE_SUBOBJ;
        }
        
        public static bool ISCLIENTDEMO(ulong id)
        {
            return (id & TYPE_MASK) == TYPE_CLIENT_DEMO;
        }
	}
}
