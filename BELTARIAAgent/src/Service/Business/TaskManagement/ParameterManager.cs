/*
 * Keeps the agent's parameter values in memory and moves them to and from the persistence layer.
 * Task-level values are keyed by task GUID, and session-state values also by session key. Load or
 * LoadExist fill the caches from stored ParameterEntity rows. The indexers then read and write
 * values through a name parser that can address one item of a list value. Consolidate and
 * SaveTaskStatelessParameters write changes back inside a PersistTransaction, and Consolidate then
 * drops the task's caches. System and per-task runtime properties live in separate dictionaries
 * filled by the Add methods, and special mode changes how Load, Unload and one Reset overload
 * behave.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;

using System.ServiceModel;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    /// <summary>
    /// All state lives in the dictionaries below, so one instance holds the values for every task
    /// and session it has loaded; the IManager and IDisposable members do no work.
    /// </summary>
    public class ParameterManager:IManager,IDisposable
    {
        /// <summary>
        /// Task GUID, then parameter name, then entity. Holds task-state and stateless parameters
        /// only, because Load and LoadExist route session-state rows elsewhere; Consolidate removes
        /// a task's entry once it has been saved.
        /// </summary>
        private Dictionary<string,Dictionary<string,ParameterEntity>> taskParameter=new Dictionary<string,Dictionary<string,ParameterEntity>>();
        /// <summary>
        /// Task GUID, then session key, then parameter name. Load seeds these entities from the
        /// stored parameter rows, LoadExist reads them from the stored session rows, and
        /// Consolidate writes them back under the session's stored ID.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, SessionParameterEntity>>> sessionParameter = new Dictionary<string, Dictionary<string, Dictionary<string, SessionParameterEntity>>>();

        
        /// <summary>
        /// Keyed by the names of SystemRuntimeProperty members, because the indexer and
        /// GetSystemRuntimeProperty look values up by the enum's ToString text.
        /// </summary>
        private Dictionary<string, ParameterEntity> systemProperties = new Dictionary<string, ParameterEntity>();

        /// <summary>
        /// Task GUID, then property name. Only AddSystemTaskProperty creates a task's inner
        /// dictionary, so the matching indexer setter can never add a task or a name.
        /// </summary>
        private Dictionary<string, Dictionary<string, ParameterEntity>> systemTaskProperties = new Dictionary<string, Dictionary<string, ParameterEntity>>();
         /// <summary>
         /// Taken only by AddSystemProperty; every other member reads and writes the dictionaries
         /// without it.
         /// </summary>
         object lockobj = new object();
        /// <summary>
        /// Overwritten by each Load call, in either mode; the non-special branches of Load still
        /// fetch the task again through AgentController by GUID to get its ID.
        /// </summary>
        private TaskEntity taskEntity = null;

        private Dictionary<string, Dictionary<string, Dictionary<string, SessionParameterEntity>>> referredSessionParameter = new Dictionary<string, Dictionary<string, Dictionary<string, SessionParameterEntity>>>();
        /// <summary>
        /// Task GUID, then an inner key, then parameter name. Consolidate saves the task-state
        /// entries of every inner dictionary for the task, then removes the task's whole entry.
        /// </summary>
        private Dictionary<string, Dictionary<string, Dictionary<string, ParameterEntity>>> referredTaskParameter = new Dictionary<string, Dictionary<string, Dictionary<string, ParameterEntity>>>();

       
        
        /// <summary>
        /// Result of ParseParameterName: the bare parameter name used as the dictionary key, plus
        /// an optional item selector. It also has helpers that read or rewrite one item of a list
        /// value. A list value is a run of items, each written as base64(UTF-8 name), '&amp;',
        /// base64(UTF-8 value), then a closing ';'. Splitting a two-item list on ';' therefore
        /// gives three elements, the last one empty.
        /// </summary>
        private class IndexParameterName
        {
            /// <summary>
            /// -1 means there is no numeric selector. Positions are 1-based, so a parsed "[0]" also
            /// selects nothing and GetValue returns the whole value.
            /// </summary>
            int parameterIndexID=-1;
           public string ParameterName { get; set; }
           public int ParameterIndexID
           {
               get { return parameterIndexID; }
               set { parameterIndexID = value; }
           }

           string parameterIndexName;

           public string ParameterIndexName
           {
               get { return parameterIndexName; }
               set { parameterIndexName = value; }
           }

           /// <summary>
           /// A name selector takes precedence over a numeric one. With neither, the new value
           /// replaces the stored text outright instead of becoming a list item. For example, "[2]"
           /// rebuilds the list with only the second item's value changed, and the caller assigns
           /// the returned string back to the entity.
           /// </summary>
           public string SetValue(string orginal, string value)
           {
               if (ParameterIndexName != null && ParameterIndexName != "")
               {
                   return SetArrayItem(orginal, ParameterIndexName, value);
               }
               else if (ParameterIndexID > 0)
               {
                   return SetArrayItem(orginal, ParameterIndexID, value);
               }
               else
               {
                   return value;
               }
           }

           /// <summary>
           /// Uses the same precedence as SetValue. A name selector returns that item's decoded
           /// value, or null if it is absent. A positive index returns the decoded item, or null
           /// when out of range. With no selector the stored text comes back unchanged. A selector
           /// applied to a null stored value throws, because Split is called on it.
           /// </summary>
           public string GetValue(string orginal)
           {
               if (ParameterIndexName != null && ParameterIndexName != "")
               {
                   return GetArrayItem(orginal, ParameterIndexName);
               }
               else if (ParameterIndexID > 0)
               {
                   return GetArrayItem(orginal, ParameterIndexID);
               }
               else
               {
                   return orginal;
               }
           }

           #region Utility

           /// <summary>
           /// Rebuilds the list item by item. Every item whose decoded name matches gets the new
           /// value, and a new item is appended when none matched. Items that do not split into
           /// exactly two parts on '&amp;' are left out of the result. Example: an empty list
           /// splits into one empty element, the loop runs zero times, and the result is just the
           /// new item followed by ';'.
           /// </summary>
           public static string SetArrayItem(string listValue, string name, string value)
           {
               string[] values = listValue.Split(';');

               StringBuilder buffer = new StringBuilder();

               bool added = false;
               // Length - 1 skips the empty element after the final ';'. A last item without its
               // closing ';' is skipped as well.
               for (int i = 0; i < values.Length - 1; i++)
               {
                   string[] keyvalue = values[i].Split('&');
                   if (keyvalue.Length == 2)
                   {
                       // Names are compared after decoding, so callers pass plain text while the
                       // list stores base64.
                       if (Encoding.UTF8.GetString(Convert.FromBase64String(keyvalue[0])) == name)
                       {
                           values[i] = string.Format("{0}&{1}", Convert.ToBase64String(Encoding.UTF8.GetBytes(name)), Convert.ToBase64String(Encoding.UTF8.GetBytes(value)));
                           added = true;
                       }

                       buffer.Append(string.Format("{0};", values[i]));
                   }
               }

               if (!added)
               {
                   buffer.Append(string.Format("{0}&{1};", Convert.ToBase64String(Encoding.UTF8.GetBytes(name)), Convert.ToBase64String(Encoding.UTF8.GetBytes(value))));
               }


               listValue = buffer.ToString();
               return listValue;
           }

           /// <summary>
           /// Sets the value of the 1-based item at index and keeps that item's existing name part.
           /// A list shorter than index is first padded with "&amp;;" items (empty name and value)
           /// so the position exists. Example: an empty list and index 3 get three pads,
           /// "&amp;;&amp;;&amp;;"; the third item then receives the encoded value, giving
           /// "&amp;;&amp;;&amp;&lt;encoded&gt;;".
           /// </summary>
           public static string SetArrayItem(string listValue, int index, string value)
           {
               string[] values = listValue.Split(';');

               // values.Length - 1 is the current item count, because of the empty element after
               // the last ';'.
               if (index > values.Length - 1)
               {
                   for (int i = 0; i < index - (values.Length - 1); i++)
                   {
                       listValue = string.Format("{0}{1}", listValue, "&;");
                   }
                   // Split again so the loop below sees the padding items.
                   values = listValue.Split(';');
               }

               StringBuilder buffer = new StringBuilder();

               for (int i = 0; i < values.Length - 1; i++)
               {
                   string[] keyvalue = values[i].Split('&');
                   // Items that do not split into two parts are left out of the rebuilt list,
                   // which moves every later item one position down.
                   if (keyvalue.Length == 2)
                   {
                       if (index == i + 1)
                       {
                           values[i] = string.Format("{0}&{1}", keyvalue[0], Convert.ToBase64String(Encoding.UTF8.GetBytes(value)));
                       }
                       
                       buffer.Append(string.Format("{0};", values[i]));
                   }
               }


               listValue = buffer.ToString();
               return listValue;
           }

           /// <summary>
           /// Returns the list without any item whose decoded name equals name. Items that do not
           /// split into two parts are left out as well, so even a list with no match may come back
           /// shorter.
           /// </summary>
           public static string RemoveArrayItem(string listValue, string name)
           {
               string[] values = listValue.Split(';');


               StringBuilder buffer = new StringBuilder();

               for (int i = 0; i < values.Length - 1; i++)
               {
                   string[] keyvalue = values[i].Split('&');
                   if (keyvalue.Length == 2)
                   {
                       if (Encoding.UTF8.GetString(Convert.FromBase64String(keyvalue[0])) != name)
                       {
                           buffer.Append(string.Format("{0};", values[i]));
                       }
                       
                   }
               }


               listValue = buffer.ToString();
               return listValue;
           }

           /// <summary>
           /// Drops the 1-based item at index and keeps every other element before the trailing
           /// one, without checking its '&amp;' structure. An index outside 1..count returns the
           /// items unchanged, each still closed by ';'.
           /// </summary>
           public static string RemoveArrayItem(string listValue, int index)
           {
               string[] values = listValue.Split(';');


               StringBuilder buffer = new StringBuilder();

               for (int i = 0; i < values.Length - 1; i++)
               {
                   string[] keyvalue = values[i].Split('&');
                   
                   if (index != i + 1)
                   {
                       buffer.Append(string.Format("{0};", values[i]));
                   }

               }


               listValue = buffer.ToString();
               return listValue;
           }

           /// <summary>
           /// Returns the decoded value of the first two-part item whose decoded name matches, or
           /// null when none does. An empty list skips the loop and returns null.
           /// </summary>
           public static string GetArrayItem(string listValue, string name)
           {
               string[] values = listValue.Split(';');

               for (int i = 0; i < values.Length - 1; i++)
               {
                   string[] keyvalue = values[i].Split('&');

                   if (keyvalue.Length == 2)
                   {
                       if (Encoding.UTF8.GetString(Convert.FromBase64String(keyvalue[0])) == name)
                       {
                           return Encoding.UTF8.GetString(Convert.FromBase64String(keyvalue[1]));
                       }
                   }
               }
               return null;
           }

           /// <summary>
           /// Reads the item directly by position after checking 1 &lt;= index &lt;= item count.
           /// Example: a two-item list splits into three elements, giving a count of 2, so index 2
           /// reads element 1 and decodes its value part. Index 0 or 3 returns null, as does an
           /// item without exactly one '&amp;'.
           /// </summary>
           public static string GetArrayItem(string listValue, int index)
           {
               string[] values = listValue.Split(';');

               if (index<=values.Length-1&&index>0)
               {
                   string[] keyvalue = values[index-1].Split('&');

                   if (keyvalue.Length == 2)
                   {
                      return Encoding.UTF8.GetString(Convert.FromBase64String(keyvalue[1]));
                   }
               }

               return null;
           }
           #endregion
        }

      

        /// <summary>
        /// Splits a name of the form [prefix.]name[selector], where the selector in square brackets
        /// is digits or a name. Only the first regex match is used, and nothing here reads the
        /// prefix group. Examples: "Items" gives name Items with no selector, "Items[2]" gives
        /// index 2, "Items[key]" gives index name key, and "Job.Items[2]" still gives name Items
        /// with index 2.
        /// </summary>
        private IndexParameterName ParseParameterName(string parameterName)
        {
            IndexParameterName index = new IndexParameterName();

            // IgnorePatternWhitespace lets the pattern span several lines. Digits are tried first,
            // so "[12]" fills INDEX_ID, while bracket text that is not all digits falls through to
            // INDEX_NAME.
            var nameMatchs = Regex.Matches(parameterName, @"((?<ID>[\w]+)\.)?
(?<PNAME>[\w]+)
(\[
(
(?<INDEX_ID>\d+)
|
(?<INDEX_NAME>[\w,\s,-,\[,\],\%]+)
)
\])?", RegexOptions.IgnorePatternWhitespace);

            // With no match, ParameterName stays null and both selectors stay unset.
            if (nameMatchs.Count > 0)
            {
                index.ParameterName = nameMatchs[0].Groups["PNAME"].Value;

                // An optional group that did not take part in the match has an empty Value, so
                // emptiness is the test for "no numeric selector".
                if (nameMatchs[0].Groups["INDEX_ID"].Value != "")
                {
                    index.ParameterIndexID = Convert.ToInt32(nameMatchs[0].Groups["INDEX_ID"].Value);
                }

                index.ParameterIndexName = nameMatchs[0].Groups["INDEX_NAME"].Value;
            }

            return index;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL string literal, turning
        /// O'Neil into O''Neil. Null passes through unchanged.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region System Properties

        /// <summary>
        /// Removing and then adding means a later entity with the same name replaces the earlier
        /// one.
        /// </summary>
        public void AddSystemProperty(ParameterEntity entity)
        {
            lock (lockobj)
            {
                if (systemProperties.ContainsKey(entity.Name))
                {
                    systemProperties.Remove(entity.Name);
                }
                systemProperties.Add(entity.Name, entity);
            }
        }
        
        /// <summary>
        /// The enum member's name goes through the same parser as any parameter name. Because an
        /// enum name has no brackets, get returns the whole stored value and set replaces it on an
        /// existing entry. Set on a name not yet present creates a String-typed entity holding the
        /// raw value.
        /// </summary>
        public string this[SystemRuntimeProperty systemPropertyName]
        {
            get  {
                IndexParameterName parameterIndex = ParseParameterName(systemPropertyName.ToString());
                if (systemProperties.ContainsKey(parameterIndex.ParameterName))
                {
                    return parameterIndex.GetValue(systemProperties[parameterIndex.ParameterName].Value);
                }

                return null;

            }
            set {

                IndexParameterName parameterIndex = ParseParameterName(systemPropertyName.ToString());
                if (systemProperties.ContainsKey(parameterIndex.ParameterName))
                {
                    systemProperties[parameterIndex.ParameterName].Value = parameterIndex.SetValue(systemProperties[parameterIndex.ParameterName].Value, value);
                }
                else
                {
                    ParameterEntity entity = new ParameterEntity();
                    entity.Name = parameterIndex.ParameterName;
                    entity.Type = ParameterType.String;
                    entity.Value = value;
                    systemProperties.Add(entity.Name, entity);
                }
            }
        }

        /// <summary>
        /// Returns the stored entity itself, or null when the property was never set or added.
        /// </summary>
        public ParameterEntity GetSystemRuntimeProperty(SystemRuntimeProperty systemPropertyName)
        {
            IndexParameterName parameterIndex = ParseParameterName(systemPropertyName.ToString());
            if (systemProperties.ContainsKey(parameterIndex.ParameterName))
            {
                return systemProperties[parameterIndex.ParameterName];
            }

            return null;
        }
        #endregion

        #region System Task Properties

        /// <summary>
        /// Creates the task's dictionary on first use. A second entity with the same name replaces
        /// the first.
        /// </summary>
        public void AddSystemTaskProperty(string taskGUID,ParameterEntity entity)
        {
            if (!systemTaskProperties.ContainsKey(taskGUID))
            {
                systemTaskProperties.Add(taskGUID,new Dictionary<string,ParameterEntity>());
            }

            if (systemTaskProperties[taskGUID].ContainsKey(entity.Name))
            {
                systemTaskProperties[taskGUID][entity.Name] = entity;
            }
            else
            {
                systemTaskProperties[taskGUID].Add(entity.Name, entity);
            }
        }

        /// <summary>
        /// Get returns null when either the task or the name is unknown. Set only updates an
        /// existing entry, through the same selector logic as the other indexers, and does nothing
        /// for an unknown task or name.
        /// </summary>
        public string this[string systemTaskPropertyName,string taskGUID,int taskRuntimeSalt]
        {
            get
            {
                if (systemTaskProperties.ContainsKey(taskGUID))
                {
                    var parameterIndex = ParseParameterName(systemTaskPropertyName);
                    if (systemTaskProperties[taskGUID].ContainsKey(parameterIndex.ParameterName))
                    {
                       return parameterIndex.GetValue(systemTaskProperties[taskGUID][parameterIndex.ParameterName].Value);
                    }
                }
                return null;
            }
            set
            {
                if (systemTaskProperties.ContainsKey(taskGUID))
                {
                    var parameterIndex = ParseParameterName(systemTaskPropertyName);
                    if (systemTaskProperties[taskGUID].ContainsKey(parameterIndex.ParameterName))
                    {
                        systemTaskProperties[taskGUID][parameterIndex.ParameterName].Value = parameterIndex.SetValue(systemTaskProperties[taskGUID][parameterIndex.ParameterName].Value, value);
                    }
                }
            }
        }

        /// <summary>
        /// Looks the property up by the TaskRuntimeProperty member's name and returns null when the
        /// task or the property was never added.
        /// </summary>
        public ParameterEntity GetTaskRuntimeProperty(TaskRuntimeProperty systemTaskPropertyName,string taskGUID)
        {
            if (systemTaskProperties.ContainsKey(taskGUID))
            {
                var parameterIndex = ParseParameterName(systemTaskPropertyName.ToString());
                if (systemTaskProperties[taskGUID].ContainsKey(parameterIndex.ParameterName))
                {
                    return systemTaskProperties[taskGUID][parameterIndex.ParameterName];
                }
            }
            return null;
        }
        #endregion


        /// <summary>
        /// Unload stateful task parameters in the session of task
        /// </summary>
        public void Unload(string taskGUID, string sessionKey)
        {
            // In special mode session caches are kept. Otherwise only this session's entries are
            // removed, and only while the task cache exists, so the task-level parameters stay
            // loaded.
            if (AgentController.Current.InSpecialMode) return;
            if (taskParameter.ContainsKey(taskGUID))
            {
                if (sessionParameter.ContainsKey(taskGUID))
                {
                    sessionParameter[taskGUID].Remove(sessionKey);
                }

            }
        }
        /// <summary>
        /// Load task and session parameters
        /// </summary>
        public void Load(TaskEntity taskEntity, string sessionKey)
        {
            this.taskEntity = taskEntity;

            string taskGUID = taskEntity.Guid;
            if (AgentController.Current.InSpecialMode)
            {
                // Special mode keeps only this task. The cached parameters of all other tasks are
                // cleared, and this task's cache is rebuilt from the entity's own Parameters list
                // without touching the store. A duplicate name in that list makes Add throw.
                taskParameter.Clear();
                Dictionary<string, ParameterEntity> entries = new Dictionary<string, ParameterEntity>();
                foreach (var p in taskEntity.Parameters) {
                    entries.Add(p.Name, p);
                }

                taskParameter.Add(taskGUID,entries);
               
            }
            else
            {
                // Three cases follow: the task is not cached, the task is cached with a session
                // map, or the task is cached without one.
                Dictionary<string, SessionParameterEntity> entries = new Dictionary<string, SessionParameterEntity>();
                if (!taskParameter.ContainsKey(taskGUID))
                {
                    Dictionary<string, ParameterEntity> parameterentries = new Dictionary<string, ParameterEntity>();
                    TaskEntity taskentity = AgentController.Current.GetTaskEntityByGUID(taskGUID);
                    List<ParameterEntity> parameters;
                    using (EntityProvider<ParameterEntity> provider = new EntityProvider<ParameterEntity>())
                    {
                        parameters = provider.GetEntities("WHERE \"TaskID\"=" + taskentity.ID);
                    }
                    foreach (ParameterEntity parameter in parameters)
                    {
                        if (parameter.State == StateType.Session)
                        {
                            SessionParameterEntity sessionparameterentity = new SessionParameterEntity();
                            sessionparameterentity.ParameterID = parameter.ID;
                            sessionparameterentity.Value = parameter.Value;
                            entries.Add(parameter.Name, sessionparameterentity);
                        }
                        else
                        {
                            parameterentries.Add(parameter.Name, parameter);
                        }
                    }

                    // The session map is created only when the task has at least one session-state
                    // parameter, so a task without any never gets an entry in sessionParameter.
                    if (!sessionParameter.ContainsKey(taskGUID)&&entries.Count>0)
                    {
                        Dictionary<string, Dictionary<string, SessionParameterEntity>> taskSessionParameter = new Dictionary<string, Dictionary<string, SessionParameterEntity>>();
                        taskSessionParameter.Add(sessionKey,entries);
                        sessionParameter.Add(taskGUID, taskSessionParameter);
                    }
                    taskParameter.Add(taskGUID, parameterentries);
                }
                else
                {
                    // Task cached with a session map: only a session key not seen before triggers
                    // a new read, and only its session entries are built. The task dictionary is
                    // left as it is, keeping any values changed in memory.
                    if (sessionParameter.ContainsKey(taskGUID))
                    {
                        if (!sessionParameter[taskGUID].ContainsKey(sessionKey))
                        {
                            TaskEntity taskentity = AgentController.Current.GetTaskEntityByGUID(taskGUID);
                            List<ParameterEntity> parameters;
                            using (EntityProvider<ParameterEntity> provider = new EntityProvider<ParameterEntity>())
                            {
                                parameters = provider.GetEntities("WHERE \"TaskID\"=" + taskentity.ID);
                            }
                            foreach (ParameterEntity parameter in parameters)
                            {
                                if (parameter.State == StateType.Session)
                                {
                                    SessionParameterEntity sessionparameterentity = new SessionParameterEntity();
                                    sessionparameterentity.ParameterID = parameter.ID;
                                    sessionparameterentity.Value = parameter.Value;
                                    entries.Add(parameter.Name, sessionparameterentity);
                                }
                            }

                            if (entries.Count > 0)
                            {
                                sessionParameter[taskGUID].Add(sessionKey, entries);
                            }
                        }
                    }
                    else
                    {
                        // Task cached but without a session map: both dictionaries are rebuilt
                        // from the store, and the task dictionary is replaced, discarding any
                        // in-memory changes to it.
                        Dictionary<string, ParameterEntity> parameterentries = new Dictionary<string, ParameterEntity>();
                        TaskEntity taskentity = AgentController.Current.GetTaskEntityByGUID(taskGUID);
                        List<ParameterEntity> parameters;
                        using (EntityProvider<ParameterEntity> provider = new EntityProvider<ParameterEntity>())
                        {
                            parameters = provider.GetEntities("WHERE \"TaskID\"=" + taskentity.ID);
                        }
                        foreach (ParameterEntity parameter in parameters)
                        {
                            if (parameter.State == StateType.Session)
                            {
                                SessionParameterEntity sessionparameterentity = new SessionParameterEntity();
                                sessionparameterentity.ParameterID = parameter.ID;
                                sessionparameterentity.Value = parameter.Value;
                                entries.Add(parameter.Name, sessionparameterentity);
                            }
                            else
                            {
                                parameterentries.Add(parameter.Name, parameter);
                            }
                        }

                        if (!sessionParameter.ContainsKey(taskGUID) && entries.Count > 0)
                        {
                            Dictionary<string, Dictionary<string, SessionParameterEntity>> taskSessionParameter = new Dictionary<string, Dictionary<string, SessionParameterEntity>>();
                            taskSessionParameter.Add(sessionKey, entries);
                            sessionParameter.Add(taskGUID, taskSessionParameter);
                        }

                        // Removed first because Dictionary.Add throws on a key that already
                        // exists.
                        taskParameter.Remove(taskGUID);
                        taskParameter.Add(taskGUID, parameterentries);
                    }
                }
            }
        }


        /// <summary>
        /// Works like Load, but session values come from the records stored for sessionKey rather
        /// than from the parameter defaults, and every read shares one PersistTransaction. It adds
        /// nothing when the session is already cached, or when the task cache exists without a
        /// session map. The session's stored ID is looked up by key once for each session-state
        /// parameter.
        /// </summary>
        void LoadExist(string taskGUID, string sessionKey)
        {
            Dictionary<string, SessionParameterEntity> entries = new Dictionary<string, SessionParameterEntity>();
            if (!taskParameter.ContainsKey(taskGUID))
            {
                Dictionary<string, ParameterEntity> parameterentries = new Dictionary<string, ParameterEntity>();
                TaskEntity taskentity = AgentController.Current.GetTaskEntityByGUID(taskGUID);
                using (PersistTransaction transaction = new PersistTransaction())
                {
                    using (EntityProvider<ParameterEntity> parameterprovider = new EntityProvider<ParameterEntity>(transaction))
                    {
                        List<ParameterEntity> parameters = parameterprovider.GetEntities("WHERE \"TaskID\"=" + taskentity.ID);
                        using (SessionParamterProvider sessionparameterprovider = new SessionParamterProvider(transaction))
                        {
                            using (TaskSessionProvider sessionprovider = new TaskSessionProvider(transaction))
                            {
                                foreach (ParameterEntity parameter in parameters)
                                {
                                    if (parameter.State == StateType.Session)
                                    {
                                        // GetSessionByKey's result is used without a check, so a
                                        // session must already be stored under this key.
                                        SessionParameterEntity sessionparameterentity = sessionparameterprovider.GetByParameterName(sessionprovider.GetSessionByKey(sessionKey).ID, parameter.Name);
                                        entries.Add(parameter.Name, sessionparameterentity);
                                    }
                                    else
                                    {
                                        parameterentries.Add(parameter.Name, parameter);
                                    }
                                }
                            }
                        }

                        // Unlike Load, the session map is added here even when the task has no
                        // session-state parameters.
                        Dictionary<string, Dictionary<string, SessionParameterEntity>> taskSessionParameter = new Dictionary<string, Dictionary<string, SessionParameterEntity>>();
                        taskSessionParameter.Add(sessionKey, entries);
                        sessionParameter.Add(taskGUID, taskSessionParameter);
                        taskParameter.Add(taskGUID, parameterentries);
                    }
                }
            }
            else
            {
                if (sessionParameter.ContainsKey(taskGUID))
                {
                    if (!sessionParameter[taskGUID].ContainsKey(sessionKey))
                    {
                        TaskEntity taskentity = AgentController.Current.GetTaskEntityByGUID(taskGUID);
                        using (PersistTransaction transaction = new PersistTransaction())
                        {
                            using (EntityProvider<ParameterEntity> parameterprovider = new EntityProvider<ParameterEntity>(transaction))
                            {
                                List<ParameterEntity> parameters = parameterprovider.GetEntities("WHERE \"TaskID\"=" + taskentity.ID);
                                using (SessionParamterProvider sessionparameterprovider = new SessionParamterProvider(transaction))
                                {
                                    using (TaskSessionProvider sessionprovider = new TaskSessionProvider(transaction))
                                    {
                                        foreach (ParameterEntity parameter in parameters)
                                        {
                                            if (parameter.State == StateType.Session)
                                            {
                                                SessionParameterEntity sessionparameterentity = sessionparameterprovider.GetByParameterName(sessionprovider.GetSessionByKey(sessionKey).ID, parameter.Name);
                                                entries.Add(parameter.Name, sessionparameterentity);
                                            }
                                        }
                                    }
                                }

                                sessionParameter[taskGUID].Add(sessionKey, entries);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Session-aware access. With a null or empty sessionKey, the getter bypasses every cache
        /// and reads the row from the store by TaskID and exact name, returning its raw value with
        /// no selector handling. Otherwise LoadExist makes sure the session is cached, and the
        /// value is read through the selector. Every miss is logged and returns null.
        /// </summary>
        public string this[string taskGUID, string sessionKey, string parameterName]
        {
            get
            {
                if (string.IsNullOrEmpty(sessionKey))
                {
                    TaskEntity task = AgentController.Current.GetTaskEntityByGUID(taskGUID);
                    using (EntityProvider<ParameterEntity> parameterprovider = new EntityProvider<ParameterEntity>())
                    {
                        // The name is escaped before it goes into the N'...' literal.
                        ParameterEntity parameter = parameterprovider.GetEntity("WHERE \"TaskID\"=" + task.ID + " AND \"Name\"=N'" + EscapeSqlLiteral(parameterName) + "'");
                        if (parameter == null)
                        {
                            LogManager.Logger.Error(string.Format("The parameter doesn't exist![{0}] in Task:{1}", parameterName, taskGUID));
                            return null;
                        }
                        else
                        {
                            return parameter.Value;
                        }
                    }
                }
                else
                {
                    // Runs on every read, but returns without touching the store once this task's
                    // session is cached.
                    LoadExist(taskGUID, sessionKey);

                    if (sessionParameter.ContainsKey(taskGUID))
                    {
                        Dictionary<string, Dictionary<string, SessionParameterEntity>> taskSession = sessionParameter[taskGUID];

                        if (taskSession.ContainsKey(sessionKey))
                        {
                            Dictionary<string, SessionParameterEntity> parameters = taskSession[sessionKey];

                            IndexParameterName parameterIndex = ParseParameterName(parameterName);
                            if (parameters.ContainsKey(parameterIndex.ParameterName))
                            {
                                return parameterIndex.GetValue(parameters[parameterIndex.ParameterName].Value);
                            }
                            else
                            {
                                LogManager.Logger.Debug(string.Format("The parameter isn't exist![{0}] in Session[{1}] of Task:{2}", parameterName, sessionKey, taskGUID));
                                LogManager.Logger.Error("Invalid parameter in session.");

                                return null;
                            }
                        }
                        else
                        {
                            LogManager.Logger.Debug(string.Format("The session isn't exist![{0}] in Task:{1}", sessionKey, taskGUID));
                            LogManager.Logger.Error("Invalid session.");
                            return null;
                        }
                    }
                    else
                    {
                        LogManager.Logger.Warning(string.Format("The Task:{0} is not exsit!", taskGUID));

                        return null;
                    }
                }

            }
            set
            {
                // Set changes only the cached session entity. The new value reaches the store when
                // Consolidate runs for this task and session. Misses are logged and the value is
                // dropped.
                LoadExist(taskGUID, sessionKey);
                if (sessionParameter.ContainsKey(taskGUID))
                    {
                    Dictionary<string, Dictionary<string, SessionParameterEntity>> taskSession = sessionParameter[taskGUID];
                    if (taskSession.ContainsKey(sessionKey))
                    {
                        Dictionary<string, SessionParameterEntity> parameters = taskSession[sessionKey];

                        IndexParameterName parameterIndex = ParseParameterName(parameterName);
                        if (parameters.ContainsKey(parameterIndex.ParameterName))
                        {

                            parameters[parameterIndex.ParameterName].Value = parameterIndex.SetValue(parameters[parameterIndex.ParameterName].Value, value);
                        }
                        else
                        {
                            LogManager.Logger.Debug(string.Format("The parameter doesn't exist![{0}] in Session[{1}] of Task:{2}", parameterName, sessionKey, taskGUID));
                            LogManager.Logger.Error("Invalid parameter in session.");
                        }
                    }
                    else
                    {
                        LogManager.Logger.Debug(string.Format("The session doesn't exist![{0}] in Task:{1}", sessionKey, taskGUID));
                        LogManager.Logger.Error("Invalid session.");
                    }
                        
                }
                else
                {
                    LogManager.Logger.Error(string.Format("The Task:{0} is not exsit!", taskGUID));
                }
            }
        }

        /// <summary>
        /// Reads and writes the task-level cache, which holds only task-state and stateless
        /// parameters, so a session-state name is reported as missing. The task must first be
        /// cached by Load or by ResetTaskStatelessParameters.
        /// </summary>
        public string this[string taskGUID,string parameterName]
        {
            get
            {
                if (taskParameter.ContainsKey(taskGUID))
                {
                    Dictionary<string, ParameterEntity> parameters = taskParameter[taskGUID];
                    IndexParameterName parameterIndex = ParseParameterName(parameterName);
                    if (parameters.ContainsKey(parameterIndex.ParameterName))
                    {
                        return parameterIndex.GetValue(parameters[parameterIndex.ParameterName].Value);
                    }
                    else
                    {
                        LogManager.Logger.Error(string.Format("The parameter doesn't exist![{0}] in Task:{1}", parameterName, taskGUID));
                        return null;
                        
                    }
                }
                else
                {
                    LogManager.Logger.Error(string.Format("Call load first before retrieve parameters!"));
                    return null;
                }
            }
            set
            {
                if (taskParameter.ContainsKey(taskGUID))
                {
                    IndexParameterName parameterIndex = ParseParameterName(parameterName);
                    Dictionary<string, ParameterEntity> parameters = taskParameter[taskGUID];
                    if (parameters.ContainsKey(parameterIndex.ParameterName))
                    {
                        // The rebuilt value goes back into the cached entity, where a later
                        // Consolidate or SaveTaskStatelessParameters picks it up for saving.
                        parameters[parameterIndex.ParameterName].Value = parameterIndex.SetValue(parameters[parameterIndex.ParameterName].Value, value);
                    }
                    else
                    {
                        LogManager.Logger.Error(string.Format("The parameter doesn't exist![{0}] in Task:{1}", parameterName, taskGUID));
                    }
                }
                else
                {
                    LogManager.Logger.Error(string.Format("Call load first before retrieve parameters!"));
                }
            }
        }

        /// <summary>
        /// Returns the cached entity rather than its value, so a selector in the name only decides
        /// which parameter is returned.
        /// </summary>
        public ParameterEntity GetTaskStatelessParameter(string taskGUID, string parameterName)
        {
            if (taskParameter.ContainsKey(taskGUID))
            {
                Dictionary<string, ParameterEntity> parameters = taskParameter[taskGUID];
                IndexParameterName parameterIndex = ParseParameterName(parameterName);
                if (parameters.ContainsKey(parameterIndex.ParameterName))
                {
                    return parameters[parameterIndex.ParameterName];
                }
                else
                {
                    LogManager.Logger.Error(string.Format("The parameter doesn't exist![{0}] in Task:{1}", parameterName, taskGUID));
                    return null;

                }
            }
            else
            {
                LogManager.Logger.Error(string.Format("Call load first before retrieve parameters!"));
                return null;
            }
        }

        /// <summary>
        /// Saves this session's session-state values and the task's task-state values through the
        /// caller's transaction. It then drops the task's caches, so the next Load reads the store
        /// again. Stateless (StateType.None) parameters are not saved here;
        /// SaveTaskStatelessParameters must run first for them, because Consolidate removes the
        /// task cache that method reads.
        /// </summary>
        public void Consolidate(string taskGUID, string sessionKey,PersistTransaction transaction)
        {
            #region SESSION STATE PARAMETERS
            if (sessionParameter.ContainsKey(taskGUID))
            {
                Dictionary<string, Dictionary<string, SessionParameterEntity>> taskSession = sessionParameter[taskGUID];
                if (taskSession.ContainsKey(sessionKey))
                {
                    Dictionary<string, SessionParameterEntity> parameters = taskSession[sessionKey];
                    int id = -1;
                    TaskSessionEntity entity=null;
                    // When no session is stored under the key, entity stays null and id stays -1,
                    // so nothing is saved.
                    using (TaskSessionProvider sessionprovider = new TaskSessionProvider(transaction))
                    {
                        entity = sessionprovider.GetSessionByKey(sessionKey);
                        id = entity != null ? entity.ID : -1;
                    }

                    if (entity == null)
                    {
                        LogManager.Logger.Debug("Failed to get the session: " + sessionKey);
                        LogManager.Logger.Warning("Session retrieval failed.");
                    }
                    if (id > -1)
                    {
                        using (SessionParamterProvider sessionparameterprovider = new SessionParamterProvider(transaction))
                        {
                            foreach (SessionParameterEntity parameter in parameters.Values)
                            {
                                // The cached entities are stamped with the stored session's ID
                                // just before saving.
                                parameter.SessionID = id;
                                sessionparameterprovider.Save(parameter,false);
                            }
                        }
                    }
                }

                // Removes the map of every session of this task, not only sessionKey, so other
                // sessions' unsaved values are discarded. This also happens when sessionKey itself
                // was not cached.
                sessionParameter.Remove(taskGUID);
            }
            #endregion

            #region TASK STATE PARAMETERS
            if (taskParameter.ContainsKey(taskGUID))
            {
                Dictionary<string, ParameterEntity> parameters = taskParameter[taskGUID];
                List<ParameterEntity> taskentityparameters;
                using (EntityProvider<ParameterEntity> provider = new EntityProvider<ParameterEntity>(transaction))
                {
                    // Each saved task-state value is also copied onto the same-named parameter of
                    // the task entity held by AgentController, so later reads of that entity see
                    // the new value.
                    taskentityparameters = AgentController.Current.GetTaskEntityByGUID(taskGUID).Parameters;
                    foreach (ParameterEntity parameter in parameters.Values)
                    {
                        if (parameter.State == StateType.Task)
                        {
                            foreach (ParameterEntity oldparameter in taskentityparameters)
                            {
                                if (oldparameter.Name == parameter.Name)
                                {
                                    oldparameter.Value = parameter.Value;

                                }
                            }
                            provider.Save(parameter, false);
                        }

                    }
                }
            
                taskParameter.Remove(taskGUID);
            }

            #endregion

            #region REFERRED PARAMETERS
            // Referred parameters are saved under the same transaction, task-state ones only, and
            // the task's referred entry is then removed.
            if (referredTaskParameter.ContainsKey(taskGUID))
            {
                Dictionary<string, Dictionary<string, ParameterEntity>> taskitem = referredTaskParameter[taskGUID];
                foreach (Dictionary<string, ParameterEntity> item in taskitem.Values)
                {
                    using (EntityProvider<ParameterEntity> provider = new EntityProvider<ParameterEntity>(transaction))
                    {
                        foreach (ParameterEntity paremetereentity in item.Values)
                        {
                            if (paremetereentity.State == StateType.Task)
                            {
                                provider.Save(paremetereentity, false);
                            }
                        }
                    }
                }

                referredTaskParameter.Remove(taskGUID);
            }
            #endregion
        }

        /// <summary>
        /// Saves only the StateType.None parameters from the cache and leaves the cache in place. A
        /// null transaction means a provider without one is used. Does nothing when the task is not
        /// cached.
        /// </summary>
        public void SaveTaskStatelessParameters(string taskGUID, PersistTransaction transaction)
        {
            if (taskParameter.ContainsKey(taskGUID))
            {
                Dictionary<string, ParameterEntity> parameters = taskParameter[taskGUID];

                using (EntityProvider<ParameterEntity> provider = (transaction == null ? new EntityProvider<ParameterEntity>() : new EntityProvider<ParameterEntity>(transaction)))
                {
                        foreach (ParameterEntity parameter in parameters.Values)
                        {
                            if (parameter.State == StateType.None)
                            {
                                provider.Save(parameter, false);
                            }

                        }
                }

            }
        }

        public void SaveTaskStatelessParameters(string taskGUID)
        {
            SaveTaskStatelessParameters(taskGUID, null);
           
        }


        /// <summary>
        /// When the task is cached, its stateless rows are deleted from the store but the cached
        /// entities are kept, so their values stay readable through the two-key indexer. When it is
        /// not cached, only the stateless rows are loaded into a new task cache, which lets the
        /// two-key indexer work without Load.
        /// </summary>
        public void ResetTaskStatelessParameters(string taskGUID, PersistTransaction transaction)
        {
            if (taskParameter.ContainsKey(taskGUID))
            {
                Dictionary<string, ParameterEntity> parameters = taskParameter[taskGUID];

                using (EntityProvider<ParameterEntity> provider = (transaction == null ? new EntityProvider<ParameterEntity>() : new EntityProvider<ParameterEntity>(transaction)))
                {
                    
                    foreach (ParameterEntity parameter in parameters.Values)
                    {
                        if (parameter.State == StateType.None)
                        {
                            provider.Delete(parameter);
                        }

                    }
                    
                }
            }
            else
            {
                Dictionary<string, ParameterEntity> parameterentries = new Dictionary<string, ParameterEntity>();
                List<ParameterEntity> parameters;
                using (EntityProvider<ParameterEntity> provider = new EntityProvider<ParameterEntity>())
                {
                    using (TaskProvider taskprovider=new TaskProvider())
                    {
                        TaskEntity taskentity = taskprovider.GetByGuid(taskGUID);
                        parameters = provider.GetEntities("WHERE \"TaskID\"=" + taskentity.ID);
                    }
                }
                foreach (ParameterEntity parameter in parameters)
                {
                    if (parameter.State == StateType.None)
                    {
                        parameterentries.Add(parameter.Name, parameter);
                    }
                }

                // This cache holds no task-state parameters. A later Load finds the task already
                // cached and takes one of its cached-task branches.
                taskParameter.Add(taskGUID,parameterentries);
            }
        }

        /// <summary>
        /// Skipped entirely in special mode; otherwise runs without a transaction.
        /// </summary>
        public void ResetTaskStatelessParameters(string taskGUID)
        {
            if (AgentController.Current.InSpecialMode) return;
            ResetTaskStatelessParameters(taskGUID,null);
        }

        /// <summary>
        /// Classifies a name in a fixed order: system runtime names first, then task runtime names,
        /// then the task's own parameters. The first two checks match the parsed name, with prefix
        /// and selector removed, against enum member names, case-sensitively. For example,
        /// "Items[2]" is checked as Items.
        /// </summary>
        public ParameterKind GetParameterKind(string taskGUID, string parameterName)
        {
            IndexParameterName parameterIndex= ParseParameterName(parameterName);

            if (Enum.IsDefined(typeof(SystemRuntimeProperty), parameterIndex.ParameterName))
            {
                return ParameterKind.SystemRuntime;
            }
            else if (Enum.IsDefined(typeof(TaskRuntimeProperty), parameterIndex.ParameterName))
            {
                return ParameterKind.TaskRuntime;
            }
            else if (AgentController.Current.InSpecialMode)
            {
                // Special mode answers from the cache alone, looking the name up as given,
                // selector included. A name not found there counts as TaskStateless. A cached
                // Session-state entry also maps to TaskStateless, because only Task state is
                // tested.
                if (taskParameter.ContainsKey(taskGUID) && taskParameter[taskGUID].ContainsKey(parameterName))
                {
                    return taskParameter[taskGUID][parameterName].State == StateType.Task ? ParameterKind.TaskState : ParameterKind.TaskStateless;
                }
                else
                {
                    return ParameterKind.TaskStateless;
                }
            }
            else
            {
                // Outside special mode, the task and then the parameter are read from the store.
                // Null is returned, with an error logged, when either is missing, and any state
                // other than Task or Session counts as TaskStateless.
                TaskEntity taskentity;
                using (TaskProvider taskprovider = new TaskProvider())
                {

                    taskentity = taskprovider.GetByGuid(taskGUID);
                }
                if (taskentity != null)
                {
                    ParameterEntity parameterentity;
                    using (EntityProvider<ParameterEntity> parameterprovider = new EntityProvider<ParameterEntity>())
                    {
                        parameterentity = parameterprovider.GetEntity("WHERE \"TaskID\" = " + taskentity.ID.ToString() + " AND \"Name\"= '" + parameterIndex.ParameterName + "'");
                    }
                    if (parameterentity == null)
                    {
                        LogManager.Logger.Error("Cannot get the parameter by TaskID " + taskentity.ID.ToString() + ", parameter " + parameterName);
                        return ParameterKind.Null;
                    }
                    if (parameterentity.State == StateType.Task)
                    {
                        return ParameterKind.TaskState;
                    }
                    else if (parameterentity.State == StateType.Session)
                    {
                        return ParameterKind.SessionState;
                    }
                    else
                    {
                        return ParameterKind.TaskStateless;
                    }
                }
                else
                {
                    LogManager.Logger.Error("Cannot get the Task by GUID: " + taskGUID);
                    return ParameterKind.Null;
                }
            }
        }

        
        #region IManager 成员

        /// <summary>
        /// There is no start-up or shutdown work, so both Start and Stop report success.
        /// </summary>
        public bool Start(ManagerMode mode)
        {
            return true;
        }

        public bool Stop()
        {
            return true;
        }

        #endregion

        #region IObject 成员

        /// <summary>
        /// Nothing to prepare; the dictionaries are created with the instance.
        /// </summary>
        public bool Initialize()
        {
            return true;
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Releases nothing and leaves the caches as they are.
        /// </summary>
        public void Dispose()
        {
		}

        #endregion

        /// <summary>
        /// Helpers for list values in the same item format as IndexParameterName.
        /// </summary>
        public class Utility
        {
            /// <summary>
            /// Builds a list value with one item per session. Each item has an empty name part and
            /// the base64 UTF-8 session key as its value, so items are read back by 1-based
            /// position. Two sessions give "&amp;K1;&amp;K2;", where K1 and K2 are the encoded
            /// keys, and an empty list gives an empty string.
            /// </summary>
            public static string ArrayToList(List<TaskSessionEntity> sessions)
            {
                StringBuilder buffer = new StringBuilder();

                foreach (TaskSessionEntity s in sessions)
                {
                    buffer.Append(string.Format("&{0};", Convert.ToBase64String(Encoding.UTF8.GetBytes(s.SessionKey))));
                }
                return buffer.ToString();
            }

            /// <summary>
            /// Counts the ';' separators, which equals the item count for a list whose items are
            /// all closed by ';'. A two-item list splits into three elements and returns 2, an
            /// empty string returns 0, and a null value throws.
            /// </summary>
            public static int LengthOfArray(string listValue)
            {


                return listValue.Split(';').Length-1;
            }
        }
    }
}
