// Stand-in for the game's Java plug-in class com.lingo.plugin.Test (its jar is not available here): the locale calls answer from this machine's current culture, as java.util.Locale.getDefault() would on the device.
using System.Globalization;
using UnityEngine;

namespace Android
{
	public static class LingoPluginTest
	{
		const string JavaClassName = "com.lingo.plugin.Test";

		// Not part of the plug-in: makes this class (and the Unity player activity it is handed) reachable through AndroidJavaClass. The host calls it.
		public static void Register()
		{
			AndroidJavaClass.Register(JavaClassName, typeof(LingoPluginTest));
			AndroidJavaClass.Register(UnityPlayer.JavaClassName, typeof(UnityPlayer));
		}

		// The machine's culture; with none set (the invariant culture, e.g. LANG=C) it is en-US.
		static CultureInfo Culture
		{
			get
			{
				CultureInfo culture = CultureInfo.CurrentCulture;
				return string.IsNullOrEmpty(culture.Name) ? new CultureInfo("en-US") : culture;
			}
		}

		// The culture's country, or null for a culture without one (then Java's country is "").
		static RegionInfo Region
		{
			get
			{
				CultureInfo culture = Culture;
				return culture.IsNeutralCulture ? null : new RegionInfo(culture.Name);
			}
		}

		// The game passes each call a message string, which is not used.
		public static string javaGetLanguage(string message)
		{
			return Culture.TwoLetterISOLanguageName;
		}

		public static string javaGetISO3Language(string message)
		{
			return Culture.ThreeLetterISOLanguageName;
		}

		public static string javaGetCountry(string message)
		{
			RegionInfo region = Region;
			return region == null ? "" : region.TwoLetterISORegionName;
		}

		public static string javaGetISO3Country(string message)
		{
			RegionInfo region = Region;
			return region == null ? "" : region.ThreeLetterISORegionName;
		}

		// Names are given in the locale's own language, as Java gives them in the device's display locale.
		public static string javaGetDisplayCountry(string message)
		{
			RegionInfo region = Region;
			return region == null ? "" : region.NativeName;
		}

		public static string javaGetDisplayLanguage(string message)
		{
			return new CultureInfo(Culture.TwoLetterISOLanguageName).NativeName;
		}

		// "language (country)", as Locale.getDisplayName() writes it.
		public static string javaGetDisplayName(string message)
		{
			string country = javaGetDisplayCountry(message);
			return javaGetDisplayLanguage(message) + (country == "" ? "" : " (" + country + ")");
		}

		// Locale.toString(): "ll_CC", e.g. "ko_KR", or "ll" without a country.
		public static string javaGetString(string message)
		{
			string country = javaGetCountry(message);
			return javaGetLanguage(message) + (country == "" ? "" : "_" + country);
		}

		// No push service is registered here, so there is no device token.
		public static string getDeviceToken(UnityPlayerActivity activity)
		{
			return null;
		}
	}
}
