using System.Globalization;
using System.Reflection;
using System.Resources;

namespace YT2MP3
{
    /// <summary>
    /// Texts of the main window in the chosen language, read from the ResLang resources
    /// </summary>
    public static class LanguageTranslator
    {
        /// <summary>
        /// Index of the chosen language: 0 English, every other German
        /// </summary>
        public static int LanguageIndex { get; set; }

        public static string LblAddressStr { get; private set; }
        public static string LblBitRateStr { get; private set; }
        public static string LblLanguageStr { get; private set; }
        public static string LblPortStr { get; private set; }
        public static string LblProgressStr { get; private set; }
        public static string LblSamplingRateStr { get; private set; }
        public static string LblTitleStr { get; private set; }
        public static string GroupBoxAudioSettingsStr { get; private set; }
        public static string GroupBoxFilesStr { get; private set; }
        public static string GroupBoxProgressStr { get; private set; }
        public static string GroupBoxSavePathStr { get; private set; }
        public static string GroupBoxStartStr { get; private set; }
        public static string GroupBoxUpdateStr { get; private set; }
        public static string GroupBoxYtLinkStr { get; private set; }
        public static string CheckBoxAutoDlStr { get; private set; }
        public static string CheckBoxCopyClipBoardStr { get; private set; }
        public static string CheckBoxDelVideoStr { get; private set; }
        public static string CheckBoxDownloadAllStr { get; private set; }
        public static string CheckBoxDownloadOnlyStr { get; private set; }
        public static string CheckBoxTrayMenuStr { get; private set; }
        public static string CheckBoxUseProxyStr { get; private set; }
        public static string TabPageSettingsStr { get; private set; }
        public static string BtnUpdateStr { get; private set; }

        /// <summary>
        /// Languages in the order of their index
        /// </summary>
        public static string[] GetLanguage()
        {
            return new[] { "English", "Deutsch" };
        }

        /// <summary>
        /// Fills every ...Str property with the resource of the same name in the chosen language
        /// </summary>
        public static void AdjustCulture(ResourceManager rs)
        {
            var culture = new CultureInfo(LanguageIndex == 0 ? "en" : "de");

            foreach (var property in typeof(LanguageTranslator).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                if (property.Name.EndsWith("Str"))
                    property.SetValue(null, rs.GetString(property.Name, culture));
            }
        }
    }
}
