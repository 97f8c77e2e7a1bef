// Stands in for the Google Mobile Ads interstitial: no ad network is reached; Show writes one line.
using System;
using Android.Content;

namespace Android.Gms.Ads
{
    public class InterstitialAd
    {
        public InterstitialAd(Context context) { }
        public void Show() => Console.WriteLine("[interstitial ad shown]");
    }
}
