using System;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// Upload config entity.
    /// </summary>
    [Serializable]
    public class UploadConfig : ConfigEntity
    {
        #region - Private fields -

        /// <summary>
        /// Upload path relative to appRoot, space and ideographic internal are forbidden, e.g. ".\\Upload".
        /// </summary>
        private string uploadPath = "";

        /// <summary>
        /// Chunk size, default is long.MaxValue.
        /// </summary>
        private long chunkSize = long.MaxValue;

        /// <summary>
        /// Weather or not the time limit is enabled.
        /// </summary>
        private bool uploadTimeLimitEnable = false;

        /// <summary>
        /// Weather or not the speed limit is enabled.
        /// </summary>
        private bool uploadSpeedLimitEnable = false;

        /// <summary>
        /// netWork folder is upload folder
        /// </summary>
        private string uploadNetWorkFolder = string.Empty;

        /// <summary>
        /// Network folder upload feature enable
        /// </summary>
        private bool networkFolderEnable = false;

        /// <summary>
        /// Network folder user name
        /// </summary>
        private string networkFolderUserName = string.Empty;

        /// <summary>
        /// Network folder user passowrd
        /// </summary>
        private string networkFolderPassword = string.Empty;

        /// <summary>
        /// Start time of upload.
        /// </summary>
        private DateTime uploadStartTime = DateTime.Now;

        /// <summary>
        /// End time of upload.
        /// </summary>
        private DateTime uploadEndTime = DateTime.Now;

        /// <summary>
        /// Upload speed limit in KB/s.    
        /// </summary>
        private int uploadSpeedLimit = 0;

        /// <summary>
        /// Weather to enable the compression when uploading or not.
        /// </summary>
        private bool compressionEnable = true;

        #endregion

        #region - Public properties -

        /// <summary>
        /// Upload path relative to appRoot, space and ideographic internal are forbidden, e.g. ".\\Upload".
        /// </summary>
        public string UploadPath
        {
            get { return uploadPath; }
            set { this.UpdateProperty<string>("uploadPath", value); }
        }

        /// <summary>
        /// Chunk size, default is long.MaxValue.
        /// </summary>
        public long ChunkSize
        {
            get { return chunkSize; }
            set
            {
                this.UpdateProperty<long>("chunkSize", value);
            }
        }

        /// <summary>
        /// Weather or not the time limit is enabled.
        /// </summary>
        public bool UploadTimeLimitEnable
        {
            get { return uploadTimeLimitEnable; }
            set
            {
                this.UpdateProperty<bool>("uploadTimeLimitEnable", value);
            }
        }

        /// <summary>
        /// Weather or not the speed limit is enabled.
        /// </summary>
        public bool UploadSpeedLimitEnable
        {
            get { return uploadSpeedLimitEnable; }
            set { this.UpdateProperty<bool>("uploadSpeedLimitEnable", value); }
        }

        /// <summary>
        /// netWork folder is upload folder
        /// </summary>
        public string UploadNetWorkFolder
        {
            get { return uploadNetWorkFolder; }
            set
            {
                this.UpdateProperty<string>("uploadNetWorkFolder", value);
            }
        }

        /// <summary>
        /// Network folder upload feature enable
        /// </summary>
        public bool NetworkFolderEnable
        {
            get { return networkFolderEnable; }
            set
            {
                this.UpdateProperty<bool>("networkFolderEnable", value);
            }
        }

        /// <summary>
        /// Network folder user name
        /// </summary>
        public string NetworkFolderUserName
        {
            get { return networkFolderUserName; }
            set
            {
                this.UpdateProperty<string>("networkFolderUserName", value);
            }
        }

        /// <summary>
        /// Network folder user passowrd
        /// </summary>
        public string NetworkFolderPassword
        {
            get { return networkFolderPassword; }
            set
            {
                this.UpdateProperty<string>("networkFolderPassword", value);
            }
        }

        /// <summary>
        /// Start time of upload.        
        /// </summary>
        public DateTime UploadStartTime
        {
            get { return uploadStartTime; }
            set { this.UpdateProperty<DateTime>("uploadStartTime", value); }
        }

        /// <summary>
        /// End time of upload.    
        /// </summary>
        public DateTime UploadEndTime
        {
            get { return uploadEndTime; }
            set { this.UpdateProperty<DateTime>("uploadEndTime", value); }
        }

        /// <summary>
        /// Upload speed limit in KB/s.    
        /// </summary>
        public int UploadSpeedLimit
        {
            get { return uploadSpeedLimit; }
            set
            {
                this.UpdateProperty<int>("uploadSpeedLimit", value);
            }
        }

        /// <summary>
        /// Weather or not to compress when uploading.
        /// </summary>
        public bool CompressionEnable
        {
            get { return compressionEnable; }
            set { this.UpdateProperty<bool>("compressionEnable", value); }
        }

        #endregion

        #region - Protected overriden methods -
        protected override string ConfigName
        {
            get { return "Upload"; }
        }

        protected override string ConfigSectionName
        {
            get { return "uploadConfig"; }
        }

        /// <summary>
        /// Reads each key of the section in turn. Every Parse throws on text it cannot read, and
        /// fields are assigned as it goes, so a failure part way leaves the earlier fields already
        /// replaced and the later ones unchanged.
        /// </summary>
        protected override void ConfigToObject()
        {
            // read section value for each field
            // UploadPath
            this.uploadPath = Utility.ValidateFolderPath(Section["UploadPath"]);
            // ChunkSize
            this.chunkSize = long.Parse(Section["ChunkSize"]);
            // UploadTimeLimitEnable
            this.uploadTimeLimitEnable = bool.Parse(Section["UploadTimeLimitEnable"]);
            // UploadStartTime, UploadEndTime
            this.uploadStartTime = DateUtility.Parse(Section["UploadStartTime"]);
            this.uploadEndTime = DateUtility.Parse(Section["UploadEndTime"]);
            // UploadSpeedLimitEnable
            this.uploadSpeedLimitEnable = bool.Parse(Section["UploadSpeedLimitEnable"]);
            // UploadSpeedLimit
            this.uploadSpeedLimit = int.Parse(Section["UploadSpeedLimit"]);
            // CompressionEnable
            this.compressionEnable = bool.Parse(Section["CompressionEnable"]);
            // uploadNetWorkFolder
            this.networkFolderEnable = bool.Parse(Section["NetworkFolderEnable"]);
            // The folder path is kept as plain text. Only the two credentials below go through
            // ProtectedDataCryptographer.
            this.uploadNetWorkFolder = Section["UploadNetWorkFolder"];
            // If decryption yields null or empty, the raw section value is used instead, so a user
            // name held as plain text still loads.
            string tmp = ProtectedDataCryptographer.Decrypt(Section["NetworkFolderUserName"]);
            this.networkFolderUserName = string.IsNullOrEmpty(tmp) ? Section["NetworkFolderUserName"] : tmp;
            // The password has no such fallback. Whatever Decrypt returns becomes the field value.
            this.networkFolderPassword = ProtectedDataCryptographer.Decrypt(Section["NetworkFolderPassword"]);
        }

        /// <summary>
        /// Writes every field under the same key ConfigToObject reads it from. A key renamed here
        /// must be renamed there too.
        /// </summary>
        protected override void ObjectToConfig()
        {
            // UploadPath
            this.Section["UploadPath"] = this.uploadPath;
            // ChunkSize
            this.Section["ChunkSize"] = this.chunkSize.ToString();
            // UploadTimeLimitEnable
            this.Section["UploadTimeLimitEnable"] = this.uploadTimeLimitEnable.ToString().ToLower();
            // UploadStartTime, UploadEndTime
            this.Section["UploadStartTime"] = DateUtility.ToLocalInternalShortString(this.uploadStartTime);
            this.Section["UploadEndTime"] = DateUtility.ToLocalInternalShortString(this.uploadEndTime);
            // UploadSpeedLimitEnable
            this.Section["UploadSpeedLimitEnable"] = this.uploadSpeedLimitEnable.ToString().ToLower();
            // UploadSpeedLimit
            this.Section["UploadSpeedLimit"] = this.uploadSpeedLimit.ToString();
            // CompressionEnable
            this.Section["CompressionEnable"] = this.compressionEnable.ToString().ToLower();
            // uploadNetWorkFolder
            this.Section["NetworkFolderEnable"] = this.networkFolderEnable.ToString().ToLower();
            this.Section["UploadNetWorkFolder"] = this.uploadNetWorkFolder;
            // A null or empty user name is written as an empty string, not encrypted. On load, the
            // fallback in ConfigToObject hands that empty string back.
            this.Section["NetworkFolderUserName"] = string.IsNullOrEmpty(networkFolderUserName) ? string.Empty : ProtectedDataCryptographer.Encrypt(networkFolderUserName);
            // Unlike the user name, the password is encrypted even when empty.
            this.Section["NetworkFolderPassword"] = ProtectedDataCryptographer.Encrypt(this.networkFolderPassword);

        }
        #endregion

        #region - ICloneable -
        /// <summary>
        /// Fields are set directly on the new instance, bypassing UpdateProperty.
        /// </summary>
        public override object Clone()
        {
            UploadConfig _ret = new UploadConfig();
            _ret.uploadPath = this.uploadPath;
            _ret.chunkSize = this.chunkSize;
            _ret.uploadSpeedLimitEnable = this.uploadSpeedLimitEnable;
            _ret.uploadStartTime = this.uploadStartTime;
            _ret.uploadEndTime = this.uploadEndTime;
            _ret.uploadTimeLimitEnable = this.uploadTimeLimitEnable;
            _ret.uploadSpeedLimit = this.uploadSpeedLimit;
            _ret.compressionEnable = this.compressionEnable;
            _ret.networkFolderEnable = this.networkFolderEnable;
            _ret.uploadNetWorkFolder = this.uploadNetWorkFolder;
            _ret.networkFolderUserName = this.networkFolderUserName;
            _ret.networkFolderPassword = this.networkFolderPassword;
            return _ret;
        }
        #endregion
    }
}
