/*
 * Holds the fields of one rating edit dialog: a name, a type, a SQL Server script, a HANA script,
 * a general description, and a description plus a solution for each of three levels. The
 * constructor records whether the rating is general, then DatatoControl copies a RatingEntity into
 * the properties and turns null strings into empty ones. The public isGeneralRating field and
 * SelectedType stay in step because the SelectedType setter recomputes the flag from the chosen
 * text.
 */
using System.Collections.ObjectModel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Views.BELTARIAForm;

namespace BELTARIA.Studio.WPF.ViewModel.Ratings {
    /// <summary>
    /// 评分详细窗口ViewModel类
    /// </summary>
    public  class StepRatingDetailViewModel : BELTARIABasicViewModel {
        #region FIELDS

        /// <summary>
        /// Set from the constructor argument and read once by DatatoControl to pick SelectedType;
        /// every later SelectedType assignment overwrites it. Because it is a public field, callers
        /// can read or change it and no notification is raised.
        /// </summary>
        public  bool isGeneralRating;

        /// <summary>
        /// Holds one of the RatingType names listed in TypeItem; it stays null when DatatoControl
        /// receives a null entity.
        /// </summary>
        private string selectedType;

        /// <summary>
        /// 评分名称
        /// </summary>
        private string name = string.Empty;

        /// <summary>
        /// Type列表
        /// </summary>
        private ObservableCollection<string> typeItem = new ObservableCollection<string>();

        /// <summary>
        /// SqlServerQuery
        /// </summary>
        private string ratingMSSQLScript = string.Empty;

        /// <summary>
        /// HanaQuery
        /// </summary>
        private string ratingHanaScript = string.Empty;

        /// <summary>
        /// 通用描述
        /// </summary>
        private string general = string.Empty;

        /// <summary>
        /// 描述内容1
        /// </summary>
        private string excellent = string.Empty;

        /// <summary>
        /// 解决方案1
        /// </summary>
        private string excellentSolution = string.Empty;

        /// <summary>
        /// 描述内容2
        /// </summary>
        private string acceptable = string.Empty;

        /// <summary>
        /// 解决方案2
        /// </summary>
        private string acceptableSolution = string.Empty;

        /// <summary>
        /// 描述内容3
        /// </summary>
        private string poor = string.Empty;

        /// <summary>
        /// 解决方案3
        /// </summary>
        private string poorSolution = string.Empty;

        #endregion

        /// <summary>
        /// 初始化表示数据
        /// </summary>
        /// <param name="objRatingEntity">RatingEntity</param>
        /// <param name="isGeneral">bool</param>
        public StepRatingDetailViewModel(RatingEntity objRatingEntity, bool isGeneral) {
            // The flag must be set before DatatoControl runs, because DatatoControl reads it to
            // choose the initial SelectedType.
            isGeneralRating = isGeneral;
            DatatoControl(objRatingEntity);
        }

