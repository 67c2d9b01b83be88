/*
 * A single shared view model holds the settings of one add-on: type, deployment mode, flags, name,
 * version and package file. Each setter stores its value and raises PropertyChanged through Base.
 * Setters also raise the change for any derived read-only property that depends on them, so bound
 * views refresh AddonId, MD5, AddonFileName and IsPropertyVisible. Derived values are computed on
 * every read, and MD5 reads and hashes the whole file each time.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace ARDGenerator.ViewModel
{
    public class AddonInformation: Base
    {
        private static AddonInformation instance = null;   

        /// <summary>
        /// Type and mode flags are separate fields; no setter clears one flag when another is set.
        /// </summary>
        bool addonTypeL = true;        
        bool addonModeOnDemand = true;       
        bool isVisible = true;
       
        /// <summary>
        /// Creation happens inside the lock, so concurrent first reads produce one instance;
        /// lockobject is a static field initialised with the class, before any getter runs.
        /// </summary>
        public static AddonInformation Instance
        {
            get 
            {
                lock(lockobject)
                {
                    if(instance == null)
                    {
                        instance = new AddonInformation();
                    }
                }
                return instance; 
            }
        }

        bool addonTypeT = false;
        public bool AddonTypeT
        {
            get{ return addonTypeT; }
            set {
                    addonTypeT = value;
                    OnPropertyChanged("AddonTypeT");
                }
        }

        public bool AddonTypeL
        {
            get { return addonTypeL; }
            set
            {
                addonTypeL = value;             
                OnPropertyChanged("AddonTypeL");
            }
        }

        bool addonTypeLM = false;
        public bool AddonTypeLM
        {
            get { return addonTypeLM; }
            set
            {
                addonTypeLM = value;
                OnPropertyChanged("AddonTypeLM");
            }
        }

        public String AddonType 
        {
            get { return getAddonType(); }
        }

        String getAddonType()
        {
            // Only addonTypeL decides the result; AddonTypeT and AddonTypeLM do not affect it.
            if(addonTypeL)
                return ARDGenerator.Globalization.ResourceEN.ADDON_TYPE_LIGHTWEIGHT;
            else
                return ARDGenerator.Globalization.ResourceEN.ADDON_TYPE_TRADITIONAL;
        }

        public bool AddonModeOnDemand 
        {
            get { return addonModeOnDemand; }
            set
            {
                addonModeOnDemand = value;
                OnPropertyChanged("AddonModeOnDemand");
            }
        }

        bool addonModeOnPremise = false;
        public bool AddonModeOnPremise
        {
            get { return addonModeOnPremise; }
            set
            {
                addonModeOnPremise = value;             
                OnPropertyChanged("AddonModeOnPremise");
                // IsPropertyVisible is derived from addonModeOnPremise, so its change is raised
                // here too.
                OnPropertyChanged("IsPropertyVisible");
            }
        }

        public string IsPropertyVisible
        {
            get { return getIsPropertyVisible(addonModeOnPremise); }
        }

        /// <summary>
        /// Returns "Visible" or "Collapsed", the names of System.Windows.Visibility values, as a
        /// string.
        /// </summary>
        string getIsPropertyVisible(bool isProVisible)
        {
            if (isProVisible)
                return "Visible";
            else
                return "Collapsed";
        }

        public bool IsVisible 
        {
            get { return isVisible; }
            set 
            {
                isVisible = value;
                OnPropertyChanged("IsVisible");
            }
        }

        bool isForceFlag = false;
        public bool IsForceFlag
        {      
            get { return isForceFlag; }
            set
            {
                isForceFlag = value;                
                OnPropertyChanged("IsForceFlag");
            }
        }

        bool isAutoAssign = false;
        public bool IsAutoAssign
        {
            get { return isAutoAssign; }

            set
            {
                isAutoAssign = value;           
                OnPropertyChanged("IsAutoAssign");
            }
        }

        bool isSelfUpgrade = false; // for bug72237, set default to false.
        public bool IsSelfUpgrade
        {
            get { return isSelfUpgrade; }
            set
            {
                isSelfUpgrade = value;   
                OnPropertyChanged("IsSelfUpgrade");
            }
        }

        String addonName;
        /// <summary>
        /// Matches one or more characters, none of which is \ / : * ? " &lt; &gt; |, the characters
        /// Windows forbids in file names.
        /// </summary>
        static Regex reg = new Regex(@"^[^\\/:*?""<>|]+$");
        public String AddonName
        {
            get {return addonName;} 
            set 
            { 
                addonName = value;              
                OnPropertyChanged("AddonName");
                // AddonId is derived from the name, so its change is announced too.
                OnPropertyChanged("AddonId");
            }
        }

        public bool isAddonNameValid()
        {
            return !String.IsNullOrEmpty(addonName) && reg.IsMatch(addonName);
        }


        public String AddonId
        {
            get { return getAddonId(addonName); }
        }

        String getAddonId(String name)
        {
            // A new IdentifierGenerator is created on every read of AddonId.
            Tools.IdentifierGenerator generator = new Tools.IdentifierGenerator();
            return generator.GetIdetifier(name);
        }

        String addonVersion;
        public String AddonVersion
        {
            get{ return addonVersion; }
            set
            {
                addonVersion = value;               
                OnPropertyChanged("AddonVersion");              
            }
        }

        public bool isAddonVersionValid()
        {
            // Accepts digits separated by single dots: "1" and "2.10.3" pass, while "1.", ".1",
            // "1..2" and "v1" fail.
            return !String.IsNullOrEmpty(addonVersion) && Regex.IsMatch(addonVersion, "^[0-9]+(\\.[0-9]+)*$");
        }

        bool addonMandatory = false;
        public bool AddonMandatory
        {
            get{ return addonMandatory; }
            set
            {
                addonMandatory = value;
                OnPropertyChanged("AddonMandatory");
            }
        }
        
        String addonFilePath;
        public String AddonFilePath
        {
            get{ return addonFilePath; }
            set
            {
                addonFilePath = value;
                OnPropertyChanged("AddonFilePath");               
                // MD5 and AddonFileName are derived from the path, so both are announced, and the
                // next MD5 read hashes the new file.
                OnPropertyChanged("MD5");              
                OnPropertyChanged("AddonFileName");              
            }
        }

        public String AddonFileName
        {
            get { return getFileName(addonFilePath);}
        }
        
        String getFileName(String filePath)
        {
                
            // Path.GetFileName returns null for a null path.
            return Path.GetFileName(filePath);
        }

        public String MD5
        {
            // A missing file or a null path gives an empty string, because GetMd5EncryptFromPath
            // catches the error and logs it.
            get{ return GetMD5Encrypt(addonFilePath); }
        }

        String GetMD5Encrypt(String fileName)
        {
            return Tools.Utility.GetMd5EncryptFromPath(fileName);
        }        

        static object lockobject = new object();
    }
}
