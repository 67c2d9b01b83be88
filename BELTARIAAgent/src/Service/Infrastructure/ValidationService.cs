/*
 * Decides whether a task may run on this agent by comparing the task's ValidityEntity with the
 * environment: database server types, monitored B1 versions, installation type and the agent's own
 * version number. ValidateSystem checks the whole system. It reads the database type from
 * AgentController.Current and, outside special mode, from every B1 connection.
 * ValidateSystemCompany repeats the database and agent-version checks for one company's
 * connection, and it can either throw or return false. Failures are reported as RemoteException
 * with ErrorCodes.InvalidTask and a short text naming the check that failed. A single shared
 * instance is reached through Instance.
 */
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Common.Utilities;
using BELTARIA.Agent.Services;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Service.Business.Data.Hana;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.SLDProxy;

namespace BELTARIA.Agent.Service.Infrastructure
{
    public class ValidationService
    {
        # region fields
        /// <summary>
        /// DbTypeList entry that accepts the task whenever an MSSQL server is present.
        /// </summary>
        private const string RANGE_MSSQL_DB_TYPES = "*";
        /// <summary>
        /// DbTypeList entry that accepts the task on every database type.
        /// </summary>
        private const string RANGE_ALL_DB_TYPES = "***"; // includes Hana and MS SQL
        #endregion

        # region public properties

        static ValidationService instance = null;
        /// <summary>
        /// Creates the instance on first access; every later access returns that same object.
        /// </summary>
        public static ValidationService Instance
        {
            get
            {
                if (instance == null)
                    instance = new ValidationService();
                return instance;
            }
        }
        #endregion

        # region public methods

        /// <summary>
        /// Validates the task both from the system part and steps
        /// </summary>
        /// <param name="taskEntity">task entity</param>
        public void Validate(TaskEntity taskEntity)
        {
            // ValidateSystem throws a RemoteException on the first failed system check, so the
            // steps are only examined once the system part has passed.
            ValidateSystem(taskEntity);
            if (!ValidateSteps(taskEntity))
            {
                LogManager.Logger.Debug("Invalid steps found.");
                throw new RemoteException(ErrorCodes.InvalidTask, "step found");
            }

            LogManager.Logger.Debug("Finish validating the task. It is valid");
        }