        /// <summary>
        /// 评分名称
        /// </summary>
        public string Name {
            get {
                return name;
            }
            set {
                // The name is stored exactly as given, and null stays null; only DatatoControl
                // replaces a missing entity name with an empty string.
                name = value;
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// 评分类型列表
        /// </summary>
        public ObservableCollection<string> TypeItem {
            get {
                // Filled on first read with the two RatingType names; assigning an empty
                // collection makes the next read fill it again.
                if (typeItem.Count == 0) {
                    typeItem.Add((RatingType.ColumnRating).ToString());
                    typeItem.Add((RatingType.GeneralRating).ToString());
                }
                return typeItem;
            }
            set {
                typeItem = value;
                OnPropertyChanged("TypeItem");
            }
        }

        public string SelectedType {
            get {
                return selectedType;
            }
            set {
                selectedType = value;
                // Only the exact ColumnRating name clears the flag; any other text, including null
                // or the GeneralRating name, sets it to true.
                if (RatingType.ColumnRating.ToString() == value) {
                    this.isGeneralRating = false;
                } else {
                    this.isGeneralRating = true;
                }
                OnPropertyChanged("SelectedType");
            }
        }

        /// <summary>
        /// SqlServerQuery
        /// </summary>
        public string RatingMSSQLScript {
            get {
                return ratingMSSQLScript;
            }
            set {
                ratingMSSQLScript = value;
                OnPropertyChanged("RatingMSSQLScript");
            }
        }

        /// <summary>
        /// HanaQuery
        /// </summary>
        public string RatingHanaScript {
            get {
                return ratingHanaScript;
            }
            set {
                ratingHanaScript = value;
                OnPropertyChanged("RatingHanaScript");
            }
        }

        /// <summary>
        /// 通用描述
        /// </summary>
        public string General {
            get {
                return general;
            }
            set {
                general = value;
                OnPropertyChanged("General");
            }
        }

        /// <summary>
        /// 描述内容1
        /// </summary>
        public string Excellent {
            get {
                return excellent;
            }
            set {
                excellent = value;
                OnPropertyChanged("Excellent");
            }
        }

        /// <summary>
        /// 解决方案1
        /// </summary>
        public string ExcellentSolution {
            get {
                return excellentSolution;
            }
            set {
                excellentSolution = value;
                OnPropertyChanged("ExcellentSolution");
            }
        }

        /// <summary>
        /// 描述内容2
        /// </summary>
        public string Acceptable {
            get {
                return acceptable;
            }
            set {
                acceptable = value;
                OnPropertyChanged("Acceptable");
            }
        }

        /// <summary>
        /// 解决方案2
        /// </summary>
        public string AcceptableSolution {
            get {
                return acceptableSolution;
            }
            set {
                acceptableSolution = value;
                OnPropertyChanged("AcceptableSolution");
            }
        }

        /// <summary>
        /// 描述内容3
        /// </summary>
        public string Poor {
            get {
                return poor;
            }
            set {
                poor = value;
                OnPropertyChanged("Poor");
            }
        }

        /// <summary>
        /// 解决方案3
        /// </summary>
        public string PoorSolution {
            get {
                return poorSolution;
            }
            set {
                poorSolution = value;
                OnPropertyChanged("PoorSolution");
            }
        }

        /// <summary>
        /// 将实体数据设置到画面中
        /// </summary>
        /// <param name="objRatingEntity">RatingEntity</param>
        protected void DatatoControl(RatingEntity objRatingEntity) {
            // With a null entity nothing is copied, so every text property keeps its empty initial
            // value and SelectedType stays null.
            if (null != objRatingEntity) {
                // 评分名称
                Name = string.IsNullOrEmpty(objRatingEntity.Name) ? string.Empty : objRatingEntity.Name;

                // 评分类型
                if (isGeneralRating) {
                    // The SelectedType setter recomputes isGeneralRating from this text and gets
                    // the same value back, so the flag is unchanged and SelectedType now matches
                    // it; for example, true gives the GeneralRating name.
                    SelectedType = RatingType.GeneralRating.ToString();
                } else {
                    SelectedType = RatingType.ColumnRating.ToString();
                }

                // SqlServerQuery
                RatingMSSQLScript = string.IsNullOrEmpty(objRatingEntity.Script) ? string.Empty : objRatingEntity.Script;

                // HanaQuery
                RatingHanaScript = string.IsNullOrEmpty(objRatingEntity.HanaScript) ? string.Empty : objRatingEntity.HanaScript;

                // 通用描述
                General = string.IsNullOrEmpty(objRatingEntity.GeneralDescription) ? string.Empty : objRatingEntity.GeneralDescription;

                // 描述内容1
                if (null != objRatingEntity.Excellent) {
                    // Runs only when Excellent is set, and the same pattern follows for Acceptable
                    // and Poor. A missing level leaves its description and solution at their
                    // previous values, which are empty strings for a new view model.
                    Excellent = string.IsNullOrEmpty(objRatingEntity.Excellent.Description) ? string.Empty : objRatingEntity.Excellent.Description;
                    ExcellentSolution = string.IsNullOrEmpty(objRatingEntity.Excellent.Solution) ? string.Empty : objRatingEntity.Excellent.Solution;
                }

                // 描述内容2
                if (null != objRatingEntity.Acceptable) {
                    Acceptable = string.IsNullOrEmpty(objRatingEntity.Acceptable.Description) ? string.Empty : objRatingEntity.Acceptable.Description;
                    AcceptableSolution = string.IsNullOrEmpty(objRatingEntity.Acceptable.Solution) ? string.Empty : objRatingEntity.Acceptable.Solution;
                }

                // 描述内容3
                if (null != objRatingEntity.Poor) {
                    Poor = string.IsNullOrEmpty(objRatingEntity.Poor.Description) ? string.Empty : objRatingEntity.Poor.Description;
                    PoorSolution = string.IsNullOrEmpty(objRatingEntity.Poor.Solution) ? string.Empty : objRatingEntity.Poor.Solution;
                }
            }
        }
    }
}
