namespace BELTARIA.Agent.Console
{
    using System;

    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0"), System.Diagnostics.DebuggerNonUserCode]
    public class MultiLanguagesResource
    {
        public static string Language_Text_Arabic
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Arabic", resourceCulture);
            }
        }

        public static string Language_Text_Brazilian
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Brazilian", resourceCulture);
            }
        }

        public static string Language_Text_ChineseCN
        {
            get
            {
                return ResourceManager.GetString("Language_Text_ChineseCN", resourceCulture);
            }
        }

        public static string Language_Text_ChineseTW
        {
            get
            {
                return ResourceManager.GetString("Language_Text_ChineseTW", resourceCulture);
            }
        }

        public static string Language_Text_Czech
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Czech", resourceCulture);
            }
        }

        public static string Language_Text_Danish
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Danish", resourceCulture);
            }
        }

        public static string Language_Text_Dutch
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Dutch", resourceCulture);
            }
        }

        public static string Language_Text_EnglishUK
        {
            get
            {
                return ResourceManager.GetString("Language_Text_EnglishUK", resourceCulture);
            }
        }

        public static string Language_Text_EnglishUS
        {
            get
            {
                return ResourceManager.GetString("Language_Text_EnglishUS", resourceCulture);
            }
        }

        public static string Language_Text_Finnish
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Finnish", resourceCulture);
            }
        }

        public static string Language_Text_French
        {
            get
            {
                return ResourceManager.GetString("Language_Text_French", resourceCulture);
            }
        }

        public static string Language_Text_German
        {
            get
            {
                return ResourceManager.GetString("Language_Text_German", resourceCulture);
            }
        }

        public static string Language_Text_Greek
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Greek", resourceCulture);
            }
        }

        public static string Language_Text_Hebrew
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Hebrew", resourceCulture);
            }
        }

        public static string Language_Text_Hungarian
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Hungarian", resourceCulture);
            }
        }

        public static string Language_Text_Italian
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Italian", resourceCulture);
            }
        }

        public static string Language_Text_Japanese
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Japanese", resourceCulture);
            }
        }

        public static string Language_Text_Korean
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Korean", resourceCulture);
            }
        }

        public static string Language_Text_Norwegian
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Norwegian", resourceCulture);
            }
        }

        public static string Language_Text_Polish
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Polish", resourceCulture);
            }
        }

        public static string Language_Text_Portuguese
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Portuguese", resourceCulture);
            }
        }

        public static string Language_Text_Russian
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Russian", resourceCulture);
            }
        }

        public static string Language_Text_Slovakian
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Slovakian", resourceCulture);
            }
        }

        public static string Language_Text_Spanish
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Spanish", resourceCulture);
            }
        }

        public static string Language_Text_SpanishLatin
        {
            get
            {
                return ResourceManager.GetString("Language_Text_SpanishLatin", resourceCulture);
            }
        }

        public static string Language_Text_Swedish
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Swedish", resourceCulture);
            }
        }

        public static string Language_Text_Turkish
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Turkish", resourceCulture);
            }
        }

        public static string Language_Text_Ukrainian
        {
            get
            {
                return ResourceManager.GetString("Language_Text_Ukrainian", resourceCulture);
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("BELTARIA.Agent.Console.MultiLanguagesResource", typeof(MultiLanguagesResource).Assembly);
                    MultiLanguagesResource.resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal MultiLanguagesResource()
        {
        }

        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
    }
}
