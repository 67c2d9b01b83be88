namespace BELTARIA.Agent.Common.Persisting
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using BELTARIA.Agent.Common.Entities;
    using BELTARIA.Agent.Common.Persisting;
    using BELTARIA.Agent.Common.Logging;

    /// <summary>
    /// Task data provider, responsible for operations
    /// on the Task table.
    /// </summary>
    public class TaskProvider : EntityProvider<TaskEntity>
    {
        #region Constructors

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="dataAccesser">Data accesser object.</param>
        protected internal TaskProvider(BELTARIA.Agent.Common.DataAccessing.DataAccesser dataAccesser)
            : base(dataAccesser)
        {
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public TaskProvider()
        {
        }
        /// <summary>
        /// Uses the given transaction, so every child provider made from DataAccesser works inside
        /// it.
        /// </summary>
        public TaskProvider(PersistTransaction transaction):base(transaction) { }

        #endregion

        #region Retrieve Method

        /// <summary>
        /// Gets the Task by name.
        /// </summary>
        /// <param name="name">String of name.</param>
        /// <returns>Task entity or NULL.</returns>
        public TaskEntity GetByName(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new PersistException("NULL/Empty Task name");
            // Single quotes are doubled so the name can sit inside a quoted SQL literal. When
            // several rows match, the first one returned is used.
            List<TaskEntity> entities = GetEntities("WHERE \"Name\"='" + name.Replace("'", "''") + "'");
            if (entities == null || entities.Count <= 0)
                return null;
            return entities[0];
        }

        /// <summary>
        /// Gets the Task by GUID.
        /// </summary>
        /// <param name="guid">The GUID of the Task.</param>
        /// <returns>Task entity or NULL.</returns>
        public TaskEntity GetByGuid(string guid)
        {
            if (string.IsNullOrEmpty(guid))
                throw new PersistException("NULL/Empty Task GUID");
            // Single quotes are doubled for the SQL literal, and only the first matching row is
            // returned.
            List<TaskEntity> entities = GetEntities("WHERE \"GUID\"='" + guid.Replace("'", "''") + "'");
            if (entities == null || entities.Count <= 0)
                return null;
            return entities[0];
        }

        /// <summary>
        /// Gets the Task by Referred ID.
        /// </summary>
        /// <param name="referredID">The Referred ID of the Task.</param>
        /// <returns>Task entity or NULL.</returns>
        public TaskEntity GetByReferredID(string referredID)
        {
            if (string.IsNullOrEmpty(referredID))
                throw new PersistException("NULL/Empty Task Referred ID");
            // Only the first row whose ReferredTaskID matches is returned.
            List<TaskEntity> entities = GetEntities("WHERE \"ReferredTaskID\"='" + referredID.Replace("'", "''") + "'");
            if (entities == null || entities.Count <= 0)
                return null;
            return entities[0];
        }

        /// <summary>
        /// Gets the task by category.
        /// </summary>
        /// <param name="category"> The category of the task.</param>
        /// <returns>A list of task entity or NULL.</returns>
        public List<TaskEntity> GetByCategory(TaskCategory category)
        {
            return GetEntities("WHERE \"Category\"=" + (int)category);
        }

        public int GetTaskCountByCategory(TaskCategory category)
        {
            return GetEntityCount("WHERE \"Category\"=" + (int)category);
        }

        public int GetTaskCountByStatus(TaskStatus status)
        {
            return GetEntityCount("WHERE \"Status\"=" + (int)status);
        }

        /// <summary>
        /// Gets all live tasks.
        /// </summary>
        /// <returns>A list of task entity or NULL.</returns>
        public List<TaskEntity> GetLiveTasks()
        {
            // Live means every status listed here. Any status left out, such as a deleted one, is
            // skipped.
            return GetByStatus(TaskStatus.New, TaskStatus.Active, TaskStatus.Inactive, TaskStatus.Rejected, TaskStatus.Hidden);
        }

        /// <summary>
        /// Gets the task by status.
        /// </summary>
        /// <param name="statusList">The list of task status.</param>
        /// <returns>A list of task entity or NULL.</returns>
        public List<TaskEntity> GetByStatus(params TaskStatus[] statusList)
        {
            // An empty status list is logged and then rejected, so no query is built for it.
            if (statusList == null || statusList.Length < 1)
            {
                LogManager.Logger.Warning("No status specified.");
                throw new PersistException("No status specified");
            }

            // Builds an OR chain like the one in ResultProvider: New and Active give WHERE
            // "Status" = n OR "Status" = m, using their integer codes.
            StringBuilder whereSB = new StringBuilder("WHERE \"Status\" = ");
            whereSB.Append((int)statusList[0]);
            for (int i = 1; i < statusList.Length; i++)
            {
                whereSB.Append(" OR \"Status\" = ").Append((int)statusList[i]);
            }

            return GetEntities(whereSB.ToString());
        }

        /// <summary>
        /// Gets the list of task by priority.
        /// </summary>
        /// <param name="priority">The priority of the tasks.</param>
        /// <returns>A list of task entity or NULL.</returns>
        public List<TaskEntity> GetByPriority(TaskPriority priority)
        {
            return GetEntities("WHERE \"Priority\"=" + (int)priority);
        }

        /// <summary>
        ///  Gets the list of task by tech type
        /// </summary>
        /// <param name="techType">The tech type of the tasks.</param>
        /// <returns>A list of task entity or NULL</returns>
        public List<TaskEntity> GetByTechType(TechType techType)
        {
            return GetEntities("WHERE \"TechType\"=" + (int)techType);
        }
        #endregion

        #region Schedule
        /// <summary>
        /// Saves the task schedule.
        /// </summary>
        /// <param name="task">TaskEntity object</param>
        /// <returns>true: if successful;false: if failed.</returns>
        public bool SaveSchedule(TaskEntity task)
        {
            // Check the validity of the schedule entity.
            if (task == null || task.ID <= 0 || task.Schedule == null)
                throw new PersistException("Invalid Task/Schedule object");

            using (EntityProvider<ScheduleEntity> scheduleProvider = new EntityProvider<ScheduleEntity>(DataAccesser))
            {
                // TaskID is set from the task, so a schedule built separately is linked to the
                // right task before it is saved.
                task.Schedule.TaskID = task.ID;
                // The second Save argument is passed as false for every child save in this class.
                return scheduleProvider.Save(task.Schedule, false);
            }
        }

        #region Schedules

        /// <summary>
        /// Saves the schedules of all systems of the task.
        /// </summary>
        /// <param name="task">Task object that contains the schedules to be saved.</param>
        /// <returns>true: if successful;false: if failed.</returns>
        public bool SaveSchedules(TaskEntity task)
        {
            // Check the validity of the schedule entity.
            if (task == null || task.ID <= 0 || task.Schedules == null)
                throw new PersistException("Invalid Task/Schedule object");

            List<ScheduleEntity> schedules = task.Schedules;

            bool isSuccessful = true;
            using (EntityProvider<ScheduleEntity> scheduleProvider = new EntityProvider<ScheduleEntity>(DataAccesser))
            {
                foreach (ScheduleEntity schedule in schedules)
                {
                    schedule.TaskID = task.ID;
                    isSuccessful &= scheduleProvider.Save(schedule, false);
                }
            }

            return isSuccessful;
        }

        /// <summary>
        /// Loads the schedules of all systems of the task.
        /// </summary>
        /// <param name="task">Task object whose schedules to be loaded.</param>
        /// <returns>true: if successful;false: if failed.</returns>
        public bool LoadSchedule(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            List<ScheduleEntity> entities;
            using (EntityProvider<ScheduleEntity> scheduleProvider = new EntityProvider<ScheduleEntity>(DataAccesser))
            {
                entities = scheduleProvider.GetEntities("WHERE \"TaskID\" = " + task.ID);
            }
            // Having no schedule rows counts as failure, and task.Schedules is then left
            // unchanged.
            if (entities == null || entities.Count <= 0)
                return false;

            foreach (ScheduleEntity schedule in entities)
            {
                // The schedule with an empty system number or "*" becomes task.Schedule. The first
                // such row in query order wins. If there is none, task.Schedule keeps its earlier
                // value.
                if (schedule.SystemNumber == "" || schedule.SystemNumber == "*")
                {
                    task.Schedule = schedule;
                    break;
                }
            }

            task.Schedules = entities;

            return true;
        }
        #endregion
        #endregion

        #region Steps

        /// <summary>
        /// Saves the task steps in database.
        /// </summary>
        /// <param name="task">The task with steps in it.</param>
        /// <returns>true: if successful;false: if failed.</returns>
        public bool SaveSteps(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            // Validate steps
            List<StepEntity> steps = task.Steps;
            // Having nothing to save counts as success, and the same rule holds for parameters,
            // channels, stylesheets and applicants.
            if (steps == null || steps.Count <= 0)
                return true;

            // Store each step in database.
            bool isSuccessful = true;

            using (EntityProvider<StepEntity> stepProvider = new EntityProvider<StepEntity>(DataAccesser))
            using (EntityProvider<StepParameterEntity> stepParameterProvider = new EntityProvider<StepParameterEntity>(DataAccesser))
            {
                foreach (StepEntity step in steps)
                {
                    // The step is saved before its parameters because the saved step's ID is
                    // copied into each parameter's StepID.
                    step.TaskID = task.ID;
                    // A failed save does not stop the loop. The later items are still tried, and
                    // the overall result turns false.
                    isSuccessful &= stepProvider.Save(step, false);

                    // Save step parameters
                    if (step.Parameters != null && 0 < step.Parameters.Count)
                    {
                        foreach (StepParameterEntity param in step.Parameters)
                        {
                            // This relies on Save having filled in step.ID for a new step.
                            param.StepID = step.ID;
                            isSuccessful &= stepParameterProvider.Save(param, false);
                        }
                    }
                }
            }
            return isSuccessful;
        }

        /// <summary>
        /// Loads steps of the specified task from database.
        /// </summary>
        /// <param name="task">The task.</param>
        /// <returns>true: if successful;false: if failed.</returns>
        public bool LoadSteps(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            // Load step
            List<StepEntity> steps;
            using (EntityProvider<StepEntity> provider = new EntityProvider<StepEntity>(DataAccesser))
            {
                steps = provider.GetEntities("WHERE \"TaskID\" = " + task.ID);
            }
            // Each step's parameters are attached before LoadStepContent runs, so they are in
            // place when it is called.
            if (steps != null)
            {
                // Step parameter
                using (EntityProvider<StepParameterEntity> stepParameterProvider = new EntityProvider<StepParameterEntity>(DataAccesser))
                    foreach (StepEntity step in steps)
                    {
                        List<StepParameterEntity> stepParameters =
                            stepParameterProvider.GetEntities("WHERE \"StepID\" = " + step.ID);
                        step.Parameters = stepParameters;
                        step.LoadStepContent();
                    }
            }

            // Validate steps
            if (steps == null)
                return false;

            task.Steps = steps;
            return true;
        }
        #endregion

        #region Parameters
        /// <summary>
        /// Saves the parameters of the specified task in database.
        /// </summary>
        /// <param name="task">Task object that contains the parameters to be saved.</param>
        /// <returns>true: if successful;false: if failed.</returns>
        public bool SaveParameters(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            // Validate parameters
            List<ParameterEntity> parameters = task.Parameters;
            if (parameters == null || parameters.Count <= 0)
                return true;

            // Store each parameter in database.
            bool isSuccessful = true;
            using (EntityProvider<ParameterEntity> provider = new EntityProvider<ParameterEntity>(DataAccesser))
            {
                foreach (ParameterEntity parameter in parameters)
                {
                    parameter.TaskID = task.ID;
                    isSuccessful &= provider.Save(parameter, false);
                }
            }

            return isSuccessful;
        }

        /// <summary>
        /// Loads the parameters of the specified task from database.
        /// </summary>
        /// <param name="task">Task object whose parameters to be loaded.</param>
        /// <returns>true: if successful;false: if failed.</returns>
        public bool LoadParameters(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            using (EntityProvider<ParameterEntity> provider = new EntityProvider<ParameterEntity>(DataAccesser))
            {
                List<ParameterEntity> parameters = provider.GetEntities("WHERE \"TaskID\" = " + task.ID);
                if (parameters == null)
                    return false;
                task.Parameters = parameters;
            }
            return true;
        }
        #endregion


        #region Channels
        /// <summary>
        /// Saves the channels of the specified task in database.
        /// </summary>
        /// <param name="task">Task object that contains the channels to be saved.</param>
        /// <returns>true: if successful;false: if failed.</returns>
        public bool SaveChannels(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            // Validate channels
            List<TaskChannelEntity> channels = task.Channels;
            if (channels == null || channels.Count <= 0)
                return true;

            // Store each channel in database.
            bool isSuccessful = true;
            using (EntityProvider<TaskChannelEntity> provider = new EntityProvider<TaskChannelEntity>(DataAccesser))
            {
                foreach (TaskChannelEntity channel in channels)
                {
                    channel.TaskID = task.ID;
                    isSuccessful &= provider.Save(channel, false);
                }
            }

            return isSuccessful;
        }



        /// <summary>
        /// Saves the channels of all systems of the task.
        /// </summary>
        /// <param name="task">Task object that contains the channels to be saved.</param>
        /// <returns>true: if successful;false: if failed.</returns>
        public bool SaveAllChannels(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            // Validate channels
            List<TaskChannelEntity> channels = task.AllChannels;
            if (channels == null || channels.Count <= 0)
                return true;

            // Store each channel in database.
            bool isSuccessful = true;
            using (EntityProvider<TaskChannelEntity> provider = new EntityProvider<TaskChannelEntity>(DataAccesser))
            {
                foreach (TaskChannelEntity channel in channels)
                {
                    channel.TaskID = task.ID;
                    isSuccessful &= provider.Save(channel, false);
                }
            }

            return isSuccessful;
        }

        /// <summary>
        /// Loads the channels of the specified task from database.
        /// </summary>
        /// <param name="task">Task object whose channels to be loaded.</param>
        /// <returns>true: if successful;false: if failed.</returns>
        public bool LoadChannels(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            List<TaskChannelEntity> entities;
            using (EntityProvider<TaskChannelEntity> provider = new EntityProvider<TaskChannelEntity>(DataAccesser))
            {
                entities = provider.GetEntities("WHERE \"TaskID\" = " + task.ID);
            }
            if (entities == null)
                return false;


            // Process real channel list for operational systems
            List<TaskChannelEntity> channels = new List<TaskChannelEntity>();
            // Channels holds the rows with an empty system number. Only when there are none does
            // it fall back to the "*" rows, so both kinds are never mixed.
            foreach (TaskChannelEntity channel in entities)
                if (channel.SystemNumber == "")
                    channels.Add(channel);

            if (channels.Count == 0)
            {
                foreach (TaskChannelEntity channel in entities)
                    if (channel.SystemNumber == "*")
                        channels.Add(channel);
            }

            task.Channels = channels;

            // Process All channel list for all systems
            task.AllChannels = entities;

            return true;
        }
        #endregion

        #region Validity
        /// <summary>
        /// Saves the validity of the task.
        /// </summary>
        /// <param name="task">Task object that contains the validity to be saved.</param>
        /// <returns>true: if successful;false: if failed.</returns>
        public bool SaveValidity(TaskEntity task)
        {
            // Check the validity of the validity entity.
            if (task == null || task.ID <= 0 || task.Validity == null)
                throw new PersistException("Invalid Task/Validity object");

            using (EntityProvider<ValidityEntity> validityProvider = new EntityProvider<ValidityEntity>(DataAccesser))
            {
                task.Validity.TaskID = task.ID;
                return validityProvider.Save(task.Validity, false);
            }
        }



        public bool LoadValidity(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            List<ValidityEntity> entities;
            using (EntityProvider<ValidityEntity> validityProvider = new EntityProvider<ValidityEntity>(DataAccesser))
            {
                entities = validityProvider.GetEntities("WHERE \"TaskID\" = " + task.ID);
            }
            // Only the first validity row is used, and having none counts as failure.
            if (entities == null || entities.Count <= 0)
                return false;
            task.Validity = entities[0];
            return true;
        }
        #endregion

        #region Stylesheets
        /// <summary>
        /// Saves the Stylesheets of the specified task in database.
        /// </summary>
        /// <param name="task">Task object that contains the Stylesheets to be saved.</param>
        /// <returns>true: if successful;false: if failed.</returns>
        public bool SaveStylesheets(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            // Validate Stylesheets
            List<StylesheetEntity> stylesheets = task.Stylesheets;
            if (stylesheets == null || stylesheets.Count <= 0)
                return true;

            // Store each Stylesheets in database.
            bool isSuccessful = true;
            using (EntityProvider<StylesheetEntity> provider = new EntityProvider<StylesheetEntity>(DataAccesser))
            {
                foreach (StylesheetEntity stylesheet in stylesheets)
                {
                    stylesheet.TaskID = task.ID;
                    isSuccessful &= provider.Save(stylesheet, false);
                }
            }

            return isSuccessful;
        }

        /// <summary>
        /// Loads the Stylesheets of the specified task from database.
        /// </summary>
        /// <param name="task">Task object whose Stylesheets to be loaded.</param>
        /// <returns>true: if successful;false: if failed.</returns>
        public bool LoadStylesheets(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            using (EntityProvider<StylesheetEntity> provider = new EntityProvider<StylesheetEntity>(DataAccesser))
            {
                List<StylesheetEntity> stylesheets = provider.GetEntities("WHERE \"TaskID\" = " + task.ID);
                if (stylesheets == null)
                    return false;
                task.Stylesheets = stylesheets;
            }
            return true;
        }
        #endregion

        #region ApplicantStylesheet
        /// <summary>
        /// Saves the ApplicantStylesheets of the specified task in database.
        /// </summary>
        /// <param name="task">Task object that contains the StylesheetApplicants to be saved.</param>
        /// <returns>true: if successful;false: if failed.</returns>
        public bool SaveStylesheetApplicants(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            // Validate Stylesheets
            List<StylesheetApplicantEntity> stylesheet = task.StylesheetApplicants;
            if (stylesheet == null || stylesheet.Count <= 0)
                return true;

            // Store each Stylesheets in database.
            bool isSuccessful = true;
            // StylesheetApplicantProvider is used so that its ProcessChildren reloads applied
            // stylesheets whenever applicants are read.
            using (StylesheetApplicantProvider provider = new StylesheetApplicantProvider(DataAccesser))
            {
                foreach (StylesheetApplicantEntity stylesheetApplicant in stylesheet)
                {
                    stylesheetApplicant.TaskID = task.ID;
                    isSuccessful &= provider.Save(stylesheetApplicant, false);
                }
            }

            return isSuccessful;
        }

        /// <summary>
        /// Loads the StylesheetApplicants of the specified task from database.
        /// </summary>
        /// <param name="task">Task object whose StylesheetApplicants to be loaded.</param>
        /// <returns>true: if successful;false: if failed.</returns>
        public bool LoadStylesheetApplicants(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            using (StylesheetApplicantProvider provider = new StylesheetApplicantProvider(DataAccesser))
            {
                // Applicants come back with their AppliedStylesheets already reloaded by
                // StylesheetApplicantProvider.
                List<StylesheetApplicantEntity> stylesheet = provider.GetEntities("WHERE \"TaskID\" = " + task.ID);
                if (stylesheet == null)
                    return false;
                task.StylesheetApplicants = stylesheet;
            }

            return true;
        }

        #endregion

        #region Others
        /// <summary>
        /// Loads all children of the task.
        /// </summary>
        /// <param name="task">Task object whose children to be loaded.</param>
        /// <returns>true: if successful; false: if failed.</returns>
        public override bool LoadAllChildren(TaskEntity task)
        {
            bool isSuccessful = true;
            isSuccessful &= LoadSchedule(task);
            isSuccessful &= LoadSteps(task);
            isSuccessful &= LoadParameters(task);
            isSuccessful &= LoadChannels(task);
            isSuccessful &= LoadValidity(task);
            isSuccessful &= LoadStylesheets(task);
            isSuccessful &= LoadStylesheetApplicants(task);
            return isSuccessful;
        }

        /// <summary>
        /// Save all children of the task.
        /// </summary>
        /// <param name="task">Task object whose children to be saved.</param>
        /// <param name="overwritten">
        /// Whether to overwrite existed objects with the new.
        /// </param>
        /// <returns>true: if successful; false: if failed.</returns>
        public override bool SaveAllChildren(TaskEntity task, bool overwritten)
        {
            bool isSuccessful = true;

            // When overwriting, the existing rows are deleted first and the children are marked
            // new, so each Save below inserts fresh rows.
            if (overwritten)
                DeleteAllChildren(task);

            isSuccessful &= SaveSchedules(task);
            isSuccessful &= SaveSteps(task);
            isSuccessful &= SaveParameters(task);
            // AllChannels is saved, not Channels, so channel rows for every system number are
            // kept.
            isSuccessful &= SaveAllChannels(task);
            isSuccessful &= SaveValidity(task);
            isSuccessful &= SaveStylesheets(task);
            isSuccessful &= SaveStylesheetApplicants(task);
            return isSuccessful;
        }

        /// <summary>
        /// Deletes all children of the task.
        /// </summary>
        /// <param name="task">Task object whose children to be deleted.</param>
        /// <returns>true: if successful; false: if failed.</returns>
        public override bool DeleteAllChildren(TaskEntity task)
        {
            bool isSuccessful = true;

            isSuccessful &= DeleteSchedule(task);
            // task.Schedule, task.Validity and every child collection and step.Parameters are used
            // without null checks, so the task must be fully loaded before this call.
            task.Schedule.ID = 0;
            task.Schedule.IsNew = true;

            foreach (ScheduleEntity schedule in task.Schedules)
            {
                schedule.ID = 0;
                schedule.IsNew = true;
            }

            isSuccessful &= DeleteSteps(task);
            foreach (StepEntity step in task.Steps)
            {
                step.ID = 0;
                step.IsNew = true;

                foreach (StepParameterEntity param in step.Parameters)
                {
                    param.ID = 0;
                    param.IsNew = true;
                }
            }

            isSuccessful &= DeleteParameters(task);
            foreach (ParameterEntity parameter in task.Parameters)
            {
                parameter.ID = 0;
                parameter.IsNew = true;
            }

            isSuccessful &= DeleteChannels(task);
            foreach (TaskChannelEntity channel in task.Channels)
            {
                channel.ID = 0;
                channel.IsNew = true;
            }

            // Both Channels and AllChannels are reset, because Channels holds a subset of the
            // AllChannels entries and saving uses AllChannels.
            foreach (TaskChannelEntity channel in task.AllChannels)
            {
                channel.ID = 0;
                channel.IsNew = true;
            }

            isSuccessful &= DeleteValidity(task);
            task.Validity.ID = 0;
            task.Validity.IsNew = true;

            // Applicants are re-pointed at the task's own Stylesheets objects before those get ID
            // 0. Once the stylesheets are saved again and get new IDs, the applicants then refer
            // to the same instances.
            isSuccessful &= DeleteStylesheetApplicants(task);
            foreach(StylesheetApplicantEntity stylesheetApplicant in task.StylesheetApplicants)
            { 
                stylesheetApplicant.ID = 0;
                stylesheetApplicant.IsNew = true;

                // This must run before the stylesheet IDs below are reset to 0, because the match
                // uses the current IDs.
                SyncStylesheets(stylesheetApplicant, task.Stylesheets);
            }
            
            isSuccessful &= DeleteStylesheets(task);
            foreach (StylesheetEntity stylesheet in task.Stylesheets)
            {
                stylesheet.ID = 0;
                stylesheet.IsNew = true;
            }

            return isSuccessful;
        }

        /// <summary>
        /// Swaps each applied stylesheet for the object with the same ID in the given list and
        /// keeps the order. If no ID matches, Find returns null and null is added, so the list
        /// length never changes.
        /// </summary>
        private void SyncStylesheets(StylesheetApplicantEntity applicantEntity, List<StylesheetEntity> stylesheet)
        {
            // The IDs are copied out first because the list is cleared before it is filled again.
            int count = applicantEntity.AppliedStylesheets.Count;
            int[] styleSheetIdList = new int[count];
            for (int i= 0; i < count; ++i)
            {
                styleSheetIdList[i] = applicantEntity.AppliedStylesheets[i].ID;
            }
            applicantEntity.AppliedStylesheets.Clear();

            for (int i=0; i< count; ++i) {
                applicantEntity.AppliedStylesheets.Add(
                    stylesheet.Find(o => o.ID == styleSheetIdList[i])
                    );
            }
        }

        /// <summary>
        /// Deletes the Schedules of the specified task in database.
        /// </summary>
        /// <param name="task">Task object that contains the SCHEDULES to be DELETE.</param>
        /// <returns>true: if successful; false: if failed.</returns>
        public bool DeleteSchedule(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            string script = "DELETE FROM \"Schedule\" WHERE \"TaskID\" = " + task.ID;

            // Success reports only whether the script ran. Deleting zero rows still counts as
            // success.
            return DataAccesser.ExecuteNonQueryScript(script).Success;
        }

        /// <summary>
        /// Deletes the steps of the specified task in database.
        /// </summary>
        /// <param name="task">Task object that contains the Steps to be DELETE.</param>
        /// <returns>true: if successful; false: if failed.</returns>
        public bool DeleteSteps(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            // StepParameter rows of the task's steps are deleted first, then the Step rows.
            string paramScript = "DELETE FROM \"StepParameter\" WHERE \"StepID\" IN (SELECT \"ID\" FROM \"Step\" WHERE \"TaskID\" = " + GetParamName("taskID") + ")";
            bool isSuccessful = DataAccesser.ExecuteNonQueryScript(paramScript, new List<System.Data.Common.DbParameter> { CreateDbParameter(GetParamName("taskID"), task.ID) }).Success;

            string script = "DELETE FROM \"Step\" WHERE \"TaskID\" = " + task.ID;

            return DataAccesser.ExecuteNonQueryScript(script).Success && isSuccessful;
        }

        /// <summary>
        /// Deletes the parameters of the specified task in database.
        /// </summary>
        /// <param name="task">Task object that contains the parameters to be DELETE.</param>
        /// <returns>true: if successful; false: if failed.</returns>
        public bool DeleteParameters(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            string script = "DELETE FROM\"Parameter\" WHERE \"TaskID\" = " + task.ID;

            return DataAccesser.ExecuteNonQueryScript(script).Success;
        }

        /// <summary>
        /// Deletes the channels of the specified task in database.
        /// </summary>
        /// <param name="task">Task object that contains the channels to be DELETE.</param>
        /// <returns>true: if successful; false: if failed.</returns>
        public bool DeleteChannels(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            string script = "DELETE FROM \"Channel\" WHERE \"TaskID\" = " + task.ID;

            return DataAccesser.ExecuteNonQueryScript(script).Success;
        }

        /// <summary>
        /// Deletes the validity of the task.validity in database.
        /// </summary>
        /// <param name="task">Task object that contains the validity
        ///  to be DELETE.</param>
        /// <returns>true: if successful; false: if failed.</returns>
        public bool DeleteValidity(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            string script = "DELETE FROM \"Validity\" WHERE \"TaskID\" = " + task.ID;

            return DataAccesser.ExecuteNonQueryScript(script).Success;
        }

        /// <summary>
        /// Deletes the StylesheetApplicants of the specified task in database.
        /// </summary>
        /// <param name="task">Task object that contains the StylesheetApplicants to be DELETE.</param>
        /// <returns>true: if successful; false: if failed.</returns>
        public bool DeleteStylesheetApplicants(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            // Applicant rows are deleted before the Stylesheet rows in DeleteAllChildren, so they
            // go before the stylesheets they refer to.
            string script = @"DELETE FROM ""StylesheetApplicant"" WHERE ""TaskID"" = " + task.ID;

            return DataAccesser.ExecuteNonQueryScript(script).Success;
        }

        /// <summary>
        /// Deletes the Stylesheets of the specified task in database.
        /// </summary>
        /// <param name="task">Task object that contains the Stylesheets to be DELETE.</param>
        /// <returns>true: if successful; false: if failed.</returns>
        public bool DeleteStylesheets(TaskEntity task)
        {
            // Check the validity of the task entity.
            if (task == null || task.ID <= 0)
                throw new PersistException("Invalid Task object");

            string script = @"DELETE FROM ""Stylesheet"" WHERE ""TaskID"" = " + task.ID;

            return DataAccesser.ExecuteNonQueryScript(script).Success;
        }

        #endregion
    }
}
