// Stand-in for the Google Mobile Ads SDK (see README): no network and no ad.
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A banner's size; only the smart banner, which fits the screen's width.
    /// </summary>
    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }
}
