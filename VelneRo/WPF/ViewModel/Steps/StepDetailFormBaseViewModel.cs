/*
 * Backs the step edit dialog: EntityToControl copies a StepEntity into bindable properties when
 * the view model is built. ControlToEntity validates the edited values and writes them back; when
 * a check fails it shows a message box and returns false. The step name drives the window title,
 * and names must be non-empty and must not match any step in the supplied list. Subclasses can
 * reuse CheckField and CheckFieldNotNull for their own regex checks and read the existing steps
 * through stepList.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Windows;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Views.BELTARIAForm;

namespace BELTARIA.Studio.WPF.ViewModel.Steps {
    /// <summary>
    /// 步骤编辑窗口ViewModel基类
    /// </summary>
    public class StepDetailFormBaseViewModel : BELTARIABasicViewModel {

        /// <summary>
        /// 步骤实体对象
        /// </summary>
        private StepEntity stepEntity;

        /// <summary>
        /// Mirrors StepEntity.Interactive in both directions.
        /// </summary>
        private bool showInconsole;

        /// <summary>
        /// 已有步骤列表
        /// </summary>
        protected List<StepEntity> stepList = new List<StepEntity>();

        /// <summary>
        /// Holds the step's TechType text; ControlToEntity writes it back whenever it is not null.
        /// </summary>
        private string stepType = string.Empty;

        /// <summary>
        /// 步骤类型
        /// </summary>
        private ObservableCollection<string> stepTypes = new ObservableCollection<string>();

        /// <summary>
        /// Starts as the base title; the Name setter replaces it with one of two formatted titles.
        /// </summary>
        private string titleName = GeneralResources.Studio_StepDetail_BaseTitle;

        /// <summary>
        /// 步骤名称
        /// </summary>
        private string name = string.Empty;

        /// <summary>
        /// 联动信息
        /// </summary>
        private string group = string.Empty;

        /// <summary>
        /// 联动信息下拉框值列表
        /// </summary>
        private ObservableCollection<string> groupList = new ObservableCollection<string>();

        /// <summary>
        /// 描述
        /// </summary>
        private string description = string.Empty;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="stepEntity">步骤Entity</param>
        /// <param name="stepList">已有步骤列表</param>
        public StepDetailFormBaseViewModel(StepEntity stepEntity, List<StepEntity> stepList) {
            this.StepEntity = stepEntity;
            // The list is kept by reference, so the duplicate check in ControlToEntity sees any
            // later changes the caller makes to it.
            this.stepList = stepList;

            EntityToControl();
        }

        /// <summary>
        /// 步骤数据属性
        /// </summary>
        public StepEntity StepEntity {
            get { return stepEntity; }
            set { stepEntity = value; }
        }

        public string StepTypeValue {
            get { return stepType; }
            set {
                stepType = value;
                OnPropertyChanged("StepTypeValue");
            }
        }

        /// <summary>
        /// 步骤类型
        /// </summary>
        public ObservableCollection<string> StepTypes {
            get {
                return stepTypes;
            }
            set {
                stepTypes = value;
                OnPropertyChanged("StepTypes");
            }
        }

        /// <summary>
        /// 标题窗口名称
        /// </summary>
        public string TitleName {
            get {
                return titleName;
            }
            set {
                titleName = value;
                OnPropertyChanged("TitleName");
            }
        }

        /// <summary>
        /// 步骤名称
        /// </summary>
        public string Name {
            get {
                return name;
            }
            set {
                // An empty array given to TrimStart trims leading white space, so '  Step1 '
                // becomes 'Step1 ' here and a blank entry becomes empty; ControlToEntity trims
                // again, which removes the trailing space.
                name = string.IsNullOrEmpty(value) ? string.Empty : value.TrimStart(new char[] { }); ;
                // An empty name shows the generic title; otherwise the title resource is formatted
                // with the name, so the window title follows each edit.
                if (string.IsNullOrEmpty(name)) {
                    TitleName = string.Format(GeneralResources.Studio_StepDetail_Title1);
                } else {
                    TitleName = string.Format(GeneralResources.Studio_StepDetail_Title2, name);
                }

                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// 联动信息
        /// </summary>
        public string Group {
            get {
                return group;
            }
            set {
                group = value;
                OnPropertyChanged("Group");
            }
        }

        /// <summary>
        /// 联动信息下拉框值
        /// </summary>
        public ObservableCollection<string> GroupList {
            get {
                return groupList;
            }
            set {
                groupList = value;
                OnPropertyChanged("GroupList");
            }
        }

        /// <summary>
        /// 是否联动
        /// </summary>
        public bool ShowInconsole {
            get {
                return showInconsole;
            }
            set {
                showInconsole = value;
                OnPropertyChanged("ShowInconsole");
            }
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description {
            get {
                return description;
            }
            set {
                description = value;
                OnPropertyChanged("Description");
            }
        }

        /// <summary>
        /// 将画面数据设置到实体中
        /// </summary>
        /// <returns>boolean正常:true，异常:false</returns>
        public bool ControlToEntity() {
            if (null != stepEntity) {
                // 步骤类型
                if (null != this.StepTypeValue) {
                    this.stepEntity.TechType = this.StepTypeValue.ToString();
                }

                // 步骤名称
                if (!CheckFieldNotNull(Name, GeneralResources.Studio_StepDetail_NoName)) {
                    return false;
                }

                // 步骤名称是否存在
                foreach (StepEntity step in this.stepList) {
                    // Names are compared after trimming both sides, and the comparison is
                    // case-sensitive, so 'Load ' matches an existing 'Load' but 'load' does not;
                    // any match rejects the name.
                    if (step.Name.Trim() == this.Name.Trim()) {
                        MessageBox.Show(GeneralResources.Studio_StepDetail_StepExist, GeneralResources.Studio_StepDetail_MsgBoxTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                        return false;
                    }
                }
                // 步骤名称
                this.StepEntity.Name = string.IsNullOrEmpty(this.Name) ? string.Empty : this.Name.Trim();

                // 联动信息
                this.StepEntity.Group = string.IsNullOrEmpty(this.Group) ? string.Empty : this.Group.Trim();

                // 用途
                this.StepEntity.Url = "";

                // 是否联动
                this.StepEntity.Interactive = this.ShowInconsole;

                // 描述
                this.StepEntity.InteractMessage = string.IsNullOrEmpty(this.Description) ? string.Empty : this.Description.Trim();

                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// 将实体数据设置到画面中
        /// </summary>
        public void EntityToControl() {
            if (null != stepEntity) {
                // 步骤类型
                StepTypes.Add(StepEntity.TechType.Trim());
                this.StepTypeValue = StepEntity.TechType.Trim().ToString();

                // 步骤名称
                this.Name = string.IsNullOrEmpty(StepEntity.Name) ? string.Empty : StepEntity.Name.Trim();

                // 联动信息
                this.Group = string.IsNullOrEmpty(StepEntity.Group) ? string.Empty : StepEntity.Group.Trim();

                // 是否联动
                this.ShowInconsole = StepEntity.Interactive;

                // 描述
                this.Description = string.IsNullOrEmpty(StepEntity.InteractMessage) ? string.Empty : StepEntity.InteractMessage.Trim();
            }
        }

        /// <summary>
        /// 文本框非空验证
        /// </summary>
        /// <param name="fieldText">被检验文本</param>
        /// <param name="dailogText">错误时提示文字</param>
        /// <returns>boolean OK:true,NG:false</returns>
        protected bool CheckFieldNotNull(string fieldText, string dailogText) {
            // '.+' needs at least one character that is not a line break, so empty text, or text
            // made only of line breaks, fails.
            return this.CheckField(fieldText, ".+", dailogText);
        }

        /// <summary>
        /// 文本框值验证
        /// </summary>
        /// <param name="fieldText">被检验文本</param>
        /// <param name="pattern">正则表达式</param>
        /// <param name="dailogText">错误时提示文字</param>
        /// <returns>OK:true,NG:false</returns>
        protected bool CheckField(string fieldText, string pattern, string dailogText) {
            // IgnorePatternWhitespace lets callers write patterns with spaces and # comments; the
            // match is unanchored unless the pattern itself uses anchors, so a pattern passes if
            // it matches anywhere in the text.
            if (!Regex.IsMatch(fieldText, pattern, RegexOptions.IgnorePatternWhitespace)) {
                MessageBox.Show(dailogText, GeneralResources.Studio_StepDetail_StepError, MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }

            return true;
        }
    }
}
