/*
 * Keeps the application's runtime options as public static fields with built-in defaults, and
 * offers eleven Edit_ setters that update a field and save it as a named value under the current
 * user's BraviTra registry key. Fields without a setter here change only in memory. Edit_Language
 * also reloads the interface strings through StringTable.GetString, so text read after it returns
 * is in the new language.
 */
using Microsoft.Win32;

namespace BraviTra
{
    /// <summary>
    /// Application-wide settings kept in static fields. Each Edit_ method sets the field first and
    /// then writes it under HKCU\BraviTra, so the in-memory value has already changed if the write
    /// throws.
    /// </summary>
    internal class SoftWareInfo
    {
        public static string version = "3.6.9";
        public static bool EnableSound = false;
        public static string CurrentLanguage = null;
        /// <summary>
        /// The default 11 equals quality_medium, so a fresh run starts at the middle of the three
        /// tiers below.
        /// </summary>
        public static int ScanQuality = 11;
        public static bool DominantHand = false;
        public static bool EnableHelpPage = false;
        public static bool EnableOutputTexture = false;
        public static bool TextureSwitchChanging = false;
        public static bool EnableSliceWarning = true;
        public static bool EnableMeasureWarning = true;
        public static string region = null;
        public static bool AgreeGDPR = false;
        /// <summary>
        /// A ushort holds 0 to 65535; Edit_ScanSensitivity stores it as text, not as a number.
        /// </summary>
        public static ushort ScanSensitivity = 6;
        public static bool ScanSensitivityChanging = false;
        public static string DisplayModelPath = null;
        public static bool FirstTimeUsing = false;
        public static bool ImportModelMode = false;
        public static bool EnableFusion = false;
        public static bool EnableScanTip = true;
        public static int ElapsedTime = 0;

        /// <summary>
        /// The tiers are consecutive integers, 12, 11 and 10, so a higher number means a higher
        /// tier.
        /// </summary>
        public static int quality_high = 12;
        public static int quality_medium = 11;
        public static int quality_low = 10;

        public static int ScanMode = 1;
        public static bool FullScreenStatus = false;

        /// <summary>
        /// RegistryKey.SetValue(string, object) writes a bool as the REG_SZ text "True" or "False",
        /// so anything reading Sound back must parse text. OpenSubKey does not create the key: if
        /// HKCU\BraviTra is absent it returns null and SetValue throws NullReferenceException.
        /// </summary>
        public static void Edit_Sound(bool value)
        {
            EnableSound = value;

            RegistryKey key = Registry.CurrentUser.OpenSubKey("BraviTra", true);
            key.SetValue("Sound", EnableSound);
            key.Close();
        }

        /// <summary>
        /// A null value makes SetValue throw ArgumentNullException after CurrentLanguage is already
        /// null, and the string reload never runs.
        /// </summary>
        public static void Edit_Language(string value)
        {
            CurrentLanguage = value;

            RegistryKey key = Registry.CurrentUser.OpenSubKey("BraviTra", true);
            key.SetValue("Languages", CurrentLanguage);
            key.Close();

            // Runs after the registry write, so a failed write leaves the interface strings in the
            // old language while CurrentLanguage already holds the new tag.
            StringTable.GetString(CurrentLanguage);
        }

        /// <summary>
        /// An int is stored as REG_DWORD, unlike the bool setters, which store text.
        /// </summary>
        public static void Edit_Quality(int value)
        {
            ScanQuality = value;

            RegistryKey key = Registry.CurrentUser.OpenSubKey("BraviTra", true);
            key.SetValue("Quality", ScanQuality);
            key.Close();
        }

        /// <summary>
        /// Registry value names do not always match field names: DominantHand is saved as Dominant,
        /// ScanQuality as Quality, CurrentLanguage as Languages and ScanSensitivity as Sensitivity.
        /// </summary>
        public static void Edit_DominantHand(bool value)
        {
            DominantHand = value;

            RegistryKey key = Registry.CurrentUser.OpenSubKey("BraviTra", true);
            key.SetValue("Dominant", DominantHand);
            key.Close();
        }

        public static void Edit_EnableOutputTexture(bool value)
        {
            EnableOutputTexture = value;

            RegistryKey key = Registry.CurrentUser.OpenSubKey("BraviTra", true);
            key.SetValue("OutputTexture", EnableOutputTexture);
            key.Close();
        }

        public static void Edit_EnableHelpPage(bool value)
        {
            EnableHelpPage = value;

            RegistryKey key = Registry.CurrentUser.OpenSubKey("BraviTra", true);
            key.SetValue("HelpPage", EnableHelpPage);
            key.Close();
        }

        public static void Edit_SliceWarning(bool value)
        {
            EnableSliceWarning = value;

            RegistryKey key = Registry.CurrentUser.OpenSubKey("BraviTra", true);
            key.SetValue("SliceWarning", EnableSliceWarning);
            key.Close();
        }

        public static void Edit_MeasureWarning(bool value)
        {
            EnableMeasureWarning = value;

            RegistryKey key = Registry.CurrentUser.OpenSubKey("BraviTra", true);
            key.SetValue("MeasureWarning", EnableMeasureWarning);
            key.Close();
        }

        /// <summary>
        /// The same null rule applies as in Edit_Language; the value is named in lowercase, and
        /// registry value names are case-insensitive.
        /// </summary>
        public static void Edit_Region(string value)
        {
            region = value;

            RegistryKey key = Registry.CurrentUser.OpenSubKey("BraviTra", true);
            key.SetValue("region", region);
            key.Close();
        }

        public static void Edit_AgreeGDPR(bool value)
        {
            AgreeGDPR = value;

            RegistryKey key = Registry.CurrentUser.OpenSubKey("BraviTra", true);
            key.SetValue("AgreeGDPR", AgreeGDPR);
            key.Close();
        }

        /// <summary>
        /// SetValue maps only Int32 to a numeric kind, so a ushort is written as its decimal text:
        /// 6 becomes the REG_SZ "6".
        /// </summary>
        public static void Edit_ScanSensitivity(ushort value)
        {
            ScanSensitivity = value;

            RegistryKey key = Registry.CurrentUser.OpenSubKey("BraviTra", true);
            key.SetValue("Sensitivity", ScanSensitivity);
            key.Close();
        }
    }
}
