namespace EvteVex
{
    /// <summary>
    /// Sets up the behaviac workspace once before agents load their trees. The trees of this
    /// client are exported as C# classes (behaviac.bt_*), so the workspace loads that format.
    /// </summary>
    public class BehaviacSystem
    {
        private static BehaviacSystem _instance;

        public static BehaviacSystem Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BehaviacSystem();
                }
                return _instance;
            }
        }

        public bool Inited { get; private set; }

        public void Init()
        {
            if (Inited)
            {
                return;
            }
            behaviac.Workspace.Instance.FileFormat = behaviac.Workspace.EFileFormat.EFF_cs;
            Inited = true;
        }
    }
}