        /// <summary>
        /// Validates the task taking into consideration the system database type and the JalbeVio versions
        /// </summary>
        /// <param name="taskEntity"></param>
        public void ValidateSystem(TaskEntity taskEntity)
        {
            // Default tasks skip every system check.
            if (Utility.IsDefaultTask(taskEntity.Guid))
                return;

            ValidityEntity validity = taskEntity.Validity;

            bool existsMsSql = false;
            bool existsHana = false;
            string currentType;

            // In special mode the type comes from the special-mode connection; otherwise
            // GetDatabaseType is called with null.
            if (AgentController.Current.InSpecialMode)
                currentType = AgentController.Current.GetDatabaseType(AgentController.Current.SpecialModeConnection);
            else
                currentType = AgentController.Current.GetDatabaseType(null);

            // MSSQL is matched as a substring, so any type string containing it counts, while HANA
            // must match the whole string.
            existsMsSql = currentType.Contains(DbServerType.MSSQL.ToString());
            existsHana = currentType == DbServerType.HANA.ToString();

            bool isValidSLDInstallation = false;
            // The installation counts as cloud only when SLD is enabled and the SLD manager
            // reports B1OnDemand; with SLD disabled the task is judged as on-premise.
            if (AgentController.Current.SLDConfig.SLDEnable)
                isValidSLDInstallation = AgentController.Current.GetManager<SLDManager>().GetInstallationType() == SLDProxy.InstallationType.B1OnDemand;

            // checking for MS SQL or/and HANA 
            if (validity == null ||
                validity.DbTypeList == null ||
                validity.DbTypeList.Count <= 0)
            {
                LogManager.Logger.Error("Invalid validity entity, NULL validity or empty database type list");
                throw new RemoteException(ErrorCodes.InvalidTask, "System Database Type");
            }


            // Outside special mode each B1 connection can add to the flags through |=, so one HANA
            // connection is enough to set existsHana.
            if (!AgentController.Current.InSpecialMode)
            {
                List<B1ConnectionEntity> connections = (AgentController.Current.GetAllB1ConnectionEntity() as List<B1ConnectionEntity>);

                // When the controller holds no connections they are loaded from persistence; a
                // PersistException is logged and rethrown to the caller.
                if (connections.Count == 0)
                {
                    try
                    {
                        using (B1ConnectionProvider connProvier = new B1ConnectionProvider())
                            connections = connProvier.GetEntities();
                    }
                    catch (PersistException ex)
                    {
                        LogManager.Logger.Error("Load b1 connections failed.", ex);
                        throw;
                    }
                }

                foreach (B1ConnectionEntity conn in connections)
                {
                    existsHana |= conn.DbServerType == DbServerType.HANA;
                    existsMsSql |= conn.DbServerType == DbServerType.MSSQL;
                }
            }

            // check if the any/all types are necessary
            bool filterAllTypes = validity.DbTypeList.Contains(RANGE_ALL_DB_TYPES);
            // serverVersions is only used in the log message, for example "HANA, MSSQL" when both
            // kinds are present.
            string serverVersions = "";
            if (existsHana) serverVersions += DbServerType.HANA.ToString();
            if (existsMsSql)
            {
                if (serverVersions.Length > 0) serverVersions += ", ";
                serverVersions += DbServerType.MSSQL.ToString();
            }
            string supportedTypes = "";
            // The task fits when any entry matches a present type: an entry containing MSSQL while
            // MSSQL exists, or exactly HANA while HANA exists. supportedTypes collects every entry
            // for the log, each followed by a comma.
            foreach (string dbType in validity.DbTypeList)
            {
                if ((dbType.Contains(DbServerType.MSSQL.ToString()) && existsMsSql) ||
                    (dbType == DbServerType.HANA.ToString() && existsHana))
                {
                    filterAllTypes = true;
                }
                supportedTypes += dbType + ",";
            }

            // The "*" entry also passes when MSSQL is present. Example: DbTypeList ["HANA"] with
            // only MSSQL connections leaves filterAllTypes false, and the task is rejected.
            filterAllTypes |= (existsMsSql && validity.DbTypeList.Contains("*"));

            // DBMaintenance tasks pass this check even when no database type matches.
            if (!filterAllTypes && taskEntity.Category != Common.Entities.TaskCategory.DBMaintenance)
            {
                LogManager.Logger.Info("Database server is not supported by the task, database server version = {0}, task supported database types: {1}", serverVersions, supportedTypes);
                throw new RemoteException(ErrorCodes.InvalidTask, "System Database Type");
            }

            bool validB1 = false;
            string b1Versions = "";
            List<double> versions = AgentController.Current.GetMonitoredB1FullVersion();

            // Each monitored version is a double with the major part before the point and the
            // minor part as two decimals. For 9.3, major is "9" and minor is "30" (0.3 times 100,
            // rounded to absorb floating error); 10.02 gives "10" and "2". A single version inside
            // the range is enough.
            foreach (double version in versions)
            {
                string strMajorVersion = System.Math.Floor(version).ToString();
                string strMinorVersion = System.Math.Round((version - System.Math.Floor(version)) * 100).ToString(); ;
                b1Versions += strMajorVersion + "." + strMinorVersion + ", ";

                if (Utility.ValidateVersion(validity.B1VersionFrom, validity.B1VersionTo, strMajorVersion, strMinorVersion))
                {
                    validB1 = true;
                }
            }

            // Removes the trailing ", " left by the loop; an empty version list leaves the string
            // empty.
            if (b1Versions.Length > 1)
            {
                b1Versions = b1Versions.Substring(0, b1Versions.Length - 2);
            }

            // With no monitored versions the B1 range check is skipped.
            if (!validB1 && versions.Count > 0)
            {
                LogManager.Logger.Error(string.Format("B1 versions: {0} are out of the task version range [{1}]-[{2}]", b1Versions, validity.B1VersionFrom, validity.B1VersionTo));
                throw new RemoteException(ErrorCodes.InvalidTask, "SAP JalbeVio software version");
            }

            // A value of 0 in B1OnPremise or B1OnDemand marks the task as not allowed for that
            // installation type.
            if (!isValidSLDInstallation && validity.B1OnPremise == 0)
            {
                LogManager.Logger.Error("This task is not valid for \"SAP JalbeVio (On Premise)\" installation type");
                throw new RemoteException(ErrorCodes.InvalidTask, "Product");
            }

            if (isValidSLDInstallation && validity.B1OnDemand == 0)
            {
                LogManager.Logger.Error("This task is not valid for \"SAP JalbeVio Cloud\" installation type");
                throw new RemoteException(ErrorCodes.InvalidTask, "Product");
            }

            string currentEWAVersion = Utility.VersionNumber.ToString();

            // The agent version is compared as the major part with minor "00". On failure the
            // message is also written to the audit log as a warning.
            if (!Utility.ValidateVersion(validity.EWAVersionFrom, validity.EWAVersionTo, currentEWAVersion, "00"))
            {
                string message = string.Format("Task {0} ({1}) only support RSP version from {2} to {3}, current RSP version: {4}",
                                               taskEntity.Name, taskEntity.Guid, validity.EWAVersionFrom, validity.EWAVersionTo, currentEWAVersion);

                LogManager.Logger.Warning(message);
                AuditLogService.Instance.LogSystemOperation(Common.Entities.AuditType.Warning, "Task Retrieve", message);
                throw new RemoteException(ErrorCodes.InvalidTask, "RSP Version");
            }
        }

