namespace EvteVex
{
    /// <summary>
    /// Where the tip services are. The phone verification URL is the "phone_verify" entry of the
    /// update settings' url table (AppConfig.update.url), empty when it is not set.
    /// </summary>
    public class TIPMgr
    {
        public static readonly TIPMgr instance = new TIPMgr();

        public string GetPhoneVerifyCodeURL
        {
            get
            {
                string url;
                return AppConfig.update.url.TryGetValue("phone_verify", out url) ? url : string.Empty;
            }
        }
    }
}
