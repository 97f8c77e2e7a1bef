using Java.Util;

namespace RulerLevelCompass.Classes
{
    /// <summary>
    /// Helper class to get needed Android locale from string parameter.
    /// </summary>
    public class LanguageHelper
    {
        public static Locale GetLocale(string locale)
        {
            // Any value other than "ru", including null, falls back to English.
            return locale == "ru" ? new Locale("ru") : Locale.English;
        }
    }
}
