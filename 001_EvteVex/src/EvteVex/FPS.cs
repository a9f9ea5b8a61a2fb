/*
 * Counts frames reported through OnFrame and, every two seconds on a System.Timers.Timer,
 * publishes the count halved as CurFps; for example, 120 frames in one window give 60.
 */
namespace EvteVex
{
    public class Fps
    {
        int frameCount = 0;
        int lastFps = 0;

        public int CurFps
        {
            get
            {
                return lastFps;
            }
        }

        System.Timers.Timer timer = new System.Timers.Timer(2000);

        public Fps()
        {
            timer.Start();
            timer.Elapsed += OnSecondTick;
        }

        public void OnFrame()
        {
            ++frameCount;
        }

        void OnSecondTick(object sender, System.Timers.ElapsedEventArgs e)
        {
            lastFps = frameCount / 2;
            frameCount = 0;
        }
    }
}
