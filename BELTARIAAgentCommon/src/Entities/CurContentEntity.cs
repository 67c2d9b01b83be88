/*
 * Maps one content row of an upload request in the [CURContent] table: type, statuses, sizes,
 * chunk progress and an XML string of type-specific details. ContentDetails builds a details
 * object from that XML on demand through AbstractContentDetails.Create, and setting ContentDetails
 * writes its XML back into ExtProperties. Password is kept only in memory and in serialized form,
 * not in the table.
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
    /// One content item of an upload request; ExtProperties holds the XML of its ContentDetails.
    /// </summary>
    [Serializable]
    [EntityMapping("[CURContent]")]
    public class CurContentEntity : DBEntity
    {
        private int requestID;
        private int resultID;
        private string fileName;
        private CurContentType type;
        private CurContentStatus status;
        private ServerStatus serverStatus;
        private long size;
        private long uploadedSize;
        private int chunkCount;
        private int lastFinishedChunkIndex;
        private string extProperties;
        // The agent's own (not in the console's contract): optional on the wire.
        [OptionalField] private string password;
        /// <summary>
        /// Cached details object, built from extProperties or assigned through ContentDetails.
        /// </summary>
        private AbstractContentDetails contentDetails;

        [PropertyMapping("[RequestID]", DbType.Int32)]
        public int RequestID
        {
            get { return requestID; }
            set { UpdateProperty("requestID", value); }
        }

        [PropertyMapping("[ResultID]", DbType.Int32)]
        public int ResultID
        {
            get { return resultID; }
            set { UpdateProperty("resultID", value); }
        }

        [PropertyMapping("[FileName]", DbType.String)]
        public string FileName
        {
            get { return fileName; }
            set { UpdateProperty("fileName", value); }
        }

        [PropertyMapping("[Type]", DbType.Int32)]
        public CurContentType Type
        {
            get { return type; }
            set { UpdateProperty("type", value); }
        }

        [PropertyMapping("[Status]", DbType.Int32)]
        public CurContentStatus Status
        {
            get { return status; }
            set { UpdateProperty("status", value); }
        }

        [PropertyMapping("[ServerStatus]", DbType.Int32)]
        public ServerStatus ServerStatus
        {
            get { return serverStatus; }
            set { UpdateProperty("serverStatus", value); }
        }

        [PropertyMapping("[Size]", DbType.Int64)]
        public long Size
        {
            get { return size; }
            set { UpdateProperty("size", value); }
        }

        [PropertyMapping("[UploadedSize]", DbType.Int64)]
        public long UploadedSize
        {
            get { return uploadedSize; }
            set { UpdateProperty("uploadedSize", value); }
        }

        [PropertyMapping("[ChunkCount]", DbType.Int32)]
        public int ChunkCount
        {
            get { return chunkCount; }
            set { UpdateProperty("chunkCount", value); }
        }

        [PropertyMapping("[LastFinishedChunkIndex]", DbType.Int32)]
        public int LastFinishedChunkIndex
        {
            get { return lastFinishedChunkIndex; }
            set { UpdateProperty("lastFinishedChunkIndex", value); }
        }

        [PropertyMapping("[ExtProperties]", DbType.String)]
        public string ExtProperties
        {
            get { return extProperties; }
            set { UpdateProperty("extProperties", value); }
        }

        [NonPersist]
        public string Password
        {
            get { return password; }
            // This setter goes through UpdateSensitiveProperty, unlike all the other setters here.
            set { UpdateSensitiveProperty("password", value); }
        }

        [NonPersist]
        public AbstractContentDetails ContentDetails
        {
            // The details object is built with the current Type on first use and then cached.
            // Later changes to ExtProperties or Type do not rebuild it, and an empty ExtProperties
            // gives null.
            get
            {
                // Built from ExtProperties on first use after a load.
                if (contentDetails == null && !string.IsNullOrEmpty(extProperties))
                    contentDetails = AbstractContentDetails.Create(type, extProperties);
                return contentDetails;
            }
            set
            {
                UpdateProperty("contentDetails", value);
                // The XML is captured once, at assignment. Edits made afterwards to the details
                // object reach ExtProperties only when it is assigned again, and assigning null
                // clears ExtProperties.
                ExtProperties = value == null ? null : value.ToXml();
            }
        }
    }
}
