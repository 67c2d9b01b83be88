/*
 * Defines serializable data-contract classes for content records, their detail payloads and two
 * list-carrying information objects, exchanged between this console and a service, with
 * INotifyPropertyChanged change notification. A content record keeps counters, sizes, identifiers,
 * status enums and an object-typed details slot. That slot holds one of three detail classes,
 * which share a base that owns an isModified flag and the notification plumbing. Two standalone
 * classes carry string lists. Every data-member setter compares the old and new values and raises
 * PropertyChanged only on a change, so listeners must subscribe before the assignments they want
 * to see. Unrecognized incoming XML members are kept in ExtensionData and written back on
 * re-serialization.
 */
namespace BELTARIA.Agent.Console.RSPAgentServiceClient {
    // Content record serialized under the contract name CurContentEntity in the shown XML
    // namespace. The serializer matches that name and namespace, not the CLR names, so changing
    // either breaks exchange with the other side. The KnownType list registers every type the
    // serializer may meet in this object graph, including the four content-detail classes that the
    // object-typed contentDetails member can hold. The class derives from DBEntity, and the
    // RaisePropertyChanged calls in its setters resolve to that base chain, so the event is raised
    // from there.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CurContentEntity", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPFault))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DatabaseRecoveryMode))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.FileCategory))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.UploadResultReport))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SystemTaskReport))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskReport))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DatabaseTaskReport))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SystemMaintenanceReport))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskRetrieveReport))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskRetrieveReportItem>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskRetrieveReportItem))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RetrieveAction))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskRetrieveInternalReport))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RetrieveInternalStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.PowerShellTaskReport))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskExecutionParameters))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.StepNotificationEventType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SpecialEventType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ClientType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1CertificationInformation))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DBEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.Entity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ServerStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1CommonDBEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1CommonDBEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CorruptionFlagEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CorruptionFlagEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskPriority))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ExecutionStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.UploadChannelStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RatingValue))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.RatingEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RatingEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RatingDescriptionEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CompanyStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SystemType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DbServerType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.RSPInfoEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPInfoEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskXCompanyEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskChannelEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskChannelEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ChannelLevelType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ChannelType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskCategory))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ExclusiveMode))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ExecutionModeType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ParameterEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ParameterEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.StateType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ParameterType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.UserInterposalType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.VisibilityType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ExtensiveParameterType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ScheduleEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RecurrenceType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ScheduleEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskSourceType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TaskStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.StylesheetApplicantEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.StylesheetApplicantEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.StylesheetEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.StylesheetEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TechType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ValidityEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskXCompanyEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.GeneralConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ConfigEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.Notification))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.Proxy))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1ServerConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ApprovalConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ApprovalType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.LastRecordConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ResultUploadStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DbConnectionConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1CompanyConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ChannelConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DirectoryChannelConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.AgentChannelConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.EmailChannelConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.PartnerChannelConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.AuthenticationType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SAPChannelConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.BackendSystemType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CompressionAlgType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DownloadConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DownloadAction))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.UploadConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.LogonConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1ConnectionConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SLDConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CurUploadRequestEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.AbstractContentDetails))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DbContentDetails))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.FileContentDetails))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.FileContentLocationType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1LogContentDetails))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CurDbUploadInformation))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CurFileUploadInformation))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CurRequestInformation))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.SAPConsultant>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SAPConsultant))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CurB1LogUploadInformation))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1LogFilter>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1LogFilter))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CurUploadRequestStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CurUploadRequestEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.RSPCallBackOperation))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.MemoryEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.PackageEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.BaseVersion>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.BaseVersion))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.UpgradeMode))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.PackageCategory))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.PackagePartEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.PackagePartEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.PackagePartStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.PackageStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.PackageType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ConnectionStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.PackageEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.ResultStatus>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.TaskEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CustomizedSolutionPackageInformation))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.BackupStatisticEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.BackupStatisticEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ActionType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.BackupType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ActionResultStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.FileStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<object>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, bool>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<int, bool>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<string>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<int>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.Generic.Dictionary<string, string>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DBBackupEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.StrategyType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.BackupDate))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.EnableZip))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.KillOtherSessions))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.X509CertificateItem))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DatabaseBackupConfig))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.UserEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.UserEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.GroupName))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.IsUserLock))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.CertificateEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.CertificateEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.X509CertificateItem>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.DayOfWeek))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Common.NetMail.SmtpSecurityLevel))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.B1LogItemMemoryEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1LogItemMemoryEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.DatabaseMemoryEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DatabaseMemoryEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.DbSessionMemoryEntity>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DbSessionMemoryEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ConnectionStatusMemoryEntity))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.ConnectionResult))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.TestConnectionStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SLDVersion))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.SLDProxyInstallationType))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Text.StringBuilder))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Collections.ObjectModel.ObservableCollection<BELTARIA.Agent.Console.RSPAgentServiceClient.LogonHistory>))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.LogonHistory))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.LogonStatus))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(System.Security.Cryptography.X509Certificates.X509Certificate))]
    public class CurContentEntity : BELTARIA.Agent.Console.RSPAgentServiceClient.DBEntity {
        
