/*
 * Shows an untitled dialog where the user types a number, checks the value, and passes it to the
 * hosting RulerActivity. The view is inflated from rulercalibrationdialog, styled with the bundled
 * font, and wired to the confirm button. The dialog closes only when the entry is accepted.
 */
#region

using System;
using System.Globalization;
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

#endregion

namespace RulerLevelCompass.Classes
{
    internal class RulerCalibrationDialog : DialogFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Resource.Layout.rulercalibrationdialog, container, false);

            SetCustomFonts(view);
            InitializeEventHandlers(view);

            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // This has to run before the base call, as in ConfirmDialog, because a window feature
            // cannot be requested once the view is set as dialog content.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            base.OnActivityCreated(savedInstanceState);
        }

        private void SetCustomFonts(View view)
        {
            var customFont = Typeface.CreateFromAsset(Activity.Assets, "DomkratBold.Ttf");

            view.FindViewById<TextView>(Resource.Id.rulerCalibrationDialogHintTitle).SetTypeface(customFont, TypefaceStyle.Normal);
            view.FindViewById<Button>(Resource.Id.rulerCalibrationDialogYes).SetTypeface(customFont, TypefaceStyle.Normal);
            view.FindViewById<EditText>(Resource.Id.diagonalSizeView).SetTypeface(customFont, TypefaceStyle.Normal);
        }

        private void InitializeEventHandlers(View view)
        {
            var diagonalValueView = view.FindViewById<TextView>(Resource.Id.diagonalSizeView);

            view.FindViewById<Button>(Resource.Id.rulerCalibrationDialogYes).Click += (s, e) =>
            {
                var diagonalValueText = diagonalValueView.Text.Trim();
                // Accepts a comma as the decimal mark: " 13,3 " is trimmed and becomes "13.3",
                // which the en-US parse below reads as 13.3.
                diagonalValueText = diagonalValueText.Replace(',', '.');

                double diagonalValue;
                // Values outside 5 to 21 inclusive, and text that fails to parse such as "abc",
                // are ignored, and the dialog stays open with no message. An accepted value is
                // narrowed to float for CalibrateRuler.
                if (double.TryParse(diagonalValueText, NumberStyles.Number,
                    CultureInfo.CreateSpecificCulture("en-US"),
                    out diagonalValue) && diagonalValue >= 5 && diagonalValue <= 21)
                {
                    ((RulerActivity) Activity).CalibrateRuler((float)diagonalValue);
                    Dialog.Dismiss();
                }
            };
        }
    }
}
