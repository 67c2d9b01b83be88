/*
 * Maps one row of the AlgoKey table to an object with three string columns: an algorithm name, an
 * encryption key and an initialization vector. Getters return the private fields. Setters never
 * assign those fields themselves; they pass the field's name and the value to the base class's
 * UpdateProperty, and the PropertyMapping attributes tie each property to its column.
 */
namespace SeldeRex.Entities
{
    using System;
    using System.Data;
    using BELTARIA.Agent.Common.Entities;
    using BELTARIA.Agent.Common.ORMapping;

    [Serializable]
    [EntityMapping("[AlgoKey]")]
    public class AlgoKeyEntity : DBEntity
    {
        /// <summary>
        /// The setters name these fields by literal string, and nothing else in this class writes
        /// them. A value therefore reaches a getter only if UpdateProperty writes the field with
        /// the given name.
        /// </summary>
        private string algoName = null;
        private string encryptKey = null;
        private string encryptIVector = null;

        [PropertyMapping("[AlgoName]", DbType.String)]
        public string AlgoName
        {
            get
            {
                return this.algoName;
            }
            set
            {
                this.UpdateProperty<string>("algoName", value);
            }
        }

        [PropertyMapping("[EncryptKey]", DbType.String)]
        public string EncryptKey
        {
            get
            {
                return this.encryptKey;
            }
            set
            {
                this.UpdateProperty<string>("encryptKey", value);
            }
        }

        [PropertyMapping("[EncryptIVector]", DbType.String)]
        public string EncryptIVector
        {
            get
            {
                return this.encryptIVector;
            }
            set
            {
                this.UpdateProperty<string>("encryptIVector", value);
            }
        }
    }
}
