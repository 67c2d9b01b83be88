/*
 * Holds a group name with a rating, both freely settable.
 */
using BELTARIA.Agent.Common.Entities;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    public class GroupInfo
    {
        #region Properties
        private string name = null;
        public string Name 
        {
            get { return name; }
            set{ name = value;}
        }
        /// <summary>
        /// New instances start at Excellent rather than the enum's default value.
        /// </summary>
        private RatingValue rating = RatingValue.Excellent;
        public RatingValue Rating 
        {
            get { return rating ; }
            set { this.rating = value; }
        }
        #endregion
    }
}
