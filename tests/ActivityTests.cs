/*
 * Runs both activities through the stubbed host, as a user would. The constructor points
 * XDG_DOCUMENTS_DIR at a new temporary directory, so the preference and location files each test
 * sees start empty. The ruler test checks that calibration is asked for until a diagonal is
 * accepted. The compass test checks that fixes are saved and that an ad follows every fifth dialog
 * click.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.Widget;
using RulerLevelCompass;
using RulerLevelCompass.Classes;

public class ActivityTests
{
    public ActivityTests() =>
        Environment.SetEnvironmentVariable("XDG_DOCUMENTS_DIR", Directory.CreateTempSubdirectory().FullName);

    [Fact]
    public void RulerAsksForTheDiagonalUntilAValidOneIsSaved()
    {
        var activity = Activity.Start<RulerActivity>();
        var preferences = activity.GetSharedPreferences(RulerActivity.PreferencesName, FileCreationMode.Private);
        var dialog = activity.FragmentManager.FindFragmentByTag("calibration");
        var diagonal = dialog.View.FindViewById<TextView>(Resource.Id.diagonalSizeView);
        var yes = dialog.View.FindViewById<Button>(Resource.Id.rulerCalibrationDialogYes);

        diagonal.Text = "4,9";
        yes.PerformClick();
        Assert.True(dialog.Dialog.IsShowing);
        Assert.False(preferences.Contains(RulerActivity.PixelsPerMillimeterKey));

        diagonal.Text = " 5,5 ";
        yes.PerformClick();
        Assert.False(dialog.Dialog.IsShowing);
        // The stub screen is 1080 by 1920, a diagonal of about 2202.9 pixels; 5,5 taken as 5.5
        // inches is 139.7 mm, and 2202.9 / 139.7 gives 15.77.
        Assert.Equal(15.77, preferences.GetFloat(RulerActivity.PixelsPerMillimeterKey, 0), 2);
        Assert.Null(Activity.Start<RulerActivity>().FragmentManager.FindFragmentByTag("calibration"));
    }

    [Fact]
    public void CompassSavesTheFixWithOrWithoutCommentAndShowsAnAdEveryFifthClick()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        var activity = Activity.Start<CompassActivity>();
        var gps = (LocationManager) activity.GetSystemService(Context.LocationService);
        Button Confirm(int buttonId)
        {
            activity.FindViewById<Button>(Resource.Id.saveLocationButton).PerformClick();
            return activity.FragmentManager.FindFragmentByTag("confirm")?.View.FindViewById<Button>(buttonId);
        }

        // The location manager is one static object for the whole process, so a fix left by
        // another test is cleared first.
        gps.SetTestProviderLocation("gps", null);
        Assert.Null(Confirm(Resource.Id.ignorebutton));
        Assert.Contains("No GPS fix", output.ToString());

        gps.SetTestProviderLocation("gps", new Location("gps") { Latitude = 55.75 });
        Confirm(Resource.Id.ignorebutton).PerformClick();
        Confirm(Resource.Id.commentbutton).PerformClick();
        ((EditText) AlertDialog.Shown.View).Text = "summit";
        AlertDialog.Shown.ClickPositive();
        var saved = new LocationDatabase("locations").GetLocationsList();
        Assert.Equal(new[] { "", "summit" }, saved.Select(l => l.Comment));
        Assert.Equal(55.75, saved[1].Latitude);

        Confirm(Resource.Id.ignorebutton).PerformClick();
        Confirm(Resource.Id.ignorebutton).PerformClick();
        Assert.DoesNotContain("ad shown", output.ToString());
        // Clicks counted so far: ignore and comment at the first two saves, then two ignores here,
        // so this is the fifth.
        Confirm(Resource.Id.ignorebutton).PerformClick();
        Assert.Contains("ad shown", output.ToString());
    }
}
