// Plays the Android host: starts an activity, then types and taps in it as a person would.
using System;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.Widget;
using RulerLevelCompass;
using RulerLevelCompass.Classes;

// With ruler as the first argument, args[1] is the diagonal text typed into the calibration
// dialog; any other first argument runs the compass.
if (args[0] == "ruler")
{
    var ruler = Activity.Start<RulerActivity>();
    // The dialog exists only while no scale is saved, so a run after a successful calibration goes
    // straight to printing it.
    var dialog = ruler.FragmentManager.FindFragmentByTag("calibration");
    if (dialog != null)
    {
        dialog.View.FindViewById<TextView>(Resource.Id.diagonalSizeView).Text = args[1];
        dialog.View.FindViewById<Button>(Resource.Id.rulerCalibrationDialogYes).PerformClick();
        // Per the tests, a rejected diagonal such as 4,9 leaves the dialog showing and saves
        // nothing, so this then prints True.
        Console.WriteLine("Calibration dialog open: " + dialog.Dialog.IsShowing);
    }

    var preferences = ruler.GetSharedPreferences(RulerActivity.PreferencesName, FileCreationMode.Private);
    Console.WriteLine(preferences.Contains(RulerActivity.PixelsPerMillimeterKey)
        ? "Pixels per millimetre: " + preferences.GetFloat(RulerActivity.PixelsPerMillimeterKey, 0)
        : "No calibration saved.");
    return;
}

var compass = Activity.Start<CompassActivity>();
// args[1] and args[2] become latitude and longitude, parsed with the invariant culture so a dot is
// the decimal point; without them no fix is given and the save only shows a toast.
if (args.Length > 2)
{
    ((LocationManager) compass.GetSystemService(Context.LocationService)).SetTestProviderLocation("gps",
        new Location("gps") { Latitude = double.Parse(args[1], CultureInfo.InvariantCulture),
            Longitude = double.Parse(args[2], CultureInfo.InvariantCulture) });
}

compass.FindViewById<Button>(Resource.Id.saveLocationButton).PerformClick();
var confirm = compass.FragmentManager.FindFragmentByTag("confirm");
confirm?.View.FindViewById<Button>(args.Length > 3 ? Resource.Id.commentbutton : Resource.Id.ignorebutton).PerformClick();
if (confirm != null && args.Length > 3)
{
    ((EditText) AlertDialog.Shown.View).Text = args[3];
    AlertDialog.Shown.ClickPositive();
}

foreach (var l in new LocationDatabase("locations").GetLocationsList())
{
    Console.WriteLine($"{l.DmsLatitude} {l.DmsLongitude} ({l.Latitude}, {l.Longitude}) \"{l.Comment}\" {l.DateTime}");
}
