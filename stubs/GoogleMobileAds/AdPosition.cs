// Stand-in for the Google Mobile Ads SDK (see README): no network and no ad.
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Where a banner stands on the screen.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom
    }
}
