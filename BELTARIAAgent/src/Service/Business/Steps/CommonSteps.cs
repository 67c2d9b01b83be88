/*
 * Defines the agent's built-in step types, each overriding Execute to turn its step configuration
 * into a result. A step that runs work logs first and then either fills strXmlStepResult or a
 * result message. On success it returns GetExecutionResult(). On failure it logs, records the
 * exception with SetResultMessage and rethrows. StepBelongTo and StepNotBelongTo attributes tie
 * each step to task categories, and InternalStep.IsInternalStep classifies tech type strings by
 * step class name.
 */
using System;
using System.Collections.Generic;
using System.Security;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Service.Business.Data.PowerShell;
using BELTARIA.Agent.Service.Business.OnDemand;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Services;


namespace BELTARIA.Agent.Service.Business.Steps
{
    /// <summary>
    /// Uploads recorded scenario data for system tasks, storing the upload entity's XML as the step
    /// result.
    /// </summary>
    [StepBelongTo(
        new TaskCategory[] { TaskCategory.System })]
    class RecordedScenarioUploadStep : InternalStep
    {
        public const string RecordedScenarioUploadStr = "Recorded Scenario Upload";
        public RecordedScenarioUploadStep(Task task, StepEntity stepEntity)
            : base(task, stepEntity)
        {
        }
        // Name is checked before the context, so a step under any other name returns null even
        // when the context is missing or of the wrong type.
        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            LogManager.Logger.Info(string.Format("Executing System Status step[{0}]", Name));
            

            // This step produces a result only when configured under the exact name "Recorded
            // Scenario Upload"; any other name returns null.
            if (Name != RecordedScenarioUploadStr)
            {
                return null;
            }

            // The "as" cast yields null instead of throwing for another context type, so the one
            // null check below covers both a null and a wrong-type context.
            SystemTaskStepExecutionContext systemContext = context as SystemTaskStepExecutionContext;
            // Uploading needs a system task context; any other context type fails the step.
            if (systemContext == null)
            {
                LogManager.Logger.Warning("Invalid step execution context, SystemStepExecutionContext required");
                // This throw sits outside the try block, so no result message is recorded for a
                // bad context, unlike failures during the upload itself.
                throw new StepParameterException();
            }

