/*
 * Opens the compiled HTML help file that matches the console's configured language and keeps track
 * of the viewer process it started. DisplayOnlineHelpDocument maps the culture name to a file
 * suffix, builds the .chm path and then does one of three things. If the viewer is already showing
 * the same file, it brings that window to the front. If the viewer is showing a different file, it
 * kills that viewer before opening the new one. Otherwise it starts a new viewer. The static
 * helpProcess field is the only state shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Interop;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Console.ViewModels;
using JalteVel;
using BELTARIA.Agent.Console.Globalization;

namespace BELTARIA.Agent.Console.Utility
{
    public class OnlineHelpUtility
    {
        #region Private data members

        /// <summary>
        /// Maps a culture name to a help file suffix. Some cultures share a suffix, for example
        /// en-GB and en-US both use "EN". Portuguese and Spanish variants get distinct suffixes
        /// such as "ptBR" and "esCO".
        /// </summary>
        private static Dictionary<string, string> languages = new Dictionary<string, string>();
        private const string HelpFileName = "RSP_OnlineHelp_{0}.chm";
        /// <summary>
        /// Holds the last process started by DisplayOnlineHelpDocument, or null. It is reassigned
        /// on each new start.
        /// </summary>
        private static Process helpProcess = null;

        #endregion

        static OnlineHelpUtility()
        {
            languages.Add("cs-CZ", "CS");
            languages.Add("da-DK", "DA");
            languages.Add("nl-NL", "NL");
            languages.Add("fi-FI", "FI");
            languages.Add("fr-FR", "FR");
            languages.Add("hu-HU", "HU");
            languages.Add("it-IT", "IT");
            languages.Add("nb-NO", "NO");
            languages.Add("pl-PL", "PL");
            languages.Add("ru-RU", "RU");
            languages.Add("sk-SK", "SK");
            languages.Add("sv-SE", "SV");
            languages.Add("pt-BR", "ptBR");
            languages.Add("pt-PT", "PT");
            languages.Add("en-GB", "EN");
            languages.Add("en-US", "EN");
            languages.Add("zh-CN", "ZH");
            languages.Add("zh-TW", "ZF");
            languages.Add("de-DE", "DE");
            languages.Add("el-GR", "EL");
            languages.Add("he-IL", "HE");
            languages.Add("ja-JP", "JA");
            languages.Add("ko-KR", "KO");
            languages.Add("es-CO", "esCO");
            languages.Add("es-ES", "ES");
            languages.Add("ar-SA", "AR");
            languages.Add("tr-TR", "TR");
        }

        #region Public methods

        public static void DisplayOnlineHelpDocument()
        {
            //1. Get the compiled help file with the extension .chm. When display help document, it means load .chm file with specified language type
            string currentLang = AgentConsoleController.Instance.AgentConsoleConfig.Language;

            // Any culture not in the table falls back to the English file. For example, "fr-CA"
            // gives RSP_OnlineHelp_EN.chm, while "pt-BR" gives RSP_OnlineHelp_ptBR.chm.
            string language = "EN";
            if (languages.ContainsKey(currentLang))
            {
                language = languages[currentLang];
            }
            string fullName = BELTARIA.Agent.Common.Utilities.Utility.HelpFolder + String.Format(HelpFileName, language);

            //2. reuse the running help process if it shows the same file
            if (helpProcess != null && !helpProcess.HasExited)
            {
                // The comparison uses the path this class itself passed to Process.Start, so it
                // only matches when the language is unchanged.
                if (helpProcess.StartInfo.FileName == fullName)
                {
                    //Just show the dialog box on the top
                    if (helpProcess.MainWindowHandle != IntPtr.Zero)
                    {
                        WindowsUtility winUtility = new WindowsUtility();
                        winUtility.BringAppToFront(helpProcess.MainWindowHandle);
                    }
                    return;
                }
                else
                {
                    // Switching languages kills the old viewer, so only one tracked help window
                    // stays open.
                    CloseHelpDocument();
                }
            }
            try
            {
                // Opens the .chm file through its associated program. If this throws, the error is
                // logged and a localized message is shown, and helpProcess keeps its previous
                // value.
                helpProcess = Process.Start(fullName);
            }
            catch (Exception e)
            {
                LogManager.Logger.Error("Failed to open help file", e);
                BELTARIAMessageBox.ShowError(GeneralResources.System_Error_HelpNotFound);
            }
        }

        private static void CloseHelpDocument()
        {
            if (helpProcess != null && !helpProcess.HasExited)
            {
                try
                {
                    // Kill can fail, for example if the process exits in the meantime. That
                    // failure is only logged, and the new help file is still opened afterwards.
                    helpProcess.Kill();
                }
                catch (Exception exp)
                {
                    LogManager.Logger.Error("Failed to close existing process", exp);
                }
            }
        }

        #endregion
    }
}
