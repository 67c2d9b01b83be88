/*
 * Builds a concrete task object from a task entity. Three fixed identifiers are matched first, and
 * each maps to its own task type. Any other entity is dispatched by its category, and unknown
 * categories are rejected with an exception.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.Tasks;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    static class TaskFactory
    {
        public static Tasks.Task CreateTask(TaskEntity entity)
        {
            // A null entity is rejected with an ApplicationException here rather than failing
            // later on a member access.
            if (entity == null)
            {
                throw new System.ApplicationException("NULL task entity when try to create the task");
            }

            // The string switch compares exactly and case-sensitively, so a matching identifier
            // wins over the entity's category; a null Guid falls through to the category switch.
            switch (entity.Guid)
            {
                case "0001290087":
                    return new Tasks.RetrievalTask(entity);
                case "0001290093":
                    return new Tasks.UploadTask(entity);
                case "0000000001":
                    return new Tasks.DatabaseBackupTask(entity);
                default:
                    // by task category
                    switch (entity.Category)
                    {
                        case TaskCategory.SpecificHealthCheck:
                        case TaskCategory.DBMaintenance:
                        case TaskCategory.GenericHealthCheck:
                        case TaskCategory.Healing:
                        case TaskCategory.SQLSimpleTask:
                        case TaskCategory.ContentUploadRequest:
                            return new Tasks.DatabaseTask(entity);

                        case TaskCategory.System:
                        case TaskCategory.Certificate:
                            return new Tasks.SystemTask(entity);

                        // PowerShell shares SystemTask with System and Certificate, while
                        // SimplePowerShell gets its own type.
                        case TaskCategory.PowerShell:
                            return new Tasks.SystemTask(entity);

                        case TaskCategory.SimplePowerShell:
                            return new Tasks.SimplePowerShellTask(entity);

                        // Any category not listed above throws, with a message that includes the
                        // entity's name, identifier and category.
                        default:
                            throw new System.ApplicationException(
                                string.Format("Unsupported task, Name = {0}, GUID = {1}, category = {2}", entity.Name, entity.Guid, entity.Category));
                    }                    
            }
        }
    }
}