            try
            {
                // The entity is built from the task and processShare runs before ToXml, so the
                // stored XML reflects the processed share; if either call throws, strXmlStepResult
                // keeps whatever it held before.
                RecordedScenarioUploadEntity recordedScenarioUploadEntity = new RecordedScenarioUploadEntity(Task);
                recordedScenarioUploadEntity.processShare(systemContext);
                strXmlStepResult = recordedScenarioUploadEntity.ToXml();
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to execute RecordedScenarioUploadStep step", ex);
                SetResultMessage(ex);
                // Rethrows after recording the failure message so the task runner still sees the
                // step fail.
                throw;
            }
            return GetExecutionResult();
        }
    }

    #region B1CertificationStep

    /// <summary>
    /// B1 on demand license allocation step.
    /// </summary>
    [StepBelongTo(new TaskCategory[] { TaskCategory.System })]
    class B1OnDemandStep : InternalStep
    {
        // Step name compared case-sensitively in the switch below; it is the only name that
        // produces license allocation XML.
        public const string LicenseAllocation = "License Allocation";

        public B1OnDemandStep(Task task, StepEntity stepEntity)
            : base(task, stepEntity)
        {
        }

        // The context argument is not read here; the report comes from B1OnDemandEntity.ToXml()
        // alone.
        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            LogManager.Logger.Info(string.Format("Executing System Status step[{0}]", Name));

            try
            {
                // Only the "License Allocation" name builds a report; other names leave
                // strXmlStepResult unchanged and still return a result.
                switch (Name)
                {
                    case LicenseAllocation:
                        // InnerXml drops any XML declaration, so only the element tree is stored
                        // as the step result.
                        strXmlStepResult = B1OnDemandEntity.ToXml().InnerXml;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Failed to execute B1OnDemandStep step", ex);
                SetResultMessage(ex);
                throw;
            }
            return GetExecutionResult();
        }
    }

    /// <summary>
    /// B1 version step.
    /// </summary>
    [StepBelongTo(new TaskCategory[] { TaskCategory.System })]
    public class B1VersionStep : InternalStep
    {
        public B1VersionStep(Task task, StepEntity stepEntity)
            : base(task, stepEntity)
        {
        }

        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            return null;
        }
    }

    #endregion

    /// <summary>
    /// BatchStep.
    /// </summary>
    [StepNotBelongTo(new TaskCategory[] { TaskCategory.System, TaskCategory.ContentUploadRequest, TaskCategory.System, TaskCategory.SimplePowerShell })]
    class BatchStep : InternalStep
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="task">Configuration task</param>
        /// <param name="stepEntity">Step entity</param>
        public BatchStep(Task task, StepEntity stepEntity)
            : base(task, stepEntity)
        {
        }

        // Runs the step's script text through SystemInvoker.ExecuteCommandSafe; the output is
        // stored through the string overload of SetResultMessage, not as XML in strXmlStepResult.
        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            LogManager.Logger.Info(string.Format("Batch step {0} executing", Name));

            try
            {
                // The script text is run as a command and its output becomes the step's result
                // message.
                string result = SystemInvoker.ExecuteCommandSafe(StepEntity.Script);
                SetResultMessage(result);
            }
            catch (Exception ex)
            {
                // The full script is written to the log, and the exception overload then replaces
                // any earlier message before the rethrow.
                LogManager.Logger.Error("Exception in BatchStep.Execute(): \n Batch = " + StepEntity.Script, ex);
                SetResultMessage(ex);
                throw;
            }

            return GetExecutionResult();
        }
    }

   
    #region B1 Certification

    /// <summary>
    /// B1 Certification step.
    /// </summary>
    [StepBelongTo(new TaskCategory[] { TaskCategory.Certificate })]
    public class B1CertificationStep : InternalStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="B1CertificationStep"/> class.
        /// </summary>
        /// <param name="task"></param>
        /// <param name="stepEntity"></param>
        public B1CertificationStep(Task task, StepEntity stepEntity)
            : base(task, stepEntity)
        {
        }

        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            return null;
        }

    }

    #endregion

    #region CurB1LogUploadStep

    /// <summary>
    /// This step and the two that follow are limited to content upload request tasks by passing a
    /// single category to the attribute.
    /// </summary>
    [StepBelongTo(TaskCategory.ContentUploadRequest)]
    public class CurB1LogUploadStep : InternalStep
    {
        public CurB1LogUploadStep(Task task, StepEntity stepEntity) : base(task, stepEntity)
        {
        }

        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            throw new Exception("The method or operation is not implemented.");
        }       
    }
    #endregion

    #region CurDbUploadStep

    [StepBelongTo(TaskCategory.ContentUploadRequest)]
    public class CurDbUploadStep : InternalStep
    {
        public CurDbUploadStep(Task task, StepEntity stepEntity) : base(task, stepEntity)
        {
        }

        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            throw new Exception("The method or operation is not implemented.");
        }

    }
    #endregion

    #region CurFileUploadStep

    [StepBelongTo(TaskCategory.ContentUploadRequest)]
    public class CurFileUploadStep : InternalStep
    {
        public CurFileUploadStep(Task task, StepEntity stepEntity) : base(task, stepEntity)
        {
        }

        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            throw new Exception("The method or operation is not implemented.");
        }

    }
    #endregion

    #region CurInformationStep
    public class CurInformationStep : InternalStep
    {
        public CurInformationStep(Task task, StepEntity stepEntity)
            : base(task, stepEntity)
        {
        }

        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            throw new Exception("The method or operation is not implemented.");
        }

    }
    #endregion


    #region DiskspaceConfirmStep
    /// <summary>
    /// Asks the console whether to go on after a disk space check and hands the answer back through
    /// the step's parameter.
    /// </summary>
    [StepBelongTo(new TaskCategory[] { TaskCategory.PowerShell })]
    public class DiskspaceConfirmStep : InternalStep
    {
        public DiskspaceConfirmStep(Task task, StepEntity stepEntity)
            : base(task, stepEntity)
        {
        }

        protected override StepExecutionResult Execute(StepExecutionContext context)
        {
            LogManager.Logger.Info("Executing DiskspaceConfirm step, Name = " + Name);

            // The console answers with 0 to continue and -1 to cancel.
            int confirm = Task.CallbackHelper.FireSpecialEvent(SpecialEventType.CheckDiskspace);
            // The answer is written back only when there is exactly one parameter and it is
            // InputOutput; in every other case it is discarded and the step still returns a normal
            // result.
            List<StepParameterEntity> parms = this.Parameters;
            // -1 for cancel
            if (parms != null && parms.Count == 1 && parms[0].DirectionType == ParaDirectionType.InputOutput)
            {
                // The value is written to the entity returned for that step parameter and stored
                // as text, for example "-1" after a cancel.
                ParameterEntity para = GetRefParameter(parms[0]);
                para.Value = confirm.ToString();
                LogManager.Logger.Info(string.Format("Console return confirmation[0 for next, -1 for cancel]:{0}",
                    confirm.ToString()));
            }

            // The same result is returned whether the console answered 0 or -1, so continuing or
            // cancelling is decided from the parameter value, not from this return.
            return GetExecutionResult();
        }
    }
    #endregion

    #region ExternalStep
    /// <summary>
    /// Adds no members of its own and only passes the task and entity on to Step.
    /// </summary>
    public abstract class ExternalStep : Step
    {
        public ExternalStep(Task task, StepEntity stepEntity) : base(task, stepEntity)
        {
        }
    }

    #endregion


    #region InternalStep

    /// <summary>
    /// Every concrete step class in this file derives from this base.
    /// </summary>
    public abstract class InternalStep : Step
    {
        public InternalStep(Task task, StepEntity stepEntity) : base(task, stepEntity)
        {
        }
        /// <summary>
        /// The match is exact and case-sensitive, so "CurDbUploadStep" returns true while
        /// "curdbuploadstep" and null return false. "BatchStep" also returns false, because only
        /// these five names are listed and derivation from InternalStep is not checked.
        /// </summary>
        public static bool IsInternalStep(string techType)
        {
            // Membership is decided by type name, so renaming any of these step classes changes
            // which tech types count as internal.
            if (techType == typeof(PPMSStep).Name ||
                techType == typeof(CurInformationStep).Name ||
                techType == typeof(CurDbUploadStep).Name ||
                techType == typeof(CurFileUploadStep).Name ||
                techType == typeof(CurB1LogUploadStep).Name)
            {
                return true;
            }

            return false;

        }
    }
    #endregion
}
