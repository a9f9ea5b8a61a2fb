namespace EvteVex
{
    public class BUFFINFO
    {
        public int mID;             //BUFF ID
        public int mLevel;          //Level
        /// <summary>
        /// Stored as an int; units are set by whoever fills it.
        /// </summary>
        public int mEndTime;        //End Time

        public BUFFINFO()
        {
        }
    }
}
