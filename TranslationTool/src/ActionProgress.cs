using System;
using System.IO;

namespace SAP.JalbeVio.ResourceTools.TranslationTool
{
    /// <summary>
    /// Reports the stages of a longer action: each described action is written when it starts and
    /// completed with its result when it finishes.
    /// </summary>
    class ActionProgress
    {
        public enum FinishActionResult
        {
            Succeeded,
            Failed
        }

        private readonly TextWriter output;

        public ActionProgress() : this(Console.Out)
        {
        }

        public ActionProgress(TextWriter output)
        {
            this.output = output;
        }

        public void StartDescribedAction(string description)
        {
            output.Write(description + "... ");
        }

        public void FinishAction(FinishActionResult result)
        {
            output.WriteLine(result == FinishActionResult.Succeeded ? "OK" : "failed");
        }
    }
}
