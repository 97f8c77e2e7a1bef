#region

using System;
using Android.App;
using Android.Content;
using Android.OS;

#endregion

namespace RulerLevelCompass.Classes
{
    /// <summary>
    /// Shows the ruler; until a scale is saved in the app's preferences it asks for the screen
    /// diagonal with RulerCalibrationDialog.
    /// </summary>
    [Activity(Label = "Ruler")]
    internal class RulerActivity : Activity
    {
        public const string PreferencesName = "RulerLevelCompass";
        public const string PixelsPerMillimeterKey = "pixelsPerMillimeter";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            preferences = GetSharedPreferences(PreferencesName, FileCreationMode.Private);

            if (!preferences.Contains(PixelsPerMillimeterKey))
            {
                new RulerCalibrationDialog().Show(FragmentManager, "calibration");
            }
        }

        /// <summary>
        /// Saves the ruler's scale: the screen diagonal in pixels over the diagonal in millimetres.
        /// </summary>
        public void CalibrateRuler(float diagonalInInches)
        {
            var metrics = Resources.DisplayMetrics;
            var diagonalInPixels = Math.Sqrt(metrics.WidthPixels * metrics.WidthPixels +
                metrics.HeightPixels * metrics.HeightPixels);

            preferences.Edit()
                .PutFloat(PixelsPerMillimeterKey, (float) (diagonalInPixels / diagonalInInches / 25.4))
                .Apply();
        }

        private ISharedPreferences preferences;
    }
}
