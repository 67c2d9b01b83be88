using System;

namespace BELTARIA.Agent.Service.Business.Steps
{
    /// <summary>
    /// Step exception class
    /// </summary>
    public class StepException : Exception
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StepException():base("General step exception")
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="errorMessage">Error message</param>
        public StepException(string errorMessage):base(errorMessage)
        {
        }
    }

    /// <summary>
    /// Step parameter exception
    /// </summary>
    public class StepParameterException:StepException
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StepParameterException():base("Invalid step parameter")
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="errorMessage">Error message</param>
        public StepParameterException(string errorMessage):base("Invalid step parameter: " + errorMessage)
        {
        }
    }
}
