// Stands in for Android (device and Mono.Android), with only what the app calls. The host starts an
// activity (Activity.Start), taps (PerformClick), types (Text) and gives a fix (SetTestProviderLocation).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public sealed class ActivityAttribute : Attribute { public string Label; }

    public class Activity : Context
    {
        public Activity() => FragmentManager = new FragmentManager { Activity = this };
        public AssetManager Assets { get; } = new();
        public LayoutInflater LayoutInflater => new(this);
        public FragmentManager FragmentManager { get; }
        protected virtual void OnCreate(Bundle savedInstanceState) { }
        public void SetContentView(int layoutResID) => content = LayoutInflater.Inflate(layoutResID, null, false);
        public T FindViewById<T>(int id) where T : View => content.FindViewById<T>(id);
        View content;

        // Plays Android's start of an activity: creates it and calls OnCreate.
        public static T Start<T>() where T : Activity, new()
        {
            var activity = new T();
            activity.OnCreate(null);
            return activity;
        }
    }

    public class FragmentManager
    {
        internal Activity Activity;
        internal readonly Dictionary<string, DialogFragment> Fragments = new();
        public DialogFragment FindFragmentByTag(string tag) => Fragments.GetValueOrDefault(tag);
    }

    public class Dialog
    {
        public Window Window { get; } = new();
        public bool IsShowing { get; private set; }
        public void Show() => IsShowing = true;
        public void Dismiss() => IsShowing = false;
    }

    public class AlertDialog : Dialog
    {
        public static AlertDialog Shown { get; private set; } // the host's way to reach the dialog shown last
        public View View { get; private set; }
        EventHandler<DialogClickEventArgs> positive;

        public void ClickPositive()
        {
            positive?.Invoke(this, new DialogClickEventArgs());
            Dismiss();
        }

        public class Builder
        {
            readonly AlertDialog dialog = new();
            public Builder(Context context) { }
            public Builder SetView(View view) { dialog.View = view; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { dialog.positive = handler; return this; }
            public AlertDialog Show() { dialog.Show(); return Shown = dialog; }
        }
    }

    public class DialogFragment
    {
        public Activity Activity { get; private set; }
        public Dialog Dialog { get; private set; }
        public View View { get; private set; }
        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;
        public virtual void OnActivityCreated(Bundle savedInstanceState) => Dialog.Show();

        public void Show(FragmentManager manager, string tag)
        {
            Activity = manager.Activity;
            // The tag is registered at once and never removed, so FindFragmentByTag finds the
            // dialog right after Show and still after it is dismissed; Android commits the show
            // later and removes a dismissed dialog fragment.
            manager.Fragments[tag] = this;
            Dialog = new Dialog();
            View = OnCreateView(Activity.LayoutInflater, null, null);
            OnActivityCreated(null);
        }
    }
}

namespace Android.Content
{
    public enum FileCreationMode { Private }
    public class DialogClickEventArgs : EventArgs { }

    public class Context
    {
        public const string LocationService = "location";
        static readonly LocationManager Device = new(); // one a device
        public Resources Resources { get; } = new();
        /// <summary>
        /// Only the location service is given here; other names get null in this stub, where
        /// Android returns the matching service.
        /// </summary>
        public object GetSystemService(string name) => name == LocationService ? Device : null;

        // Kept as key=value lines in the personal folder.
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) =>
            new SharedPreferences { path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), name + ".prefs") };
    }

    public interface ISharedPreferences
    {
        bool Contains(string key);
        float GetFloat(string key, float defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutFloat(string key, float value);
        void Apply();
    }

    class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        internal string path;
        Dictionary<string, string> pending;
        public bool Contains(string key) => Read().ContainsKey(key);
        public float GetFloat(string key, float defValue) =>
            Read().TryGetValue(key, out var value) ? float.Parse(value, CultureInfo.InvariantCulture) : defValue;
        public ISharedPreferencesEditor Edit() => new SharedPreferences { path = path, pending = Read() };
        /// <summary>
        /// Writes at once the whole map read at Edit time, so a value saved by another editor in
        /// between is lost; Android's apply merges only this editor's changes.
        /// </summary>
        public void Apply() => File.WriteAllLines(path, pending.Select(p => p.Key + "=" + p.Value));

        public ISharedPreferencesEditor PutFloat(string key, float value)
        {
            pending[key] = value.ToString(CultureInfo.InvariantCulture);
            return this;
        }

        Dictionary<string, string> Read() => File.Exists(path)
            ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new();
    }
}

