/*
 * Stores one message as a Postbox row, keyed by a Unique MessageID and tied to a task through
 * TaskGuid. Both constructors assign through the property setters. Equality in
 * Equals(PostboxEntity) and ordering in CompareTo both rest on MessageID alone.
 */
using BELTARIA.Agent.Common.ORMapping;
using System;
using System.Data;

namespace BELTARIA.Agent.Common.Entities
{
    [Serializable()]
    [EntityMapping("[Postbox]")]
    public class PostboxEntity
        : DBEntity, IComparable
    {
        #region Private fields
        private string messageID = string.Empty;
        private string taskGuid = string.Empty;
        private string messageContent = string.Empty;
        /// <summary>
        /// This defaults to construction time; the parameterized constructor replaces it with the
        /// supplied timestamp.
        /// </summary>
        private DateTime generationDateTime = DateTime.Now;
        #endregion Private fields

        #region Properties
        /// <summary>
        /// Unique ID of the message
        /// </summary>
        [Unique]
        [PropertyMapping("[MessageID]", DbType.String)]
        public string MessageID
        {
            get { return messageID; }
            set { UpdateProperty<string>("messageID", value); }
        }

        /// <summary>
        /// Guid of the task the message belongs to
        /// </summary>
        [PropertyMapping("[TaskGuid]", DbType.String)]
        public string TaskGuid
        {
            get { return taskGuid; }
            set { UpdateProperty<string>("taskGuid", value); }
        }

        /// <summary>
        /// Content of the message
        /// </summary>
        [PropertyMapping("[MessageContent]", DbType.String)]
        public string MessageContent
        {
            get { return messageContent; }
            set { UpdateProperty<string>("messageContent", value); }
        }

        /// <summary>
        /// Time the message was generated
        /// </summary>
        [PropertyMapping("[GenerationDateTime]", DbType.DateTime)]
        public DateTime GenerationDateTime
        {
            get { return generationDateTime; }
            set { UpdateProperty<DateTime>("generationDateTime", value); }
        }
        #endregion Properties


        public PostboxEntity()
        {
            // TaskGuid and GenerationDateTime keep their field defaults, an empty string and
            // construction time.
            MessageID = "";
            MessageContent = "";
        }

        public PostboxEntity(string msgID, string task_guid, string content, DateTime tstamp)
        {
            MessageID = msgID;
            MessageContent = content;
            GenerationDateTime = tstamp;
            TaskGuid = task_guid;
        }

        /// <summary>
        /// This overload takes PostboxEntity, not object, so it is chosen only when the argument's
        /// static type is PostboxEntity; calls through object use the inherited Equals(object)
        /// instead.
        /// </summary>
        public bool Equals(PostboxEntity other)
        {
            if (other == null)
            {
                return false;
            }

            return MessageID == other.MessageID;
        }

        public int CompareTo(object obj)
        {
            if (obj is PostboxEntity)
            {
                // string.CompareTo compares culture-sensitively. Any other object, including null,
                // returns -1.
                return MessageID.CompareTo(((PostboxEntity)obj).MessageID);
            }
            else { return -1; }
        }
    }
}