        // Backing store for chunkCount. It starts at 0 and accepts any int, negatives included,
        // because the setter checks only for a change.
        private int chunkCountField;
        
        // Declared as object, so the compiler accepts any value here, but only types registered
        // through KnownType can be serialized. The registered detail classes all derive from
        // AbstractContentDetails.
        private object contentDetailsField;
        
        // Holds extProperties as one opaque string; nothing in this class parses or validates its
        // content.
        private string extPropertiesField;
        
        // Null until set. The setter compares by reference, so an equal string held in a different
        // instance still counts as a change.
        private string fileNameField;
        
        // Backing int for lastFinishedChunkIndex. No code here relates it to chunkCount, so
        // keeping it within range falls to the callers.
        private int lastFinishedChunkIndexField;
        
        // Integer identifier stored without lookup or validation. 0 is both the field default and
        // a value the setter accepts.
        private int requestIDField;
        
        // Like requestIDField, a plain int defaulting to 0 that this class never links to any
        // other object.
        private int resultIDField;
        
        // Enum-typed, so before any assignment it holds the enum's zero value, whichever member
        // that maps to.
        private BELTARIA.Agent.Console.RSPAgentServiceClient.ServerStatus serverStatusField;
        
        // A long rather than an int, so values past int.MaxValue (2,147,483,647) fit;
        // 5,000,000,000 is stored unchanged.
        private long sizeField;
        
        // CurContentStatus value, separate from the ServerStatus field above; the two are set
        // independently and never derived from each other.
        private BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentStatus statusField;
        
        // CurContentType value. It is a different enum from FileContentDetails.type, even though
        // both properties are named type.
        private BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentType typeField;
        
        // Also a long. Nothing ties it to sizeField, so uploadedSize can exceed size unless
        // callers prevent it.
        private long uploadedSizeField;
        
        // IsRequired=true makes DataContractSerializer throw a SerializationException when an
        // incoming message lacks chunkCount. Members without an Order are written after the base
        // type's members in ordinal alphabetical order, which the field order here mirrors.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int chunkCount {
            get {
                return this.chunkCountField;
            }
            // If the field already holds 5, assigning 5 does nothing. Assigning 6 stores 6 and
            // raises PropertyChanged with the name chunkCount.
            set {
                // int.Equals compares values, so this guard filters out no-op writes and keeps
                // bound views from receiving redundant notifications.
                if ((this.chunkCountField.Equals(value) != true)) {
                    this.chunkCountField = value;
                    // The literal must match the property name exactly, because listeners such as
                    // data bindings filter on it. A rename that misses this string silently stops
                    // updates.
                    this.RaisePropertyChanged("chunkCount");
                }
            }
        }
        
