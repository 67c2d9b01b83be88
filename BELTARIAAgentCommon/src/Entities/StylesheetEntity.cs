/*
 * Maps one row of the [Stylesheet] table for a task. URI is the key TaskEntity.LoadParts uses to
 * attach stylesheets to applicants, so stylesheets in one task are told apart by URI, and among
 * duplicates the first in the list wins. Content has a column mapping, while Path is NonPersist
 * and has none. Both are marked OptionalField, so deserializing data written without them leaves
 * them null instead of failing.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Data;
using BELTARIA.Agent.Common.ORMapping;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// A stylesheet of a task; URI names it, Content holds the XSL text.
    /// </summary>
    [Serializable]
    [EntityMapping("[Stylesheet]")]
    public class StylesheetEntity : DBEntity
    {
        private int taskID;
        private string name;
        private string description;
        private string uri;
        // The agent's own (not in the console's contract): optional on the wire.
        [OptionalField] private string content;
        [OptionalField] private string path;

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

        [PropertyMapping("[URI]", DbType.String)]
        public string URI
        {
            get { return uri; }
            set { UpdateProperty("uri", value); }
        }

        [PropertyMapping("[Content]", DbType.String)]
        public string Content
        {
            get { return content; }
            set { UpdateProperty("content", value); }
        }

        /// <summary>
        /// Unlike Content, Path has no column and is kept only on the object.
        /// </summary>
        [NonPersist]
        public string Path
        {
            get { return path; }
            set { UpdateProperty("path", value); }
        }
    }
}
