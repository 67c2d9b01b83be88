/*
 * Maps one row of the [StepParameter] table, linking a step by StepID to a task parameter by
 * ParameterID, with a name, a reference string and a direction. DirectionType is the
 * ParaDirectionType enum stored in an Int32 column. TaskEntity.LoadParts creates these from a
 * step's Parameters/Parameter elements and adds them to StepEntity.Parameters. TaskEntity's saved
 * form includes each of them when two tasks are compared.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BELTARIA.Agent.Common.ORMapping;
using SeldeRex.Entities;

namespace BELTARIA.Agent.Common.Entities
{
    /// <summary>
    /// Binds a task parameter to a step.
    /// </summary>
    [Serializable]
    [EntityMapping("[StepParameter]")]
    public class StepParameterEntity : DBEntity
    {
        private int stepID;
        private int parameterID;
        private string name;
        private string reference;
        private ParaDirectionType directionType;

        [PropertyMapping("[StepID]", DbType.Int32)]
        public int StepID
        {
            get { return stepID; }
            set { UpdateProperty("stepID", value); }
        }

        [PropertyMapping("[ParameterID]", DbType.Int32)]
        public int ParameterID
        {
            get { return parameterID; }
            set { UpdateProperty("parameterID", value); }
        }

        [PropertyMapping("[Name]", DbType.String)]
        public string Name
        {
            get { return name; }
            set { UpdateProperty("name", value); }
        }

        [PropertyMapping("[Reference]", DbType.String)]
        public string Reference
        {
            get { return reference; }
            set { UpdateProperty("reference", value); }
        }

        [PropertyMapping("[DirectionType]", DbType.Int32)]
        public ParaDirectionType DirectionType
        {
            get { return directionType; }
            set { UpdateProperty("directionType", value); }
        }
    }
}
