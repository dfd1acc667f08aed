// Stand-in for the Google Mobile Ads SDK (see README): no network and no ad.
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Starts the ad SDK; with nothing to reach, it is ready at once.
    /// </summary>
    public static class MobileAds
    {
        public static void Initialize(Action<object> initCompleteAction)
        {
            Console.WriteLine("MobileAds: initialized");
            initCompleteAction(null);
        }
    }
}