        // The declared type is object, so the serializer writes an xsi:type for the actual value
        // and reads it back only if that type is among the registered known types. A value of an
        // unregistered type makes serialization fail.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public object contentDetails {
            get {
                return this.contentDetailsField;
            }
            set {
                // Reassigning the same details instance raises nothing. Changing a property inside
                // that instance raises PropertyChanged on the details object, not on this record.
                if ((object.ReferenceEquals(this.contentDetailsField, value) != true)) {
                    this.contentDetailsField = value;
                    this.RaisePropertyChanged("contentDetails");
                }
            }
        }
        
        // IsRequired concerns presence in the XML, not having a value. A null string is still
        // emitted as a nil element and satisfies the requirement.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string extProperties {
            get {
                return this.extPropertiesField;
            }
            set {
                // Strings are compared by reference, not content. Setting a freshly built "a" over
                // another "a" instance stores it and raises extProperties; reassigning the very
                // same instance does not.
                if ((object.ReferenceEquals(this.extPropertiesField, value) != true)) {
                    this.extPropertiesField = value;
                    this.RaisePropertyChanged("extProperties");
                }
            }
        }
        
        // Stored exactly as given; no path handling, trimming or case change happens in this
        // class.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string fileName {
            get {
                return this.fileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.fileNameField, value) != true)) {
                    this.fileNameField = value;
                    this.RaisePropertyChanged("fileName");
                }
            }
        }
        
        // Example: with chunkCount 10, callers may still set this to a negative number or a value
        // above 10. The setter raises lastFinishedChunkIndex only when the number differs from the
        // stored one.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int lastFinishedChunkIndex {
            get {
                return this.lastFinishedChunkIndexField;
            }
            set {
                if ((this.lastFinishedChunkIndexField.Equals(value) != true)) {
                    this.lastFinishedChunkIndexField = value;
                    this.RaisePropertyChanged("lastFinishedChunkIndex");
                }
            }
        }
        
        // Serialized as an int element named requestID. Because IsRequired is true, the receiving
        // side rejects a message where it is absent, even though 0 would be an ordinary value.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int requestID {
            get {
                return this.requestIDField;
            }
            set {
                if ((this.requestIDField.Equals(value) != true)) {
                    this.requestIDField = value;
                    this.RaisePropertyChanged("requestID");
                }
            }
        }
        
        // Same required-int pattern. The element name is the property name, so renaming this
        // property changes the wire format.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int resultID {
            get {
                return this.resultIDField;
            }
            set {
                if ((this.resultIDField.Equals(value) != true)) {
                    this.resultIDField = value;
                    this.RaisePropertyChanged("resultID");
                }
            }
        }
        
        // The enum travels by member name in the XML, so both sides must agree on the ServerStatus
        // members for it to deserialize.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.ServerStatus serverStatus {
            get {
                return this.serverStatusField;
            }
            set {
                // Enum Equals boxes the argument and compares underlying values, so only a
                // different member triggers the notification.
                if ((this.serverStatusField.Equals(value) != true)) {
                    this.serverStatusField = value;
                    this.RaisePropertyChanged("serverStatus");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long size {
            get {
                return this.sizeField;
            }
            set {
                // long.Equals compares numerically. Setting size to 0 on a fresh instance raises
                // nothing, because the field default is already 0.
                if ((this.sizeField.Equals(value) != true)) {
                    this.sizeField = value;
                    this.RaisePropertyChanged("size");
                }
            }
        }
        
        // Required enum. If callers never set it, the default value of a fresh instance is
        // written, so the receiver sees the zero-valued member rather than a missing element.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentStatus status {
            get {
                return this.statusField;
            }
            set {
                if ((this.statusField.Equals(value) != true)) {
                    this.statusField = value;
                    this.RaisePropertyChanged("status");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.CurContentType type {
            get {
                return this.typeField;
            }
            set {
                if ((this.typeField.Equals(value) != true)) {
                    this.typeField = value;
                    this.RaisePropertyChanged("type");
                }
            }
        }
        
        // Example: with size 1,000 and uploadedSize 400, setting uploadedSize to 400 again raises
        // nothing, while 650 raises uploadedSize. No comparison against size happens here.
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public long uploadedSize {
            get {
                return this.uploadedSizeField;
            }
            set {
                if ((this.uploadedSizeField.Equals(value) != true)) {
                    this.uploadedSizeField = value;
                    this.RaisePropertyChanged("uploadedSize");
                }
            }
        }
    }
    
    /// <summary>
    /// Base for the detail payloads kept in CurContentEntity.contentDetails. Its KnownType
    /// attributes let the serializer accept any of the three derived classes where this contract
    /// type is expected. Besides the isModified flag, it owns the ExtensionData slot and the
    /// PropertyChanged plumbing its subclasses call into. Nothing marks it abstract, so plain
    /// instances can also be created and serialized.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AbstractContentDetails", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.DbContentDetails))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.FileContentDetails))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(BELTARIA.Agent.Console.RSPAgentServiceClient.B1LogContentDetails))]
    public class AbstractContentDetails : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized excludes the extension data from [Serializable]-style formatters; the
        /// data-contract serializer handles it through IExtensibleDataObject instead.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Defaults to false. No code in this class sets it when other properties change; it
        /// changes only when the isModified setter runs, whether from callers or during
        /// deserialization.
        /// </summary>
        private bool isModifiedField;
        
        /// <summary>
        /// Holds XML members the serializer does not recognize, such as those from a newer
        /// contract, so they are written back unchanged when this object is serialized again.
        /// Browsable(false) hides it from property grids, and its setter raises no notification.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Because this member is on the base contract, it is serialized before any subclass
        /// member; the data-contract serializer writes base-type data members first.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public bool isModified {
            get {
                return this.isModifiedField;
            }
            set {
                // Setting true twice raises one notification, on the first change from false.
                if ((this.isModifiedField.Equals(value) != true)) {
                    this.isModifiedField = value;
                    this.RaisePropertyChanged("isModified");
                }
            }
        }
        
        /// <summary>
        /// Data-contract serialization does not carry subscribers, because the event is not a data
        /// member, so a deserialized object starts with no handlers.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Shared by every data setter here and in the three subclasses. It is protected, so only
        /// this class hierarchy can raise the event.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot cause a NullReferenceException.
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // With no subscribers, the method returns without allocating event arguments.
            if ((propertyChanged != null)) {
                // Handlers run synchronously on the calling thread before the setter returns. An
                // exception thrown by one propagates to the code that assigned the property, after
                // the field has already been updated.
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Details variant with company and database names, connection settings and two version
    /// strings. It adds no behavior beyond its base: its setters notify through the inherited
    /// RaisePropertyChanged, and its isModified flag is inherited.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="DbContentDetails", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class DbContentDetails : BELTARIA.Agent.Console.RSPAgentServiceClient.AbstractContentDetails {
        
        /// <summary>
        /// companyName and databaseName are stored independently; nothing here keeps them
        /// consistent with each other or with dbConnectionConfig.
        /// </summary>
        private string companyNameField;
        
        private string databaseNameField;
        
        /// <summary>
        /// The setter compares this by reference, so replacing one config with another that has
        /// identical settings still raises dbConnectionConfig.
        /// </summary>
        private BELTARIA.Agent.Console.RSPAgentServiceClient.DbConnectionConfig dbConnectionConfigField;
        
        /// <summary>
        /// serverVersion and version are kept as text; no parsing or ordering comparison happens in
        /// this class.
        /// </summary>
        private string serverVersionField;
        
        private string versionField;
        
        /// <summary>
        /// Required on the wire like every member of this contract. After the base's isModified,
        /// its members are written in alphabetical order: companyName, databaseName,
        /// dbConnectionConfig, serverVersion, version.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string companyName {
            get {
                return this.companyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.companyNameField, value) != true)) {
                    this.companyNameField = value;
                    this.RaisePropertyChanged("companyName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string databaseName {
            get {
                return this.databaseNameField;
            }
            set {
                if ((object.ReferenceEquals(this.databaseNameField, value) != true)) {
                    this.databaseNameField = value;
                    this.RaisePropertyChanged("databaseName");
                }
            }
        }
        
        /// <summary>
        /// A null config is accepted by the setter and serialized as a nil element, which still
        /// satisfies IsRequired.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.DbConnectionConfig dbConnectionConfig {
            get {
                return this.dbConnectionConfigField;
            }
            set {
                if ((object.ReferenceEquals(this.dbConnectionConfigField, value) != true)) {
                    this.dbConnectionConfigField = value;
                    this.RaisePropertyChanged("dbConnectionConfig");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string serverVersion {
            get {
                return this.serverVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.serverVersionField, value) != true)) {
                    this.serverVersionField = value;
                    this.RaisePropertyChanged("serverVersion");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string version {
            get {
                return this.versionField;
            }
            set {
                // Setting null over an existing string raises version once. Setting null again
                // raises nothing, since two nulls are reference-equal.
                if ((object.ReferenceEquals(this.versionField, value) != true)) {
                    this.versionField = value;
                    this.RaisePropertyChanged("version");
                }
            }
        }
    }
    
    /// <summary>
    /// Smallest details variant. Besides the inherited isModified flag, it records only a
    /// FileContentLocationType value, under the contract name FileContentDetails in the same
    /// namespace as its base.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="FileContentDetails", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class FileContentDetails : BELTARIA.Agent.Console.RSPAgentServiceClient.AbstractContentDetails {
        
        /// <summary>
        /// Shares the member name type with CurContentEntity but uses a different enum; the two are
        /// unrelated, and changing one never affects the other.
        /// </summary>
        private BELTARIA.Agent.Console.RSPAgentServiceClient.FileContentLocationType typeField;
        
        /// <summary>
        /// Its XML element is also named type, which stays unambiguous because it sits inside the
        /// FileContentDetails element.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.FileContentLocationType type {
            get {
                return this.typeField;
            }
            set {
                // Each change to a different enum member fires one notification named type.
                // Listeners on the owning record receive nothing, since this object raises its own
                // event.
                if ((this.typeField.Equals(value) != true)) {
                    this.typeField = value;
                    this.RaisePropertyChanged("type");
                }
            }
        }
    }
    
    /// <summary>
    /// Details variant that carries a database name string, a timestamp, connection settings, an
    /// integer ID and a computer-name string. Like its siblings, it notifies through the base class
    /// and serializes its members after isModified.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="B1LogContentDetails", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class B1LogContentDetails : BELTARIA.Agent.Console.RSPAgentServiceClient.AbstractContentDetails {
        
        private string commonDbNameField;
        
        /// <summary>
        /// A DateTime struct that defaults to DateTime.MinValue until assigned. That default is
        /// still serialized, because the member is required.
        /// </summary>
        private System.DateTime createTimeField;
        
        /// <summary>
        /// Separate from the DbContentDetails field of the same name; the two classes do not share
        /// storage.
        /// </summary>
        private BELTARIA.Agent.Console.RSPAgentServiceClient.DbConnectionConfig dbConnectionConfigField;
        
        /// <summary>
        /// Integer ID that starts at 0; the setter accepts any value, including negatives.
        /// </summary>
        private int logIDField;
        
        private string pcNameField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string commonDbName {
            get {
                return this.commonDbNameField;
            }
            set {
                if ((object.ReferenceEquals(this.commonDbNameField, value) != true)) {
                    this.commonDbNameField = value;
                    this.RaisePropertyChanged("commonDbName");
                }
            }
        }
        
        /// <summary>
        /// Because IsRequired is true, an absent createTime element fails deserialization instead
        /// of silently leaving DateTime.MinValue.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.DateTime createTime {
            get {
                return this.createTimeField;
            }
            set {
                // DateTime.Equals compares ticks only and ignores Kind, so replacing a Utc value
                // with a Local value of the same ticks raises no createTime notification.
                if ((this.createTimeField.Equals(value) != true)) {
                    this.createTimeField = value;
                    this.RaisePropertyChanged("createTime");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public BELTARIA.Agent.Console.RSPAgentServiceClient.DbConnectionConfig dbConnectionConfig {
            get {
                return this.dbConnectionConfigField;
            }
            set {
                if ((object.ReferenceEquals(this.dbConnectionConfigField, value) != true)) {
                    this.dbConnectionConfigField = value;
                    this.RaisePropertyChanged("dbConnectionConfig");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public int logID {
            get {
                return this.logIDField;
            }
            set {
                if ((this.logIDField.Equals(value) != true)) {
                    this.logIDField = value;
                    this.RaisePropertyChanged("logID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string pcName {
            get {
                return this.pcNameField;
            }
            set {
                if ((object.ReferenceEquals(this.pcNameField, value) != true)) {
                    this.pcNameField = value;
                    this.RaisePropertyChanged("pcName");
                }
            }
        }
    }
    
    /// <summary>
    /// Standalone contract, not derived from the details base, whose only data is a list of
    /// database-name strings. It carries its own ExtensionData and notification plumbing, which
    /// behave the same as in AbstractContentDetails.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CurDbUploadInformation", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class CurDbUploadInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// The list is null until assigned, and this class never creates one, so readers must check
        /// for null before enumerating.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<string> databaseNameListField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Example: adding a name to the existing collection raises CollectionChanged on that
        /// collection but no databaseNameList notification here. Only assigning a different
        /// collection instance does.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<string> databaseNameList {
            get {
                return this.databaseNameListField;
            }
            set {
                // A new collection holding the same strings is a different reference, so it still
                // counts as a change and is stored.
                if ((object.ReferenceEquals(this.databaseNameListField, value) != true)) {
                    this.databaseNameListField = value;
                    this.RaisePropertyChanged("databaseNameList");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Same snapshot-then-invoke pattern as in AbstractContentDetails; this class keeps its own
        /// copy because its only base is object.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Standalone contract holding a description string and a list of file-extension strings. Like
    /// the database-list class, it derives directly from object and carries its own notification
    /// and extension-data members.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CurFileUploadInformation", Namespace="http://schemas.datacontract.org/2004/07/BELTARIA.Agent.Common.Entities")]
    public class CurFileUploadInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Free-form text, stored exactly as assigned and never inspected here.
        /// </summary>
        private string descriptionField;
        
        /// <summary>
        /// Entries are kept as given. Nothing here normalizes case or leading dots, so ".txt" and
        /// "txt" are distinct entries.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<string> fileExtensionListField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// On the wire the members appear as description, then fileExtensionList, the alphabetical
        /// order the serializer uses when no Order is given.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.descriptionField, value) != true)) {
                    this.descriptionField = value;
                    this.RaisePropertyChanged("description");
                }
            }
        }
        
        /// <summary>
        /// A null list satisfies IsRequired because the element is still emitted as nil; an empty
        /// collection is serialized as an empty element.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public System.Collections.ObjectModel.ObservableCollection<string> fileExtensionList {
            get {
                return this.fileExtensionListField;
            }
            set {
                if ((object.ReferenceEquals(this.fileExtensionListField, value) != true)) {
                    this.fileExtensionListField = value;
                    this.RaisePropertyChanged("fileExtensionList");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Called only from the two data setters above; replacing ExtensionData notifies nobody.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
