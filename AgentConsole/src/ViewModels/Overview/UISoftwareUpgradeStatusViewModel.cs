/*
 * Holds the overview screen's state for the newest available software package in one lazily
 * created shared instance. SetLatestVersion turns a nullable version number into a package item,
 * or clears it. The LatestPackageItem setter then announces itself and the two visibility
 * properties derived from it, so bound controls switch between the "no package" view and the
 * package details. UIPackageItem formats its version into a localized display string.
 */
using System;
using BELTARIA.Agent.Console.Models;
using BELTARIA.Agent.Console.Globalization;
using static System.Net.Mime.MediaTypeNames;
using System.Windows;
using System.Net.Http;

namespace BELTARIA.Agent.Console.ViewModels.Overview
{
    public class UISoftwareUpgradeStatusViewModel : RSPData
    {
        #region Members
        /// <summary>
        /// Shared lock object, used only while the instance is first created.
        /// </summary>
        private static readonly object lockFlag = new object();
        private static UISoftwareUpgradeStatusViewModel instance = null;
        private UIPackageItem latestPackageItem = null;
        #endregion

        #region Properties for Overview UI
        public static UISoftwareUpgradeStatusViewModel Instance
        {
            get
            {
                // The outer check avoids locking once the instance exists. The inner check keeps
                // two threads that both saw null from each creating an instance.
                if (instance == null)
                {
                    lock (lockFlag)
                    {
                        if (instance == null)
                        {
                            instance = new UISoftwareUpgradeStatusViewModel();
                        }
                    }
                }
                return instance;
            }
        }

        public UIPackageItem LatestPackageItem
        {
            get
            {
                return latestPackageItem;
            }
            set
            {
                latestPackageItem = value;
                // NoAvailablePackage and ShowLatestPackageItem are computed from this value, so
                // they are announced too; without that, bound controls would keep their old
                // visibility.
                OnPropertyChanged("LatestPackageItem");
                OnPropertyChanged("NoAvailablePackage");
                OnPropertyChanged("ShowLatestPackageItem");
            }
        }

        /// <summary>
        /// Always the opposite of ShowLatestPackageItem: Collapsed when an item exists, Visible
        /// when it is null.
        /// </summary>
        public Visibility NoAvailablePackage
        {
            get
            {
                if (LatestPackageItem != null)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public Visibility ShowLatestPackageItem
        {
            get
            {
                if (LatestPackageItem == null)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }
        /// <summary>
        /// Null clears the item. A value reuses or creates the item, then stores the number as
        /// text, so 42 becomes "42".
        /// </summary>
        public void SetLatestVersion(System.Nullable<Int32> version)
        {
            if (!version.HasValue)
            {
                LatestPackageItem = null;
                return;
            }

            // When an item already exists, only its version text changes, so only the item's
            // FullLatestPackageInfomation notification fires.
            if (LatestPackageItem == null)
            {
                LatestPackageItem = new UIPackageItem();
            }

            LatestPackageItem.LatestPackageItemVersion = version.ToString();
        }

        #endregion
    }

    public class UIPackageItem : RSPData
    {
        #region Memebers
        private string latestPackageVersion;
        private string fullLatestPackageInfomation;
        #endregion

        #region Properties for UI
        public string LatestPackageItemVersion
        {
            get
            {
                return latestPackageVersion;
            }
            set
            {
                latestPackageVersion = value;
                // Only the formatted text is announced, because it is the value that depends on
                // the version.
                OnPropertyChanged("FullLatestPackageInfomation");
            }
        }

        public string FullLatestPackageInfomation
        {
            get
            {
                // Rebuilt on every read, so it always reflects the current version; the field only
                // keeps the last result.
                fullLatestPackageInfomation = string.Format(GeneralResources.OV_LatestPackageInfo, LatestPackageItemVersion);
                return fullLatestPackageInfomation;
            }
        }
        #endregion
    }
}
