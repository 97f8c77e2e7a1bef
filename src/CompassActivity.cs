/*
 * Saves GPS fixes for the compass screen. The save button opens the confirm dialog only when the
 * GPS provider has a last known fix. The public methods then save that fix either plainly or after
 * asking for a comment, and they count clicks for the ad. CurrentLocation queries the location
 * manager on every read, so a save stores the fix current at that moment, not the one seen when
 * the dialog opened.
 */
#region

using Android.App;
using Android.Gms.Ads;
using Android.Locations;
using Android.OS;
using Android.Widget;

#endregion

namespace RulerLevelCompass.Classes
{
    /// <summary>
    /// Saves the current GPS fix to the location list, with or without a comment, through
    /// ConfirmDialog; every fifth click counted in that dialog shows an interstitial ad.
    /// </summary>
    [Activity(Label = "Compass")]
    internal class CompassActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.compass);

            locationManager = (LocationManager) GetSystemService(LocationService);
            locationDatabase = new LocationDatabase("locations");
            interstitialAd = new InterstitialAd(this);

            FindViewById<Button>(Resource.Id.saveLocationButton).Click += (s, e) =>
            {
                if (CurrentLocation == null)
                {
                    Toast.MakeText(this, "No GPS fix yet.", ToastLength.Short).Show();
                    return;
                }

                new ConfirmDialog().Show(FragmentManager, "confirm");
            };
        }

        public void IncrementClickForAd()
        {
            clicksForAd++;

            // The counter starts at zero, so the fifth call, the tenth and every later multiple of
            // five show the ad, while calls one to four show nothing.
            if (clicksForAd % 5 == 0)
            {
                interstitialAd.Show();
            }
        }

        public void AskComment()
        {
            var commentView = new EditText(this);

            new AlertDialog.Builder(this)
                .SetView(commentView)
                .SetPositiveButton("Save", (s, e) =>
                    locationDatabase.AddLocation(new MyLocation(CurrentLocation, commentView.Text)))
                .Show();
        }

        public void SaveLocation()
        {
            locationDatabase.AddLocation(new MyLocation(CurrentLocation));
        }

        private Location CurrentLocation
        {
            get { return locationManager.GetLastKnownLocation(LocationManager.GpsProvider); }
        }

        private LocationManager locationManager;
        private LocationDatabase locationDatabase;
        private InterstitialAd interstitialAd;
        private int clicksForAd;
    }
}
