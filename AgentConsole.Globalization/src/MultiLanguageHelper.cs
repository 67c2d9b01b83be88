/*
 * Builds a static table from culture codes such as "fr-FR" to display names read from the
 * generated resource properties. The static constructor fills it once, before the field is first
 * used. Each name is resolved with whatever MultiLanguagesResource.Culture is at that moment, so
 * the stored strings do not follow later culture changes.
 */
namespace BELTARIA.Agent.Console
{
    using System;
    using System.Collections.Generic;

    public class MultiLanguageHelper
    {
        /// <summary>
        /// Keys use the default case-sensitive ordinal comparer, so looking up "fr-fr" will not
        /// find the "fr-FR" entry. A value is null when its resource entry cannot be found.
        /// </summary>
        public static readonly Dictionary<string, string> SupportedLanguages;

        /// <summary>
        /// If any resource lookup here throws, type initialization fails and every later access to
        /// this class throws TypeInitializationException.
        /// </summary>
        static MultiLanguageHelper()
        {
            // Dictionary.Add throws on a duplicate key, so each culture code below must appear
            // only once or the constructor fails. Iteration order of the entries is not guaranteed
            // to match this insertion order.
            SupportedLanguages = new Dictionary<string, string>();
            SupportedLanguages.Add("cs-CZ", MultiLanguagesResource.Language_Text_Czech);
            SupportedLanguages.Add("da-DK", MultiLanguagesResource.Language_Text_Danish);
            SupportedLanguages.Add("nl-NL", MultiLanguagesResource.Language_Text_Dutch);
            SupportedLanguages.Add("fi-FI", MultiLanguagesResource.Language_Text_Finnish);
            SupportedLanguages.Add("fr-FR", MultiLanguagesResource.Language_Text_French);
            SupportedLanguages.Add("hu-HU", MultiLanguagesResource.Language_Text_Hungarian);
            SupportedLanguages.Add("it-IT", MultiLanguagesResource.Language_Text_Italian);
            SupportedLanguages.Add("nb-NO", MultiLanguagesResource.Language_Text_Norwegian);
            SupportedLanguages.Add("pl-PL", MultiLanguagesResource.Language_Text_Polish);
            SupportedLanguages.Add("ru-RU", MultiLanguagesResource.Language_Text_Russian);
            SupportedLanguages.Add("sk-SK", MultiLanguagesResource.Language_Text_Slovakian);
            SupportedLanguages.Add("sv-SE", MultiLanguagesResource.Language_Text_Swedish);
            SupportedLanguages.Add("pt-BR", MultiLanguagesResource.Language_Text_Brazilian);
            SupportedLanguages.Add("en-GB", MultiLanguagesResource.Language_Text_EnglishUK);
            SupportedLanguages.Add("en-US", MultiLanguagesResource.Language_Text_EnglishUS);
            SupportedLanguages.Add("zh-CN", MultiLanguagesResource.Language_Text_ChineseCN);
            SupportedLanguages.Add("zh-TW", MultiLanguagesResource.Language_Text_ChineseTW);
            SupportedLanguages.Add("de-DE", MultiLanguagesResource.Language_Text_German);
            SupportedLanguages.Add("el-GR", MultiLanguagesResource.Language_Text_Greek);
            SupportedLanguages.Add("he-IL", MultiLanguagesResource.Language_Text_Hebrew);
            SupportedLanguages.Add("ja-JP", MultiLanguagesResource.Language_Text_Japanese);
            SupportedLanguages.Add("ko-KR", MultiLanguagesResource.Language_Text_Korean);
            SupportedLanguages.Add("es-CO", MultiLanguagesResource.Language_Text_SpanishLatin);
            SupportedLanguages.Add("es-ES", MultiLanguagesResource.Language_Text_Spanish);
            SupportedLanguages.Add("pt-PT", MultiLanguagesResource.Language_Text_Portuguese);
            SupportedLanguages.Add("ar-SA", MultiLanguagesResource.Language_Text_Arabic);
            SupportedLanguages.Add("tr-TR", MultiLanguagesResource.Language_Text_Turkish);
            SupportedLanguages.Add("uk-UA", MultiLanguagesResource.Language_Text_Ukrainian);
        }
    }
}
