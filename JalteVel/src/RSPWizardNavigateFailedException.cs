/*
 * Exception thrown by RSPWizardBase.FireMoveFailed and caught by the wizard's navigation methods
 * to cancel a move.
 */
using System;

namespace JalteVel
{
    [Serializable()]
    public class RSPWizardNavigateFailedException : Exception
    {
        public RSPWizardNavigateFailedException()
            : base()
        {

        }

        public RSPWizardNavigateFailedException(string message)
            : base(message)
        {

        }

    }
}
