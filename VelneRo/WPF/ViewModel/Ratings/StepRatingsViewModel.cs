/*
 * Builds the list of rating rows shown for one step: a row for the step's general rating, if there
 * is one, followed by one row per column rating, each labelled with a localized type text.
 * DatatoControl clears and refills the same collection, so it can be called again after StepEntity
 * is replaced; setting StepEntity alone does not refresh the rows.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Console.Globalization;
using BELTARIA.Agent.Console.Views.BELTARIAForm;

namespace BELTARIA.Studio.WPF.ViewModel.Ratings {
    /// <summary>
    /// 步骤评分列表ViewModel类
    /// </summary>
    public class StepRatingsViewModel : BELTARIABasicViewModel {

        private StepEntity stepEntity;

        private ObservableCollection<Rating> stepRatingItems;

        /// <summary>
        /// 初始化表示数据
        /// </summary>
        /// <param name="stepEntity">StepEntity</param>
        public StepRatingsViewModel(StepEntity stepEntity) {
            // The collection must exist before DatatoControl runs, because DatatoControl clears it
            // first.
            this.StepRatingItems = new ObservableCollection<Rating>();
            this.stepEntity = stepEntity;
            DatatoControl();
        }

        /// <summary>
        /// 步骤数据属性
        /// </summary>
        public StepEntity StepEntity {
            get { return stepEntity; }
            set { stepEntity = value; }
        }

        /// <summary>
        /// StepRatingItems绑定属性
        /// </summary>
        public ObservableCollection<Rating> StepRatingItems {
            get {
                return stepRatingItems;
            }

            set {
                stepRatingItems = value;
                OnPropertyChanged("StepRatingItems");
            }
        }

        /// <summary>
        /// 将实体数据设置到画面中
        /// </summary>
        public void DatatoControl() {
            this.StepRatingItems.Clear();
            if (null != this.stepEntity) {
                if (null != this.stepEntity.GeneralRating) {
                    this.StepRatingItems.Add(new Rating {
                        Name = this.stepEntity.GeneralRating.Name,
                        Type = GeneralResources.Studio_RatingType_General
                    });
                }

                // Column ratings are listed by their dictionary key, not by the RatingEntity's own
                // name; with a general rating and the keys X and Y, the list holds three rows, the
                // general one first.
                if (null != this.stepEntity.ColumnRating && this.stepEntity.ColumnRating.Count > 0) {
                    foreach (KeyValuePair<string, RatingEntity> columnRating in this.stepEntity.ColumnRating) {
                        this.StepRatingItems.Add(new Rating {
                            Name = columnRating.Key,
                            Type = GeneralResources.Studio_RatingType_Column
                        });
                    }
                }
            }
        }
    }
    /// <summary>
    /// Plain row data with no change notification, so edits to a row after it is added are not
    /// announced to bindings; rebuilding the list shows new text.
    /// </summary>
    public class Rating {
        public string Name { get; set; }
        public string Type { get; set; }
    }
}
