using System;

namespace BELTARIA.Agent.Common.Logging
{ 
    /// <summary>
    /// Logger has an appender which will determine where the log entry 
    /// will go.
    /// </summary>
    abstract class AbstractLogger : IDisposable, ILogger
    {
        protected AbstractLogger()
        {
        }

        private bool disposed = false;

        /// <summary>
        /// Implementations receive the message after any user input has already been formatted into
        /// it.
        /// </summary>
        protected internal abstract void Log(LogLevel level, object message, Exception exception);

        /// <summary>
        /// Each user-input argument has its line breaks removed, its tabs turned into spaces and is
        /// wrapped in [UserInput] markers before string.Format runs, so one entry stays on a single
        /// line. A null argument throws here.
        /// </summary>
        void DoLog(LogLevel level, object message, Exception exception, params object[] args)
        {
            if (disposed)
                throw new LogException("Logger instance already disposed");

            if (args.Length > 0)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    args[i] = "[UserInput]" + args[i].ToString().Replace(Environment.NewLine, "").Replace("\r", "").Replace("\n", "").Replace("\t", " ").Trim() + "[/UserInput]";
                }

                message = string.Format(message.ToString(), args);
            }

            Log(level, message, exception);
        }

        public void Debug(object message, Exception exception, params object[] userInput)
        {
            DoLog(LogLevel.Debug, message, exception, userInput);
        }

        public void Info(object message, Exception exception, params object[] userInput)
        {
            DoLog(LogLevel.Info, message, exception, userInput);
        }

        public void Warning(object message, Exception exception, params object[] userInput)
        {
            DoLog(LogLevel.Warning, message, exception, userInput);
        }

        public void Error(object message, Exception exception, params object[] userInput)
        {
            DoLog(LogLevel.Error, message, exception, userInput);
        }

        /// <summary>
        /// Debug level log entry
        /// </summary>
        public void Debug(object message, params object[] userInput)
        {
            Debug(message, null, userInput);
        }


        /// <summary>
        /// Info level log entry
        /// </summary>
        public void Info(object message, params object[] userInput)
        {
            Info(message, null, userInput);
        }


        /// <summary>
        /// Warning level log entry
        /// </summary>
        public void Warning(object message, params object[] userInput)
        {
            Warning(message, null, userInput);
        }


        /// <summary>
        /// Error level log entry
        /// </summary>
        public void Error(object message, params object[] userInput)
        {
            Error(message, null, userInput);
        }


        /// <summary>
        /// Dispose the instance and reclaim resource collected by this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Safe to call twice. Managed resources are released only on an explicit Dispose, never
        /// from the finalizer.
        /// </summary>
        void Dispose(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                DisposeManagedResources();
            }
            DisposeUnmanagedResources();
            disposed = true;
        }

        protected virtual void DisposeManagedResources()
        {
        }

        /// <summary>
        /// Dispose unmanged resource. No default implementation.
        /// Subclass should override to reclaim unmanged resource used.
        /// </summary>
        protected virtual void DisposeUnmanagedResources()
        {
        }


        /// <summary>
        /// Destructor for this instance.
        /// </summary>
        ~AbstractLogger()
        {
            Dispose(false);
        }

        /// <summary>
        /// Audit entries never carry an exception.
        /// </summary>
        public void Audit(object message, params object[] userInput)
        {
            DoLog(LogLevel.Audit, message, null, userInput);
        }
    }
}