        /// <summary>
        /// Checks a single company's connection rather than the whole system. An invalid validity
        /// always throws, and a company without a connection returns false without logging. Other
        /// failures throw when reportErrors is true and return false otherwise. Unlike
        /// ValidateSystem, there is no DBMaintenance exemption and no B1 version or installation
        /// type check.
        /// </summary>
        public bool ValidateSystemCompany(TaskEntity taskEntity, CompanyEntity company, bool reportErrors)
        {
            // checking for MS SQL or/and HANA 
            ValidityEntity validity = taskEntity.Validity;
            if (validity == null ||
                validity.DbTypeList == null ||
                validity.DbTypeList.Count <= 0)
            {
                LogManager.Logger.Error("Invalid validity entity, NULL validity or empty database type list");
                throw new RemoteException(ErrorCodes.InvalidTask, "System Database Type");
            }

            B1ConnectionEntity conn = AgentController.Current.GetB1ConnectionEntityByCompany(company);

            if (conn == null) return false;

            // "***" accepts any server, while "*" accepts only when the server type contains
            // MSSQL.
            bool existsCompat = validity.DbTypeList.Contains(RANGE_ALL_DB_TYPES);
            bool existsMsSql = validity.DbTypeList.Contains(RANGE_MSSQL_DB_TYPES);
            string serverType = DatabaseManagerFactory.CurrentByConnection(conn).GetDatabaseType(conn);
            if (!existsCompat && serverType.Contains(DbServerType.MSSQL.ToString()) && existsMsSql)
            {
                existsCompat = true;
            }

            // check if the any/all types are necessary
            string supportedTypes = "";
            // Otherwise an entry must equal the server type exactly. For a HANA server, the
            // version from GetServerVersion must also lie between HanaVersionFrom and
            // HanaVersionTo, all three converted by ConvertHanaVersion. The loop goes on after a
            // match only to finish the ", "-joined list for the error message.
            foreach (string dbType in validity.DbTypeList)
            {
                supportedTypes += (supportedTypes.Length > 0 ? ", " : "") + dbType;

                if (!existsCompat)
                {
                    if (dbType == serverType)
                    {
                        if (serverType.Contains(DbServerType.HANA.ToString()))
                        {
                            string serverVersion = DatabaseManagerFactory.CurrentByConnection(conn).GetServerVersion(conn);
                            if (Utility.ValidateVersion(HanaDatabaseManager.ConvertHanaVersion(validity.HanaVersionFrom),
                                                        HanaDatabaseManager.ConvertHanaVersion(validity.HanaVersionTo),
                                                        HanaDatabaseManager.ConvertHanaVersion(serverVersion),
                                                        "00"))
                                existsCompat = true;
                        }
                        else
                        {
                            existsCompat = true;
                        }
                    }
                }
            }

            if (!existsCompat)
            {
                if (reportErrors)
                {
                    LogManager.Logger.Error(string.Format("Database server is not supported by the task, database server version = {0}, task supported database types: {1}", serverType, supportedTypes));
                    throw new RemoteException(ErrorCodes.InvalidTask, "System Database Type");
                }

                return false;
            }

            string currentEWAVersion = Utility.VersionNumber.ToString();

            // Same agent-version range check as in ValidateSystem, but without the audit log
            // entry.
            if (!Utility.ValidateVersion(validity.EWAVersionFrom, validity.EWAVersionTo, currentEWAVersion, "00"))
            {
                if (reportErrors)
                {
                    string message = string.Format("Task {0} ({1}) only support RSP version from {2} to {3}, current RSP version: {4}",
                                                   taskEntity.Name, taskEntity.Guid, validity.EWAVersionFrom, validity.EWAVersionTo, currentEWAVersion);

                    LogManager.Logger.Warning(message);
                    throw new RemoteException(ErrorCodes.InvalidTask, "RSP Version");
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Compares the company version against CompanyVersionFrom to CompanyVersionTo, with a
        /// fixed minor part of "00".
        /// </summary>
        public bool ValidateCompanyVersion(TaskEntity taskEntity, string companyVersion)
        {
            return Utility.ValidateVersion(taskEntity.Validity.CompanyVersionFrom, taskEntity.Validity.CompanyVersionTo, companyVersion, "00");
        }

        # endregion

        # region private methods

        private bool ValidateSteps(TaskEntity taskEntity)
        {
            return true;
        }

        # endregion
    }
}
