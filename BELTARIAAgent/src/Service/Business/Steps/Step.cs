/*
 * Abstract base for workflow steps. Subclasses implement Execute, and the base wraps the result
 * message they set into a Step XML element, which Run then post-processes. Run resets the start
 * time and return value and calls Execute. When the step entity defines column or general ratings,
 * Run parses the result XML, publishes row and column values as task runtime parameters, evaluates
 * the rating scripts, and writes Rating attributes and RatingDescriptor elements back into the
 * XML. Run then merges the lowest non-None rating into the context's group list under the step's
 * group name. Parameter references are resolved by kind through the agent's ParameterManager, and
 * cancellation is refused unless a subclass overrides Cancel.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Service.Business.Tasks;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.TaskReports;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Language;
using BELTARIA.Agent.Service.Infrastructure.Workflow.Runtime;
using BELTARIA.Agent.Services;


namespace BELTARIA.Agent.Service.Business.Steps
{
    /// <summary>
    /// Step metadata is read straight from the StepEntity, so most properties throw if the entity
    /// given to the constructor is null; only IsRSPStep and IsHANABuiltinProcedure check for a null
    /// entity.
    /// </summary>
    public abstract class Step : IExecuteItem, ICancellable
    {
        public StepType StepType
        {
            get { return this.stepEntity.Type; }
        }

        public string TechType
        {
            get { return this.stepEntity.TechType; }
        }

        public string Name
        {
            get { return this.stepEntity.Name; }
        }

        public string Group
        {
            get { return this.stepEntity.Group; }
        }

        public string Url
        {
            get { return this.stepEntity.Url; }
        }

        public int TaskID
        {
            get { return this.stepEntity.TaskID; }
        }

        public bool Interactive
        {
            get { return this.stepEntity.Interactive; }
        }

        public string InteractMessage
        {
            get { return this.stepEntity.InteractMessage; }
        }

        /// <summary>
        /// True when either Script or HanaScript begins with USE RSP in any letter case, e.g. "use
        /// rsp ...". Run uses this to take the database type from the agent's own connection config
        /// instead of from the company.
        /// </summary>
        public bool IsRSPStep
        {
            get
            {
                if (null == stepEntity) { return false; }

                // For Script
                if (stepEntity.Script.StartsWith("USE RSP", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

                // For HanaScript
                if (stepEntity.HanaScript.StartsWith("USE RSP", StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// True only for a HanaScript that starts with call in any letter case and contains no
        /// newline, i.e. a single-line call statement; the same call split over two lines gives
        /// false.
        /// </summary>
        public bool IsHANABuiltinProcedure
        {
            get
            {
                if (null == stepEntity) { return false; }

                // For HanaScript                
                if (stepEntity.HanaScript.StartsWith("call", StringComparison.OrdinalIgnoreCase) && (!stepEntity.HanaScript.Contains("\n")))
                {
                    return true;
                }
                return false;
            }
        }

        protected List<StepParameterEntity> Parameters
        {
            get { return this.stepEntity.Parameters; }
        }

        /// <summary>
        /// The end time is taken at the moment of this call, so the Step element spans from the
        /// last Run, or from construction, up to now.
        /// </summary>
        protected StepExecutionResult GetExecutionResult()
        {
            DateTime endTime = DateTime.Now;
            // Name, Group and Url are escaped as attribute values. StepType is written as the enum
            // name. strXmlStepResult goes in unescaped because it is already XML built by
            // ClearResultMessage or SetResultMessage; if it is null it formats as nothing, which
            // leaves an empty Step element.
            string strExecResult = string.Format("\r\n<Step Name=\"{0}\" Group=\"{1}\" Type=\"{2}\" Url=\"{3}\" BeginTime=\"{4}\" EndTime=\"{5}\">    \r\n\t{6}\r\n</Step>"
            , SecurityElement.Escape(this.Name)
            , SecurityElement.Escape(this.Group)
            , this.StepType
            , SecurityElement.Escape(this.Url)
            , this.stepBegin.ToLocalInternalString()
            , endTime.ToLocalInternalString()
            , this.strXmlStepResult);

            return new StepExecutionResult(strExecResult);
        }

        /// <summary>
        /// Get a parameter
        /// </summary>
        /// <param name="stepParam"></param>
        /// <returns></returns>
        protected ParameterEntity GetRefParameter(StepParameterEntity stepParam)
        {
            // The step parameter is resolved through its Reference, not through its own name.
            string stepParamName = stepParam.Reference;

            return this.GetRefParameter(stepParamName);
        }

        protected ParameterEntity GetRefParameter(string stepParamName)
        {
            // All leading @ characters are removed, so both @Count and Count resolve to the name
            // Count.
            stepParamName = stepParamName.TrimStart('@');

            // The kind decides which store answers. System and task runtime names must also be
            // members of their enums, because Enum.Parse is case-sensitive here and throws for an
            // unknown name. Stateless parameters are looked up per task by name.
            switch (AgentController.Current.ParameterManager.GetParameterKind(Task.Guid, stepParamName))
            {
                case ParameterKind.SystemRuntime:
                    return AgentController.Current.ParameterManager.GetSystemRuntimeProperty((SystemRuntimeProperty)Enum.Parse(
                        typeof(SystemRuntimeProperty), stepParamName));
                case ParameterKind.TaskRuntime:
                    return AgentController.Current.ParameterManager.GetTaskRuntimeProperty((TaskRuntimeProperty)Enum.Parse(typeof(
                        TaskRuntimeProperty), stepParamName), Task.Guid);
                case ParameterKind.TaskStateless:
                    return AgentController.Current.ParameterManager.GetTaskStatelessParameter(Task.Guid, stepParamName);
                default:
                    // Any other kind, including a name the manager does not know, ends the step
                    // with this exception.
                    throw new Exception(String.Format("Can not find parameter: {0}", stepParamName));
            }
        }

        /// <summary>
        /// Clear the message results.
        /// </summary>
        public void ClearResultMessage()
        {
            // Resets the result to a Successful entry with an empty message, rating and
            // affected-rows value.
            strXmlStepResult =  string.Format("\r\n<Result Status=\"{0}\" Rating=\"{1}\" Type=\"Message\">\r\n    <Message>{2}</Message>\r\n    <AffectedRows>{3}</AffectedRows>\r\n</Result>"
                                         , "Successful"
                                         , string.Empty
                                         , string.Empty
                                         , string.Empty);
        }

        /// <summary>
        /// Set the message results.
        /// </summary>
        protected void SetResultMessage(Exception ex)
        {
            string msg = string.Empty;
            // A null exception still produces a Failed result, only with an empty message;
            // otherwise the innermost exception's message is used, escaped for XML.
            if (ex != null)
            {
                msg = ex.GetBaseException().Message;
            }
            strXmlStepResult = string.Format("\r\n<Result Status=\"{0}\" Rating=\"{1}\" Type=\"Message\">\r\n    <Message>{2}</Message>\r\n    <AffectedRows>{3}</AffectedRows>\r\n</Result>"
                                             , "Failed"
                                             , string.Empty
                                             , SecurityElement.Escape(msg)
                                             , string.Empty);
        }

        /// <summary>
        /// Set the message results.
        /// </summary>
        protected void SetResultMessage(string message)
        {
            // The result is marked Successful whatever the message says, so steps report
            // cancellations through this overload too; the message is escaped for XML.
            strXmlStepResult = string.Format("\r\n<Result Status=\"{0}\" Rating=\"{1}\" Type=\"Message\">\r\n    <Message>{2}</Message>\r\n    <AffectedRows>{3}</AffectedRows>\r\n</Result>"
                                             , "Successful"
                                             , string.Empty
                                             , SecurityElement.Escape(message)
                                             , string.Empty);
        }

        /// <summary>
        /// Implemented by each concrete step. It sets a result message and normally returns
        /// GetExecutionResult, because Run parses the returned XML as a Step element.
        /// </summary>
        protected abstract StepExecutionResult Execute(StepExecutionContext context);

        //----------------------------------------------------
        // impl for IExecuteItem
        //----------------------------------------------------
        #region IExecuteItem impl
        private StepExecutionResult executeResult;

        /// <summary>
        /// Source of nearly every property; assigned once by the constructor and only readable from
        /// outside.
        /// </summary>
        private StepEntity stepEntity = null;
        public StepEntity StepEntity
        {
            get
            {
                return this.stepEntity;
            }
        }

        /// <summary>
        /// The owning task supplies the Guid used for parameter lookups and the callback helper
        /// used for events; unlike the entity it can be replaced after construction.
        /// </summary>
        private Task task = null;
        public Task Task
        {
            get
            {
                return this.task;
            }
            set
            {
                this.task = value;
            }
        }

        /// <summary>
        /// Begin time shown in the Step element; set at construction and reset at the start of each
        /// Run.
        /// </summary>
        private DateTime stepBegin = DateTime.Now;
        /// <summary>
        /// Holds the Result fragment that GetExecutionResult wraps; it stays null until a subclass
        /// or GetExceptionXml sets it.
        /// </summary>
        protected string strXmlStepResult = null;

        //-----------------------------------------------------------------------------
        // Support auxiliary properties in Workflow Script in other places such as 
        // "Condition" of StepItem, 'Out-Collection' of StepRef, etc. Auxiliary
        // properties are provided by workflow processor runtime and refered by functions
        // such as rowcount().
        private IDictionary<string, StepProperty> auxiliaryProperties 
            = new Dictionary<string, StepProperty>();        
        /// <summary>
        /// The setter replaces the whole dictionary instance rather than copying its entries.
        /// </summary>
        public IDictionary<string, StepProperty> AuxiliaryProperties
        {
            get { return this.auxiliaryProperties; }
            set { this.auxiliaryProperties = value; }
        }

        /// <summary>
        /// Protected, so only concrete step types are created; neither argument is checked for
        /// null.
        /// </summary>
        protected Step(Task task, StepEntity entity)
        {
            this.stepEntity = entity;
            this.task = task;
        }

        public bool IsInteractive
        {
            get { return this.stepEntity.Interactive; }
        }

        /// <summary>
        /// Non-interactive steps send no notification; interactive ones announce the start with an
        /// empty property set.
        /// </summary>
        public void NotifyInteractionStart()
        {
            if (this.IsInteractive)
            { 
                this.Task.CallbackHelper.FireStepNotifyingEvent(this.Name, StepNotificationEventType.StartRunning, new Dictionary<string, string>()); 
            }
        }

        /// <summary>
        /// For interactive steps only, forwards the report's event type and properties.
        /// </summary>
        public void NotifyInteractionFinish(StepExecutionReport stepReport)
        {
            if (this.IsInteractive)
            { 
                this.Task.CallbackHelper.FireStepNotifyingEvent(this.Name, 
                    stepReport.StepEventType,
                    stepReport.Properties); 
            }
        }

        /// <summary>
        /// The order matters: the begin time and the entity content must be ready before Execute,
        /// and the rating pass works on the XML that Execute returned.
        /// </summary>
        public void Run(RuntimeContext runtimeContext)
        {
            this.stepBegin = DateTime.Now;
            // Loads the entity's content before Execute and before the rating code below reads the
            // entity.
            this.StepEntity.LoadStepContent();
            // Cleared so that a value left by an earlier step is not taken as this step's return
            // value.
            runtimeContext.StepReturnValue = null;
            this.executeResult = this.Execute(runtimeContext.StepExecutionContext);

            // Collects the lowest non-None rating over all batches and columns. It is not reset
            // between batches, and it also feeds the group rating at the end of Run.
            RatingValue StepRating = RatingValue.None;

            // Without column or general ratings the result XML stays exactly as Execute produced
            // it.
            if (this.StepEntity.HasColumnRating || this.StepEntity.HasGeneralRating)
            {
                //Get b1 db type
                CompanyEntity Company = null;

                // Company stays null for any context that is not a database task context.
                if (runtimeContext.StepExecutionContext is DatabaseTaskStepExecutionContext)
                {
                    Company = ((DatabaseTaskStepExecutionContext)runtimeContext.StepExecutionContext).Company;
                }

                // RSP steps rate with the agent's own database type, and other steps with the
                // server type of the company's B1 connection. The type only decides whether
                // HanaScript or Script rating text is used.
                var dbType = this.IsRSPStep ? AgentController.Current.DbConnectionConfig.Type : AgentController.Current.
                    GetB1ConnectionEntityByCompany(Company).DbServerType;


                XmlDocument xmlDoc = new XmlDocument();
                // Malformed step XML throws XmlException here, which ends Run before any rating is
                // written.
                xmlDoc.LoadXml(this.executeResult.ResultXml);

                //Loop each batch result
                XmlNodeList lstBatchResults = xmlDoc.SelectNodes("Step/Result");

                // With no Step/Result nodes Run returns here, so ResultXml is not rewritten and
                // the group list is not updated for this step.
                if (lstBatchResults == null || lstBatchResults.Count == 0) return;

                // Each Result element is one batch. The runtime parameters below are added again
                // for every batch, row and column, so rating scripts see the current values.
                foreach (XmlNode batchResult in lstBatchResults)
                {
                    XmlNodeList lstRows = batchResult.SelectNodes("./Row");

                    #region add this_row_count

                    // this_row_count is the number of Row children in the current batch, e.g. "3"
                    // for three rows. It is set even when only a general rating exists.
                    ParameterEntity rowCount = new ParameterEntity();
                    rowCount.Name = TaskRuntimeProperty.this_row_count.ToString();
                    rowCount.Type = ParameterType.Int;
                    rowCount.State = StateType.None;
                    rowCount.Value = lstRows.Count.ToString();
                    AgentController.Current.ParameterManager.AddSystemTaskProperty(this.Task.Guid, rowCount);

                    #endregion

                    RatingValue BatchRating;

                    // Column rating walks every row and every column, with this_row describing the
                    // whole row and this_column the current cell while each script runs.
                    if (this.StepEntity.HasColumnRating)
                    {
                        //Loop each row
                        foreach (XmlNode row in lstRows)
                        {
                            XmlNodeList lstColumns = row.SelectNodes("./Column");

                            #region add this_row

                            // this_row is added with an empty value and then filled column by
                            // column through the indexer, so a rating script can read any column
                            // of the same row.
                            ParameterEntity thisRow = new ParameterEntity();
                            thisRow.Name = TaskRuntimeProperty.this_row.ToString();
                            thisRow.Type = ParameterType.String;
                            thisRow.State = StateType.None;
                            thisRow.Value = string.Empty;
                            AgentController.Current.ParameterManager.AddSystemTaskProperty(this.Task.Guid, thisRow);

                            foreach (XmlNode clmn in lstColumns)
                            {
                                string columnName = clmn.Attributes["Name"].Value;
                                string columnVal = clmn.InnerText;

                                // Each key has the form this_row[column name] and receives that
                                // column's text.
                                AgentController.Current.ParameterManager[string.Format("this_row[{0}]", columnName), Task.Guid, 0] = columnVal;
                            }
                            #endregion

                            //Loop each column
                            foreach (XmlNode clmn in lstColumns)
                            {
                                // The trimmed name must match a ColumnRating key exactly for the
                                // column to be rated.
                                string columnName = clmn.Attributes["Name"].Value.Trim();
                                string columnVal = clmn.InnerText;

                                #region add this_column

                                // this_column carries the current cell's text for the rating
                                // script.
                                ParameterEntity thisCol = new ParameterEntity();
                                thisCol.Name = TaskRuntimeProperty.this_column.ToString();
                                thisCol.Type = ParameterType.DateTime;
                                thisCol.State = StateType.None;
                                thisCol.Value = columnVal;
                                AgentController.Current.ParameterManager.AddSystemTaskProperty(this.Task.Guid, thisCol);

                                #endregion

                                // Columns without a ColumnRating entry get no Rating attribute.
                                if (this.StepEntity.ColumnRating.ContainsKey(columnName))
                                {
                                    RatingEvaluator eval = new RatingEvaluator();

                                    var RatingScript = "";
                                    // For specific scripting language
                                    if (dbType == DbServerType.HANA)
                                    {
                                        RatingScript = this.StepEntity.ColumnRating[columnName].HanaScript;
                                    }
                                    else
                                    {
                                        RatingScript = this.StepEntity.ColumnRating[columnName].Script;
                                    }

                                    // A blank script for the chosen language skips rating; for
                                    // example, a column with only HanaScript text is not rated on
                                    // a non-HANA database.
                                    if (RatingScript.Trim().Length > 0)
                                    {
                                        // The script is first passed through the evaluate
                                        // context's ConsolidateParameter; the step, the company
                                        // and the column name go to the evaluator with it.
                                        int iRating = eval.Evaluate(this, Company, runtimeContext.StepExecutionContext.EvaluateContext.ConsolidateParameter(RatingScript), columnName);

                                        // Values outside 0 to 3 are only logged; they are still
                                        // cast and used as the rating.
                                        if (iRating < 0 || iRating > 3)
                                        {
                                            LogManager.Logger.Warning(string.Format("Rating return value from script beyond [0~3]"));
                                        }

                                        XmlAttribute attr = xmlDoc.CreateAttribute("Rating");
                                        RatingValue thisRating = (RatingValue)iRating;

                                        // Keeps the smallest non-None value: non-None ratings of 2
                                        // and then 1 leave StepRating at 1, and a later 2 does not
                                        // raise it again.
                                        if (thisRating != RatingValue.None && (StepRating == RatingValue.None || thisRating < StepRating))
                                        {
                                            StepRating = thisRating;
                                        }

                                        // Every rated column gets a Rating attribute holding the
                                        // enum name, even when the result is None; an undefined
                                        // value such as 7 is written as "7".
                                        attr.Value = thisRating.ToString();
                                        clmn.Attributes.Append(attr);
                                    }

                                }
                            }
                        }
                    }

                    // Rating descriptions go after the batch's last Row, so a batch without rows
                    // gets none.
                    if (lstRows.Count > 0)
                    {
                        XmlNode lastRow = lstRows.Item(lstRows.Count - 1);

                        if (this.StepEntity.HasGeneralRating)
                        {

                            // The general description is inserted first, so it comes before the
                            // column descriptions inside RatingDescriptor.
                            this.InsertRatingDescription(xmlDoc, batchResult, lastRow, this.StepEntity.GeneralRating, false);
                        }

                        // A description is added for every configured column rating, whether or
                        // not that column appeared or was rated in this batch.
                        foreach (RatingEntity rating in this.StepEntity.ColumnRating.Values)
                        {
                            this.InsertRatingDescription(xmlDoc, batchResult, lastRow, rating, true);
                        }
                    }

                    #region Rating for General
                    //Only rating General Step
                    BatchRating = RatingValue.None;

                    // The general rating is evaluated once per batch, after all its rows, with
                    // this_row_count already set for that batch.
                    if (this.StepEntity.HasGeneralRating)
                    {
                        RatingEvaluator eval = new RatingEvaluator();

                       
                        if(this.StepEntity.GeneralRating != null)
                        {
                            var RatingScript = "";
                            // For specific scripting language
                            if (dbType == DbServerType.HANA)
                            {
                                RatingScript = this.StepEntity.GeneralRating.HanaScript;
                            }
                            else
                            {
                                RatingScript = this.StepEntity.GeneralRating.Script;
                            }

                            if (RatingScript.Trim().Length > 0)
                            {
                                // GeneralRating is passed where a column name would go.
                                int iRating = eval.Evaluate(this, Company, runtimeContext.StepExecutionContext.EvaluateContext.ConsolidateParameter(RatingScript), "GeneralRating");

                                if (iRating < 0 || iRating > 3)
                                {
                                    LogManager.Logger.Warning(string.Format("Rating return value from script beyond [0~3]"));
                                }

                                // BatchRating keeps this batch's general rating even when its
                                // value is higher than StepRating.
                                BatchRating = (RatingValue)iRating;
                                RatingValue thisRating = (RatingValue)iRating;

                                if (thisRating != RatingValue.None && (StepRating == RatingValue.None || thisRating < StepRating))
                                {
                                    StepRating = thisRating;
                                }
                            }
                        }
                        
                    }

                    // Because StepRating carries over between batches, a batch's Rating attribute
                    // is the lowest rating seen so far in the step, not only in that batch.
                    if (!StepRating.Equals(RatingValue.None))
                    {
                        //Append rating attribute in XML result
                        XmlAttribute attr = xmlDoc.CreateAttribute("Rating");
                        attr.Value = StepRating.ToString();
                        batchResult.Attributes.Append(attr);

                        // GeneralRating is written only together with a Rating attribute, and only
                        // when the batch's general rating is not None.
                        if (!BatchRating.Equals(RatingValue.None))
                        {
                            XmlAttribute genRating = xmlDoc.CreateAttribute("GeneralRating");
                            genRating.Value = BatchRating.ToString();
                            batchResult.Attributes.Append(genRating);
                        }
                    }
                    #endregion
                }

                // The rewritten XML replaces the result, so GetResultXml returns the rated
                // version.
                executeResult.ResultXml = xmlDoc.OuterXml;
            }


            //Add Group rating
            if (!string.IsNullOrEmpty(this.Group))
            {
                // Groups are matched by exact name, and only the first match is updated.
                bool GroupExists = false;

                foreach (GroupInfo group in runtimeContext.StepExecutionContext.GroupList)
                {
                    if (group.Name == this.Group)
                    {
                        GroupExists = true;

                        // A group's rating only moves down: a non-None step rating replaces it
                        // when the group has none yet or the step's value is smaller.
                        if (!StepRating.Equals(RatingValue.None) && (group.Rating.Equals(RatingValue.None) || StepRating < group.Rating))
                        {
                            group.Rating = StepRating;
                        }
                        
                        break;
                    }
                }

                if (!GroupExists)
                {
                    // A new group takes the step's rating as it is, which may be None.
                    GroupInfo newGroup = new GroupInfo() { Name = this.Group, Rating = StepRating };
                    runtimeContext.StepExecutionContext.GroupList.Add(newGroup);
                }
            }
        }

        /// <summary>
        /// Adds one rating description under insertTo's RatingDescriptor. If that element does not
        /// exist it is created and placed after the given node; later calls append to the same
        /// element. Each description holds G for the general text, and E, A and P for the
        /// excellent, acceptable and poor levels, each with a D description and an S solution.
        /// </summary>
        private void InsertRatingDescription(XmlDocument xmlDoc, XmlNode insertTo, XmlNode after, RatingEntity ratingEntity, bool isColumn)
        {
            bool ratingDescExists = true;

            // Only a direct child named RatingDescriptor is reused.
            XmlNode ratingDescriptor = insertTo.SelectSingleNode("RatingDescriptor");

            if (ratingDescriptor == null)
            {
                ratingDescExists = false;
                ratingDescriptor = xmlDoc.CreateElement("RatingDescriptor");
            }

            // Column descriptions also carry the rating's Name attribute; the general one carries
            // only Title.
            XmlElement ratingDesc = isColumn ? xmlDoc.CreateElement("Column") : xmlDoc.CreateElement("General");

            XmlAttribute title = xmlDoc.CreateAttribute("Title");
            title.Value = ratingEntity.Title;
            ratingDesc.Attributes.Append(title);

            if (isColumn)
            {
                XmlAttribute name = xmlDoc.CreateAttribute("Name");
                name.Value = ratingEntity.Name;
                ratingDesc.Attributes.Append(name);
            }

            XmlElement general = xmlDoc.CreateElement("G");
            // InnerXml parses the text as markup, so descriptions and solutions may contain XML
            // elements but must be well-formed fragments, or an XmlException is thrown.
            general.InnerXml = ratingEntity.GeneralDescription;
            ratingDesc.AppendChild(general);

            XmlElement extraordinary = xmlDoc.CreateElement("E");
            XmlElement eDesc = xmlDoc.CreateElement("D");
            eDesc.InnerXml = ratingEntity.Excellent.Description;
            XmlElement eSolu = xmlDoc.CreateElement("S");
            eSolu.InnerXml = ratingEntity.Excellent.Solution;
            extraordinary.AppendChild(eDesc);
            extraordinary.AppendChild(eSolu);
            ratingDesc.AppendChild(extraordinary);

            XmlElement acceptable = xmlDoc.CreateElement("A");
            XmlElement aDesc = xmlDoc.CreateElement("D");
            aDesc.InnerXml = ratingEntity.Acceptable.Description;
            XmlElement aSolu = xmlDoc.CreateElement("S");
            aSolu.InnerXml = ratingEntity.Acceptable.Solution;
            acceptable.AppendChild(aDesc);
            acceptable.AppendChild(aSolu);
            ratingDesc.AppendChild(acceptable);

            XmlElement unacceptable = xmlDoc.CreateElement("P");
            XmlElement uDesc = xmlDoc.CreateElement("D");
            uDesc.InnerXml = ratingEntity.Poor.Description;
            XmlElement uSolu = xmlDoc.CreateElement("S");
            uSolu.InnerXml = ratingEntity.Poor.Solution;
            unacceptable.AppendChild(uDesc);
            unacceptable.AppendChild(uSolu);
            ratingDesc.AppendChild(unacceptable);

            ratingDescriptor.AppendChild(ratingDesc);

            // A new descriptor is inserted only once it is filled; an existing one is already in
            // the document.
            if (!ratingDescExists)
            {
                insertTo.InsertAfter(ratingDescriptor, after);
            }
        }


        /// <summary>
        /// Valid only after Run has assigned executeResult; returns the rated XML when ratings were
        /// applied.
        /// </summary>
        public string GetResultXml()
        {
            return this.executeResult.ResultXml;
        }

        /// <summary>
        /// Overwrites any earlier result message with a Failed entry for the exception and returns
        /// the wrapped Step XML, which uses the begin time of the last Run.
        /// </summary>
        public string GetExceptionXml(Exception exception)
        {
            string msg = string.Empty;
            if (exception != null)
            {
                msg = exception.GetBaseException().Message;
            }

            this.SetResultMessage(exception);
            return this.GetExecutionResult().ResultXml;
        }


        #endregion
     
        #region ICancellable impl

        /// <summary>
        /// By default cancellation is refused and logged; a step that can stop must override this.
        /// </summary>
        public virtual bool Cancel()
        {
            LogManager.Logger.Warning(String.Format("Task: {0} - Current step {1} doesn't support the cancellation", this.task.Name, this.Name));
            return false;
        }

        /// <summary>
        /// Always false and not virtual; steps such as SetSingleUserModeStep mark cancellation on
        /// the task's own Cancelled flag instead.
        /// </summary>
        public bool Cancelled
        {
            get { return false; }
        }

        #endregion
    }
}
