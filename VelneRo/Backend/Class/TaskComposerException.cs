using System;

namespace BELTARIA.Studio.Backend.Class {
    /// <summary>
    /// Exception raised by the task composer, carrying a message for the user.
    /// </summary>
    public class TaskComposerException : Exception {
        /// <summary>
        /// The text passes unchanged to Exception and is read back through Message.
        /// </summary>
        public TaskComposerException(string message) : base(message) { }
    }
}
