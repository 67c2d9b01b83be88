/*
 * Passes each entry to every child logger in the array, with no level or filter check of its own,
 * and disposes the children when it is disposed.
 */
using System;

namespace BELTARIA.Agent.Common.Logging
{
    class CompositeLogger :AbstractLogger
    {
        AbstractLogger[] loggers = null;

        /// <summary>
        /// A null array is rejected; an empty one makes every entry a no-op.
        /// </summary>
        public CompositeLogger(AbstractLogger[] loggers)
        {
            if(loggers == null )
                throw new LogException("Invalid loggers parameter");
           
            this.loggers = loggers;
        }

        protected internal override void Log(LogLevel level, object message, Exception exception)
        {
            foreach (AbstractLogger logger in loggers)
                logger.Log(level, message, exception);
        }

        protected override void DisposeManagedResources()
        {
            foreach (AbstractLogger logger in loggers)
                logger.Dispose();

            base.DisposeManagedResources();
        }
    }
}
