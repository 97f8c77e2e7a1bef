/*
 * Shows an untitled dialog with a styled title and two buttons, and hands the choice back to the
 * hosting CompassActivity. Both buttons first call IncrementClickForAd. The comment button then
 * calls AskComment, the other button calls SaveLocation, and either one closes the dialog
 * afterward.
 */
#region

using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

#endregion

namespace RulerLevelCompass.Classes
{
    internal class ConfirmDialog : DialogFragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = inflater.Inflate(Resource.Layout.savedialog, container, false);

            SetCustomFonts(view);
            InitializeEventHandlers(view);

            return view;
        }

        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            // RequestFeature has to come before the base call, because the base call puts the
            // inflated view into the dialog, and requesting a window feature after content is
            // added throws.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            base.OnActivityCreated(savedInstanceState);
        }

        private void SetCustomFonts(View view)
        {
            var customFont = Typeface.CreateFromAsset(Activity.Assets, "DomkratBold.Ttf");

            view.FindViewById<TextView>(Resource.Id.savedialogtitletv).SetTypeface(customFont, TypefaceStyle.Normal);
            view.FindViewById<Button>(Resource.Id.commentbutton).SetTypeface(customFont, TypefaceStyle.Normal);
            view.FindViewById<Button>(Resource.Id.ignorebutton).SetTypeface(customFont, TypefaceStyle.Normal);
        }

        private void InitializeEventHandlers(View view)
        {
            // The casts assume the host activity is a CompassActivity; on any other host, a click
            // throws InvalidCastException.
            view.FindViewById<Button>(Resource.Id.commentbutton).Click += (s, e) =>
            {
                ((CompassActivity) Activity).IncrementClickForAd();
                ((CompassActivity) Activity).AskComment();
                Dialog.Dismiss();
            };

            view.FindViewById<Button>(Resource.Id.ignorebutton).Click += (s, e) =>
            {
                ((CompassActivity) Activity).IncrementClickForAd();
                ((CompassActivity) Activity).SaveLocation();
                Dialog.Dismiss();
            };
        }
    }
}
