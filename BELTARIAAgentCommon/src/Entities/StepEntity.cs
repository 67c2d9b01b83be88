/*
 * Maps one row of the [Step] table and carries the step's parameters, ratings and derived Content,
 * which are marked NonPersist and have no column mapping. TaskEntity.LoadParts builds each step
 * from XML: it fills Script and HanaScript from the step's Content element, adds parameters and
 * ratings, and then calls LoadStepContent so Content holds the text to run. Interactive is a bool
 * and Type a StepType enum, each stored in an Int32 column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELTARIA.Agent.Common.ORMapping;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// One step of a task; TechType names the step class that runs it.
    /// </summary>
    [Serializable]
    [EntityMapping("[Step]")]
    public class StepEntity : DBEntity
    {
        private int taskID;
        private string name;
        private string techType;
        private StepType type;
        private string script;
        private string hanaScript;
        private string group;
        private bool interactive;
        private string interactMessage;
        private string url;
        /// <summary>
        /// The lists start empty, not null, so LoadParts can add to them at once; a setter can
        /// still put null in, which HasColumnRating allows for.
        /// </summary>
        private List<StepParameterEntity> parameters = new List<StepParameterEntity>();
        private Dictionary<string,RatingEntity> columnRating = new Dictionary<string,RatingEntity>();
        private RatingEntity generalRating;
        private string content;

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

        [PropertyMapping("[TechType]", DbType.String)]
        public string TechType
        {
            get { return techType; }
            set { UpdateProperty("techType", value); }
        }

        [PropertyMapping("[Type]", DbType.Int32)]
        public StepType Type
        {
            get { return type; }
            set { UpdateProperty("type", value); }
        }

        [PropertyMapping("[Script]", DbType.String)]
        public string Script
        {
            get { return script; }
            set { UpdateProperty("script", value); }
        }

        [PropertyMapping("[HanaScript]", DbType.String)]
        public string HanaScript
        {
            get { return hanaScript; }
            set { UpdateProperty("hanaScript", value); }
        }

        [PropertyMapping("[GroupName]", DbType.String)]
        public string Group
        {
            get { return group; }
            set { UpdateProperty("group", value); }
        }

        [PropertyMapping("[Interactive]", DbType.Int32)]
        public bool Interactive
        {
            get { return interactive; }
            set { UpdateProperty("interactive", value); }
        }

        [PropertyMapping("[InteractMessage]", DbType.String)]
        public string InteractMessage
        {
            get { return interactMessage; }
            set { UpdateProperty("interactMessage", value); }
        }

        [PropertyMapping("[Url]", DbType.String)]
        public string Url
        {
            get { return url; }
            set { UpdateProperty("url", value); }
        }

        [NonPersist]
        public List<StepParameterEntity> Parameters
        {
            get { return parameters; }
            set { UpdateProperty("parameters", (IList<StepParameterEntity>)value); }
        }

        [NonPersist]
        public Dictionary<string,RatingEntity> ColumnRating
        {
            get { return columnRating; }
            set { UpdateProperty("columnRating", value); }
        }

        [NonPersist]
        public RatingEntity GeneralRating
        {
            get { return generalRating; }
            set { UpdateProperty("generalRating", value); }
        }

        [NonPersist]
        public string Content
        {
            get { return content; }
            set { UpdateProperty("content", value); }
        }

        [NonPersist]
        public bool HasColumnRating
        {
            // True only when the dictionary exists and has at least one entry; an empty dictionary
            // counts as no column rating.
            get { return columnRating != null && columnRating.Count > 0; }
        }

        [NonPersist]
        public bool HasGeneralRating
        {
            get { return generalRating != null; }
        }

        /// <summary>
        /// Fills Content from Script: the text of a &lt;Content&gt; wrapper (its MSSQL script, or
        /// its first script) when Script is wrapped that way, otherwise Script itself.
        /// </summary>
        public void LoadStepContent()
        {
            // A null Script is treated as empty and ends up as empty Content.
            string text = script ?? string.Empty;
            // Ordinal prefix test after leading whitespace is trimmed; text that does not begin
            // with "<Content" is taken as the script itself.
            if (text.TrimStart().StartsWith("<Content", StringComparison.Ordinal))
            {
                try
                {
                    System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                    doc.LoadXml(text);
                    // Prefers a Script child with type "MSSQL" and falls back to the first Script
                    // child. For example, "<Content><Script type='HANA'>a</Script><Script
                    // type='MSSQL'>b</Script></Content>" gives "b".
                    System.Xml.XmlNode node = doc.DocumentElement.SelectSingleNode("Script[@type='MSSQL']") ?? doc.DocumentElement.SelectSingleNode("Script");
                    // Without any Script child, the root element's whole text is used.
                    content = node != null ? node.InnerText : doc.DocumentElement.InnerText;
                    return;
                }
                catch (System.Xml.XmlException)
                {
                }
            }
            // Reached when Script is not wrapped, or when the wrapper is not well-formed XML,
            // since the XmlException is swallowed; Content is then the raw text.
            content = text;
        }
    }
}
