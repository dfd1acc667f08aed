// Stand-in for the Google Mobile Ads SDK (see README): no network and no ad.
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A request for an ad, made by its Builder.
    /// </summary>
    public class AdRequest
    {
        /// <summary>
        /// Builds a plain request.
        /// </summary>
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }
}
