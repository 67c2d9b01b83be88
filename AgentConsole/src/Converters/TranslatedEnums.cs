/*
 * Acts as a WPF value converter that shows enum values as translated strings declared in XAML and
 * maps those strings back. ContentProperty lets child elements fill the entry list. EnumType and
 * the entries must be in place before the first Convert, which builds the lookup dictionaries once
 * and never rebuilds them. ConvertBack only reads the reverse dictionary, so it depends on Convert
 * or TranslatedEnumValues having built it first.
 */
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.RSPAgentServiceClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows.Data;
using System.Windows.Markup;

namespace BELTARIA.Agent.Console.Converters
{
    [ContentProperty("TranslatedEnumEntries")]
    class TranslatedEnums : IValueConverter
    {
        public TranslatedEnums()
        {
            this.translatedEnumEntries = new List<TranslatedEnumEntry>();
        }

        private Type enumType;
        private List<TranslatedEnumEntry> translatedEnumEntries;
        /// <summary>
        /// Built by InitDictionaries as Dictionary&lt;EnumType, string&gt; through reflection;
        /// hidden or untranslated enum values have no key here.
        /// </summary>
        IDictionary dictToTranslatedString;
        IDictionary dictFromTranslatedString;

        public List<TranslatedEnumEntry> TranslatedEnumEntries
        {
            get { return translatedEnumEntries; }
        }
        #region IValueConverter Members

        object IValueConverter.Convert(object value, Type targetType, object parameter,
                                       System.Globalization.CultureInfo culture)
        {
            if (dictToTranslatedString == null)
                InitDictionaries();
            // The non-generic IDictionary indexer yields null for an absent key, so a hidden or
            // untranslated value displays as null.
            return dictToTranslatedString[value];
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter,
                                   System.Globalization.CultureInfo culture)
        {
            return dictFromTranslatedString[value];
        }

        public ReadOnlyCollection<string> TranslatedEnumValues
        {
            get
            {
                // Rebuilds both dictionaries on every read, which also picks up changes to the
                // entries or EnumType.
                InitDictionaries();
                return new List<string>((IEnumerable<string>)dictToTranslatedString.Values).AsReadOnly();
            }
        }

        #endregion

        private void InitDictionaries()
        {
            //get the desired dictionaries based on type of enum and string
            Type dictToTranslatedStringType = typeof(Dictionary<,>).GetGenericTypeDefinition().MakeGenericType(
                this.enumType, typeof(System.String));
            Type dictFromTranslatedStringType = typeof(Dictionary<,>).GetGenericTypeDefinition().MakeGenericType(
                typeof(System.String), this.enumType);

            //instantiate the dictionaries...
            dictToTranslatedString = (IDictionary)Activator.CreateInstance(dictToTranslatedStringType);
            dictFromTranslatedString = (IDictionary)Activator.CreateInstance(dictFromTranslatedStringType);

            //if no enumType, just return
            if (this.enumType == null) return;

            //iterate thru each enum value, get the translated string for it
            //and add the translated string and enum to each dictionary
            foreach (object enVal in enumType.GetEnumValues())
            {
                string transString = GetTranslatedString(enVal);
                if (transString != null)
                {
                    // Add throws if two enum values end up with the same translated string,
                    // because that string is a key of the reverse dictionary.
                    dictToTranslatedString.Add(enVal, transString);
                    dictFromTranslatedString.Add(transString, enVal);
                }
            }
        }

        private string GetTranslatedString(object enVal)
        {
            if (this.translatedEnumEntries != null && this.translatedEnumEntries.Count > 0)
            {
                TranslatedEnumEntry entry = this.translatedEnumEntries.Find(
                    delegate (TranslatedEnumEntry fld)
                    {
                        // Each entry's EnumValue is parsed as a name or number of EnumType, and
                        // text that does not parse throws; Find returns the first entry whose
                        // parsed value equals enVal. Example: with EnumType set to BackupType and
                        // one entry EnumValue="Full", TranslatedValue="Complete", only Full is
                        // translated, so converting BackupType.Delta returns null.
                        return Enum.Parse(this.enumType, fld.EnumValue).Equals(enVal);
                    });

                if (entry != null)
                {
                    if (entry.IsHidden)
                    {
                        // A hidden entry keeps its value out of both dictionaries, so it neither
                        // displays nor converts back.
                        return null; //hidden;
                    }
                    return entry.TranslatedValue;
                }
            }
            return null;
        }

        public Type EnumType
        {
            get { return this.enumType; }
            set
            {
                if (!value.IsEnum)
                    throw new ArgumentException("Value is not of enumartion type", "EnumType");
                this.enumType = value;
            }
        }
    }

    internal class TranslatedEnumEntry
    {
        public TranslatedEnumEntry() { }

        public bool IsHidden { get; set; }
        public string EnumValue { get; set; }
        public string TranslatedValue { get; set; }
    }
}