namespace Android.Content.Res
{
    public class AssetManager { }
    public class Resources { public DisplayMetrics DisplayMetrics { get; } = new(); }
}

namespace Android.Util
{
    /// <summary>
    /// A fixed 1080 by 1920 screen, unlike Android, which reports the device's display.
    /// </summary>
    public class DisplayMetrics { public int WidthPixels = 1080, HeightPixels = 1920; }
}

namespace Android.Views
{
    public enum WindowFeatures { NoTitle = 1 }
    public class Window { public bool RequestFeature(WindowFeatures featureId) => true; }

    public class View
    {
        public int Id { get; set; }
        public T FindViewById<T>(int id) where T : View => (T) Find(id);
        internal virtual View Find(int id) => Id == id ? this : null;
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new();
        internal override View Find(int id) => base.Find(id) ?? Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);
    }

    public class LayoutInflater
    {
        static readonly XNamespace Android = "http://schemas.android.com/apk/res/android";
        readonly Context context;
        public LayoutInflater(Context context) => this.context = context;

        // Reads Resources/layout/NAME.axml; NAME and the views' ids come from the app's Resource class.
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            // root and attachToRoot are ignored and the view is never attached, unlike Android.
            var resources = context.GetType().Assembly.GetTypes().First(t => t.Name == "Resource");
            var name = resources.GetNestedType("Layout").GetFields().First(f => (int) f.GetValue(null) == resource).Name;
            return Build(XElement.Load(Path.Combine(AppContext.BaseDirectory, "Resources", "layout", name + ".axml")),
                resources.GetNestedType("Id"));
        }

        View Build(XElement element, Type ids)
        {
            var view = (View) Activator.CreateInstance(typeof(View).Assembly.GetType("Android.Widget." + element.Name.LocalName));
            var id = (string) element.Attribute(Android + "id");
            if (id != null) view.Id = (int) ids.GetField(id.Substring(id.IndexOf('/') + 1)).GetValue(null);
            foreach (var child in element.Elements()) ((ViewGroup) view).Children.Add(Build(child, ids));
            return view;
        }
    }
}

namespace Android.Widget
{
    public class LinearLayout : ViewGroup { }

    public class EditText : TextView
    {
        public EditText() { }
        public EditText(Context context) { }
    }

    public class TextView : View
    {
        public string Text { get; set; } = "";
        /// <summary>
        /// Does nothing in this stub, unlike Android, which changes the font.
        /// </summary>
        public void SetTypeface(Typeface typeface, TypefaceStyle style) { }
    }

    public class Button : TextView
    {
        public event EventHandler Click;
        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public enum ToastLength { Short, Long }

    public class Toast // writes to standard output
    {
        string text;
        public static Toast MakeText(Context context, string text, ToastLength duration) => new() { text = text };
        public void Show() => Console.WriteLine(text);
    }
}

namespace Android.Graphics
{
    public enum TypefaceStyle { Normal }

    public class Typeface
    {
        // Throws, as a device does, when Assets/NAME is not shipped.
        public static Typeface CreateFromAsset(AssetManager assets, string path) =>
            File.Exists(Path.Combine(AppContext.BaseDirectory, "Assets", path)) ? new() : throw new FileNotFoundException(path);
    }
}

namespace Android.OS
{
    public class Bundle { }
}

namespace Android.Locations
{
    public class Location
    {
        public Location(string provider) { }
        public double Latitude, Longitude;
    }

    public class LocationManager
    {
        public const string GpsProvider = "gps";
        /// <summary>
        /// Filled by SetTestProviderLocation for any provider name, null included, without the
        /// addTestProvider call Android requires first.
        /// </summary>
        readonly Dictionary<string, Location> fixes = new();
        public Location GetLastKnownLocation(string provider) => fixes.GetValueOrDefault(provider);
        // The host gives a fix, as a mock location provider does on a device.
        public void SetTestProviderLocation(string provider, Location location) => fixes[provider] = location;
    }
}

namespace Java.Util
{
    public class Locale
    {
        public static readonly Locale English = new("en");
        public Locale(string language) => Language = language;
        public string Language { get; }
    }
}
