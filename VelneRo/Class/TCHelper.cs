/*
 * Maps workflow language entities to matching TC wrapper types and back. Both GetTCEntity
 * overloads pick a wrapper by the argument's exact runtime type and return a new, empty instance;
 * they do not copy the source entity into it. GetWorkflowEntity goes the other way and returns the
 * entity held in a wrapper's typed property. In every method, a null argument throws when
 * GetType() is called.
 */
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;

namespace BELTARIA.Studio.Class
{
    public class TCHelper
    {
        /// <summary>
        /// Covers the nine statement kinds listed below; any other statement type falls through and
        /// yields null.
        /// </summary>
        public static TCEntity GetTCEntity(WorkflowStatementEntity entity)
        {
            TCEntity tCEntity = null;
            // Comparing with == on Type matches only the exact class, so a subclass of
            // CallStepEntity, for example, gets no wrapper and the method returns null.
            if (entity.GetType() == typeof(CallStepEntity))
            {
                tCEntity = new TCCallStepEntity();
            }
            else if (entity.GetType() == typeof(CallSubEntity))
            {
                tCEntity = new TCCallSubEntity();
            }
            else if (entity.GetType() == typeof(ChooseEntity))
            {
                tCEntity = new TCChooseEntity();
            }
            else if (entity.GetType() == typeof(LoopEntity))
            {
                tCEntity = new TCLoopEntity();
            }
            else if (entity.GetType() == typeof(HaltEntity))
            {
                tCEntity = new TCHaltEntity();
            }
            else if (entity.GetType() == typeof(ReturnEntity))
            {
                tCEntity = new TCReturnEntity();
            }
            else if (entity.GetType() == typeof(AssignEntity))
            {
                tCEntity = new TCAssignEntity();
            }
            else if (entity.GetType() == typeof(BreakEntity))
            {
                tCEntity = new TCBreakEntity();
            }
            else if (entity.GetType() == typeof(ContinueEntity))
            {
                tCEntity = new TCContinueEntity();
            }
            // Callers should expect null for unhandled statement types.
            return tCEntity;
        }

        /// <summary>
        /// Only MainEntity and SubEntity are mapped; any other SubWorkflowEntity type returns null.
        /// </summary>
        public static TCEntity GetTCEntity(SubWorkflowEntity entity)
        {
            TCEntity tCEntity = null;
            if (entity.GetType() == typeof(MainEntity))
            {
                tCEntity = new TCMainEntity();
            }
            else if (entity.GetType() == typeof(SubEntity))
            {
                tCEntity = new TCSubEntity();
            }
            return tCEntity;
        }

        /// <summary>
        /// The result is typed as object because the wrapped entities come from different classes,
        /// so callers must cast it. Each branch returns at once, and an unlisted wrapper type
        /// reaches the final null.
        /// </summary>
        public static object GetWorkflowEntity(TCEntity entity)
        {
            if (entity.GetType() == typeof(TCMainEntity))
            {
                return ((TCMainEntity)entity).MainEntity;
            }
            if (entity.GetType() == typeof(TCSubEntity))
            {
                return ((TCSubEntity)entity).SubEntity;
            }
            if (entity.GetType() == typeof(TCLoopEntity))
            {
                return ((TCLoopEntity)entity).LoopEntity;
            }
            if (entity.GetType() == typeof(TCChooseEntity))
            {
                return ((TCChooseEntity)entity).ChooseEntity;
            }
            // Condition and otherwise wrappers are handled here, although neither GetTCEntity
            // overload creates them.
            if (entity.GetType() == typeof(TCConditionEntity))
            {
                return ((TCConditionEntity)entity).Condition;
            }
            // An otherwise wrapper returns its Condition property, just like a condition wrapper.
            if (entity.GetType() == typeof(TCOtherwiseEntity))
            {
                return ((TCOtherwiseEntity)entity).Condition;
            }
            if (entity.GetType() == typeof(TCCallStepEntity))
            {
                return ((TCCallStepEntity)entity).CallStepEntity;
            }
            if (entity.GetType() == typeof(TCCallSubEntity))
            {
                return ((TCCallSubEntity)entity).CallSubEntity;
            }
            if (entity.GetType() == typeof(TCHaltEntity))
            {
                return ((TCHaltEntity)entity).HaltEntity;
            }
            if (entity.GetType() == typeof(TCReturnEntity))
            {
                return ((TCReturnEntity)entity).ReturnEntity;
            }
            if (entity.GetType() == typeof(TCAssignEntity))
            {
                return ((TCAssignEntity)entity).AssignEntity;
            }
            if (entity.GetType() == typeof(TCBreakEntity))
            {
                return ((TCBreakEntity)entity).BreakEntity;
            }
            if (entity.GetType() == typeof(TCContinueEntity))
            {
                return ((TCContinueEntity)entity).ContinueEntity;
            }
            return null;
        }
    }
}
