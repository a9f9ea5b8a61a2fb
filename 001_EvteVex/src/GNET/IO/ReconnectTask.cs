/*
 * A Runnable that calls Manager.Client for its manager; each run makes a new prototype session and
 * SID.
 */
using GNET.Common;

namespace GNET.IO
{
    public class ReconnectTask : Runnable
    {
        public Manager manager;

        public ReconnectTask(Manager m, int priority)
        {
            manager = m;
        }

        public override void run()
        {
            Manager.Client(manager);
        }
    }
}
