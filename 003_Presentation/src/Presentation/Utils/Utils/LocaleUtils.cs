/*
 * Keeps the chosen language code in the preferences and applies it by updating the resources'
 * configuration. The change is made on one context's resources, so each activity calls OnCreate to
 * get the saved language. SetLocale saves the code and applies it at once, but only to the context
 * it is given.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.Res;

namespace Presentation.Utils.Utils
{
    // The app's language, chosen in the settings and applied to the resources of each activity.
    public static class LocaleUtils
    {
        private const string LanguageKey = "Language";

        public class Language
        {
            public string Name { get; set; }
            public string Code { get; set; }
        }

        // The app's texts exist in English only (Resources/values).
        public static List<Language> SupportedLanguages { get; } = new List<Language>
        {
            new Language { Name = "English", Code = "en" }
        };

        public static Language DefaultLanguage
        {
            // The first supported language is the default, used while nothing has been saved.
            get { return SupportedLanguages[0]; }
        }

        public static bool IsLanguageSet(Context context)
        {
            // This checks for null, not for the default, so a user who explicitly chose English
            // still counts as having set a language.
            return PreferenceUtils.GetString(context, LanguageKey, null) != null;
        }

        public static string GetLanguage(Context context)
        {
            return PreferenceUtils.GetString(context, LanguageKey, DefaultLanguage.Code);
        }

        public static void SetLocale(Context context, string code)
        {
            PreferenceUtils.SetString(context, LanguageKey, code);
            ApplyLocale(context, code);
        }

        public static void OnCreate(Activity activity)
        {
            // Reads the saved code, falling back to the default's code, and applies it to this
            // activity's resources.
            ApplyLocale(activity, GetLanguage(activity));
        }

        private static void ApplyLocale(Context context, string code)
        {
            var configuration = new Configuration { Locale = new Java.Util.Locale(code) };
            context.Resources.UpdateConfiguration(configuration, context.Resources.DisplayMetrics);
        }
    }
}
