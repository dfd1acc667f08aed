// Stand-in for the Google Mobile Ads SDK (see README): no network and no ad.
using System;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A banner for an ad unit, at a position; keeps whether it is loaded, shown and destroyed,
    /// and prints each step. The last one made is kept for a test to read.
    /// </summary>
    public class BannerView
    {
        public static BannerView last { get; private set; }

        public readonly string adUnitId;
        public readonly AdPosition position;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
            last = this;
            Console.WriteLine($"BannerView: created for '{adUnitId}' at {position}");
        }

        public bool loaded { get; private set; }
        public bool shown { get; private set; }
        public bool destroyed { get; private set; }

        public void LoadAd(AdRequest request)
        {
            loaded = true;
            Console.WriteLine("BannerView: loaded");
        }

        public void Show()
        {
            shown = true;
            Console.WriteLine("BannerView: shown");
        }

        public void Destroy()
        {
            shown = false;
            destroyed = true;
            Console.WriteLine("BannerView: destroyed");
        }
    }
}
