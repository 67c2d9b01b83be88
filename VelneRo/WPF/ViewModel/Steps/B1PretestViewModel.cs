/*
 * Edits the Manifest and CommandLine of a PackageEntity through two bindable properties. The
 * constructor copies the package's values in, BindEntity writes the trimmed text back, and
 * ValidateFields rejects either one being empty. ResetAll refills the properties from a default
 * package that is read once from the B1Update template, and leaves the bound package unchanged
 * until BindEntity runs.
 */
using System;
using System.Xml;
using System.IO;
using System.Windows;

using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Views.BELTARIAForm;

namespace BELTARIA.Studio.WPF.ViewModel.Steps
{
    public class B1PretestViewModel:BELTARIABasicViewModel
    {
        #region Constructors
        public B1PretestViewModel(PackageEntity package)
        {
            this.Package = package;

            BindFields(this.Package);
        }
        #endregion
        /// <summary>
        /// Property binding with the pakcage's Script property
        /// </summary>
        public PackageEntity Package
        {
            get;
            private set;
        }

        #region Propeties
        private string menifest = string.Empty;
        private string commandLine = string.Empty;
        #endregion

        #region Interface Properties for data entry and display
        public string Menifest
        {
            get
            {
                return menifest;
            }
            set
            {
                menifest = value;
                OnPropertyChanged("Menifest");
            }
        }

        public string CommandLine
        {
            get
            {
                return commandLine;
            }
            set
            {
                commandLine = value;
                OnPropertyChanged("CommandLine");
            }
        }

        #endregion

        #region Data Conversion and Validation
        /// <summary>
        /// The static initializer runs at most once per AppDomain. If the template file or its node
        /// is missing, the failure surfaces as a TypeInitializationException when the type is first
        /// used.
        /// </summary>
        private static readonly PackageEntity DefaultPackage = GetDefaultB1Package();
        private static PackageEntity GetDefaultB1Package()
        {
            // The template is looked up in the TaskTemplate folder under the application's base
            // directory.
            string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TaskTemplate", "B1Update.template.xml");
            XmlDocument doc = new XmlDocument();

            doc.Load(fileName);

            PackageEntity package = new PackageEntity();
            // Selects the Script content of the step named ReleasePackage; the template must
            // contain this node for its InnerXml to be read.
            XmlNode packageNode = doc.SelectSingleNode("/Definition/Tasks/Task/Steps/Step[@Name='ReleasePackage']/Content/Script");  // B1Update.Template.xml

            package.LoadFromXml(packageNode.InnerXml);
            return package;
        }

        public void ResetAll()
        {
            // Only the bound properties change; Package keeps its values until BindEntity copies
            // these in.
            BindFields(DefaultPackage);
        }

        private void BindFields(PackageEntity package)
        {
            this.Menifest = package.Manifest;
            this.CommandLine = package.CommandLine;
        }

        public void BindEntity()
        {
            // Null or empty text is stored as an empty string; other text is trimmed at both ends.
            this.Package.Manifest = string.IsNullOrEmpty(this.Menifest) ? string.Empty : this.Menifest.Trim();
            this.Package.CommandLine = string.IsNullOrEmpty(this.CommandLine) ? string.Empty : this.CommandLine.Trim();
        }

        public bool ValidateFields()
        {
            // && stops at the first failure, so the manifest is checked first and at most one
            // error box appears.
            return Manifest_Validating() && CommandLine_Validating();
        }

        //Validate if the names or entries are null or empty
        private bool Manifest_Validating()
        {
            // Tests the raw text without trimming it first.
            if (string.IsNullOrEmpty(this.Menifest))
            {
                MessageBox.Show(GeneralResources.Studio_Pretest_ManifestEmpty,
                                GeneralResources.MessageBox_Title_Error,
                                MessageBoxButton.OK,
                                MessageBoxImage.Hand);
                return false;
            }

            return true;
        }

        private bool CommandLine_Validating()
        {
            if (string.IsNullOrEmpty(this.CommandLine))
            {
                MessageBox.Show(GeneralResources.Studio_Pretest_CmdLineEmpty,
                                GeneralResources.MessageBox_Title_Error,
                                MessageBoxButton.OK,
                                MessageBoxImage.Hand);
                return false;
            }

            return true;
        }
        #endregion
    }
}
