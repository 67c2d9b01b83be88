/*
 * View model for add-on manager visibility, estimated time and an optional parameter file. Setting
 * ParaPath refreshes the dependent ParaName and ParaMD5. It also sets ParaSilentMode from whether
 * the path is empty, which in turn raises ParaVisible.
 */
using System;
using System.IO;

namespace ARDGenerator.ViewModel
{
    public class AddonManager: Base
    {
        System.Windows.Visibility isAddVisible;
        public System.Windows.Visibility IsAddVisible
        {
            get {return isAddVisible;}
            set {
                    isAddVisible = value;
                    OnPropertyChanged("IsAddVisible");
                }
        }

        System.Windows.Visibility isPropertyVisible;
        public System.Windows.Visibility IsPropertyVisible 
        {
                get { return isPropertyVisible; }
                set
                {
                    isPropertyVisible = value;
                    OnPropertyChanged("IsPropertyVisible");
                }
        }
       
        String estimateTime;
        public String EstimateTime
        {
            get { return estimateTime; }
            set 
            {
                estimateTime = value;
                OnPropertyChanged("EstimateTime");
            }
        }

        String paraPath;
        public String ParaPath
        {
            get { return paraPath; }
            set
            {
                paraPath = value;
                OnPropertyChanged("ParaPath");
                OnPropertyChanged("ParaName");
                OnPropertyChanged("ParaMD5");
                // Assigning through the property instead of the field makes ParaSilentMode and
                // ParaVisible raise their own notifications; a null or empty path turns silent
                // mode off.
                ParaSilentMode = getParaSilentMode(value);
            }
        }

        public String ParaMD5
        {
            // The file is hashed on every read; with no path set, the helper logs the error and
            // returns an empty string.
            get { return Tools.Utility.GetMd5EncryptFromPath(paraPath); }
        }

        public String ParaName
        {
            get { return Path.GetFileName(paraPath); }
        }

        bool paraFile;
        public bool ParaFile 
        {
            get { return paraFile; }
            set 
            {
                paraFile = value;
                OnPropertyChanged("ParaFile");
            }
        }

        public String ParaVisible 
        {
            get { return getVisiblePro(paraSilentMode); }
        }

        /// <summary>
        /// Maps true to "Visible" and false to "Collapsed", the names of WPF visibility values.
        /// </summary>
        String getVisiblePro(bool isVisible)
        {
            String visibility = "Collapsed";
            if(isVisible)
                visibility = "Visible";
            else
                visibility = "Collapsed";
            return visibility;
        }

        bool paraSilentMode;
        public bool ParaSilentMode
        {
            get { return paraSilentMode; }
            set
            {
                paraSilentMode = value;
                OnPropertyChanged("ParaSilentMode");
                OnPropertyChanged("ParaVisible");
            }
        }

        /// <summary>
        /// Any non-empty path, even one to a missing file, enables silent mode.
        /// </summary>
        bool getParaSilentMode(String pathMode)
        {
            if (String.IsNullOrEmpty(pathMode))
                return false;
            return true;
        }
    }
}
