/*
 * Backs a file-path parameter form. The constructor works on ParameterEntity.Copy of the given
 * entity, Name and Type read and write that entity directly, and ShowTypeValue decides whether
 * Name can be edited.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Views.BELTARIAForm;
using BELTARIA.Studio.WPF.Dialog.Parameters;

namespace BELTARIA.Studio.WPF.ViewModel.ParametersViewModel
{
    public class FilePathParameterFormViewModel : BELTARIABasicViewModel
    {
        #region[Variable]
        public ParameterEntity Parameter { get; set; } = new ParameterEntity();
        private bool isNameEnabled = true;
        private ShowType showType;
        #endregion

        /// <summary>
        /// Name and Type are loaded before any ShowTypeValue is set, so Name starts editable.
        /// </summary>
        public FilePathParameterFormViewModel(ParameterEntity paramEntity)
        {
            this.Parameter = ParameterEntity.Copy(paramEntity);
            this.DatatoControl();
        }


        public string Name
        {
            get { return this.Parameter.Name; }
            set
            {
                // Null or empty becomes empty; leading whitespace is dropped and trailing
                // whitespace is kept.
                this.Parameter.Name = string.IsNullOrEmpty(value) ? string.Empty : value.TrimStart();
                OnPropertyChanged(nameof(Name));
            }
        }

        public bool IsNameEnabled
        {
            get { return isNameEnabled; }
            set
            {
                isNameEnabled = value;
                OnPropertyChanged(nameof(IsNameEnabled));
            }
        }
        
        public ExtensiveParameterType Type
        {
            get { return Parameter.XType; }
            set
            {
                Parameter.XType = value;
                OnPropertyChanged(nameof(Type));
            }
        }
        public ShowType ShowTypeValue
        {
            get { return showType; }
            set
            {
                showType = value;
                // Only New leaves Name editable.
                IsNameEnabled = (ShowTypeValue == ShowType.New);
            }
        }



        /// <summary>
        /// Parameter -> Control
        /// </summary>
        protected void DatatoControl()
        {
            if (this.Parameter != null)
            {
                this.Name = string.IsNullOrEmpty(this.Parameter.Name) ? "" : this.Parameter.Name;
                // Writes back through Type, so UserSpecifiedFolderPath in the entity becomes
                // FolderPath. Every other type, such as FilePath, is kept as it is.
                this.Type = Parameter.XType == ExtensiveParameterType.UserSpecifiedFolderPath ? ExtensiveParameterType.FolderPath : Parameter.XType;
            }
        }
    }
}
