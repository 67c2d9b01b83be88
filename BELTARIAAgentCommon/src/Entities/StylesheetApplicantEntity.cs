/*
 * Maps one row of [StylesheetApplicant] for a task: a name, a description, a default flag and the
 * stylesheets it applies. TaskEntity.LoadParts fills AppliedStylesheets by looking up each listed
 * URI among the task's own Stylesheets. The entries are therefore the same objects held in
 * TaskEntity.Stylesheets, and a URI with no match is left out. IsDefault is a bool stored in an
 * Int32 column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELTARIA.Agent.Common.ORMapping;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// A named set of stylesheets applied together; the set is stored as the ";"-joined stylesheet IDs.
    /// </summary>
    [Serializable]
    [EntityMapping("[StylesheetApplicant]")]
    public class StylesheetApplicantEntity : DBEntity
    {
        private int taskID;
        private string name;
        private string description;
        private bool isDefault;
        /// <summary>
        /// Starts empty, not null, so LoadParts can add to it at once.
        /// </summary>
        private List<StylesheetEntity> appliedStylesheets = new List<StylesheetEntity>();

        [PropertyMapping("[TaskID]", DbType.Int32)]
        public int TaskID
        {
            get { return taskID; }
            set { UpdateProperty("taskID", value); }
        }

        [PropertyMapping("[Name]", DbType.String)]
        public string Name
        {
            get { return name; }
            set { UpdateProperty("name", value); }
        }

        [PropertyMapping("[Description]", DbType.String)]
        public string Description
        {
            get { return description; }
            set { UpdateProperty("description", value); }
        }

        [PropertyMapping("[IsDefault]", DbType.Int32)]
        public bool IsDefault
        {
            get { return isDefault; }
            set { UpdateProperty("isDefault", value); }
        }

        [ChildEntity(ChildEntityOperation.SaveKeyList)]
        [PropertyMapping("[AppliedStylesheets]", DbType.String)]
        public List<StylesheetEntity> AppliedStylesheets
        {
            get { return appliedStylesheets; }
            set { UpdateProperty("appliedStylesheets", (IList<StylesheetEntity>)value); }
        }
    }
}
