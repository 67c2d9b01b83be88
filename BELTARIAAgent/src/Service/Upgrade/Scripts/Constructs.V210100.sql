-- Agent database: the tasks, their steps, parameters, schedules and channels, results, companies,
-- connections, packages, uploads and the system properties (tables of the entity mappings).
IF OBJECT_ID(N'[Task]', N'U') IS NULL
CREATE TABLE [Task] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [GUID] nvarchar(255) NULL,
    [Name] nvarchar(255) NULL,
    [ReferredTaskID] nvarchar(255) NULL,
    [Category] int NULL,
    [Status] int NULL,
    [Priority] int NULL,
    [TechType] int NULL,
    [Description] nvarchar(max) NULL,
    [Document] nvarchar(max) NULL,
    [Exclusive] int NULL,
    [ExecutionMode] int NULL,
    [DeleteAfterExecution] int NULL,
    [Invisible] int NULL,
    [IsImmediateTask] int NULL,
    [LastExecutionStatus] int NULL,
    [LastExecutionTime] datetime NULL,
    [Notes] nvarchar(max) NULL,
    [PublishDate] datetime NULL,
    [Source] int NULL,
    [Version] nvarchar(255) NULL,
    [Workflow] nvarchar(max) NULL,
    [Checksum] nvarchar(255) NULL
)
GO--
IF OBJECT_ID(N'[Step]', N'U') IS NULL
CREATE TABLE [Step] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TaskID] int NULL,
    [Name] nvarchar(255) NULL,
    [TechType] nvarchar(255) NULL,
    [Type] int NULL,
    [Script] nvarchar(max) NULL,
    [HanaScript] nvarchar(max) NULL,
    [GroupName] nvarchar(255) NULL,
    [Interactive] int NULL,
    [InteractMessage] nvarchar(max) NULL,
    [Url] nvarchar(max) NULL
)
GO--
IF OBJECT_ID(N'[Parameter]', N'U') IS NULL
CREATE TABLE [Parameter] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [State] int NULL,
    [Type] int NULL,
    [XType] int NULL,
    [Name] nvarchar(255) NULL,
    [Value] nvarchar(max) NULL,
    [Constraints] nvarchar(max) NULL,
    [Visibility] int NULL,
    [UserInterposal] int NULL,
    [Description] nvarchar(max) NULL,
    [TaskID] int NULL
)
GO--
IF OBJECT_ID(N'[StepParameter]', N'U') IS NULL
CREATE TABLE [StepParameter] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [StepID] int NULL,
    [ParameterID] int NULL,
    [Name] nvarchar(255) NULL,
    [Reference] nvarchar(max) NULL,
    [DirectionType] int NULL
)
GO--
IF OBJECT_ID(N'[Schedule]', N'U') IS NULL
CREATE TABLE [Schedule] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TaskID] int NULL,
    [SystemNumber] nvarchar(255) NULL,
    [RecurrenceType] int NULL,
    [RecurrenceUnit] int NULL,
    [Days] nvarchar(max) NULL,
    [StartTime] datetime NULL,
    [RangeStart] datetime NULL,
    [RangeEnd] datetime NULL
)
GO--
IF OBJECT_ID(N'[Channel]', N'U') IS NULL
CREATE TABLE [Channel] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TaskID] int NULL,
    [SystemNumber] nvarchar(255) NULL,
    [Type] int NULL,
    [Level] int NULL,
    [Enabled] int NULL,
    [Destinations] nvarchar(max) NULL
)
GO--
IF OBJECT_ID(N'[Validity]', N'U') IS NULL
CREATE TABLE [Validity] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TaskID] int NULL,
    [B1VersionFrom] nvarchar(255) NULL,
    [B1VersionTo] nvarchar(255) NULL,
    [DbTypeList] nvarchar(max) NULL,
    [CompanyVersionFrom] nvarchar(255) NULL,
    [CompanyVersionTo] nvarchar(255) NULL,
    [EWAVersionFrom] nvarchar(255) NULL,
    [EWAVersionTo] nvarchar(255) NULL,
    [HanaVersionFrom] nvarchar(255) NULL,
    [HanaVersionTo] nvarchar(255) NULL,
    [OperatingSystemList] nvarchar(max) NULL,
    [LocalizationList] nvarchar(max) NULL,
    [B1OnDemand] int NULL,
    [B1OnPremise] int NULL
)
GO--
IF OBJECT_ID(N'[Stylesheet]', N'U') IS NULL
CREATE TABLE [Stylesheet] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TaskID] int NULL,
    [Name] nvarchar(255) NULL,
    [Description] nvarchar(max) NULL,
    [URI] nvarchar(max) NULL,
    [Content] nvarchar(max) NULL
)
GO--
IF OBJECT_ID(N'[StylesheetApplicant]', N'U') IS NULL
CREATE TABLE [StylesheetApplicant] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TaskID] int NULL,
    [Name] nvarchar(255) NULL,
    [Description] nvarchar(max) NULL,
    [IsDefault] int NULL,
    [AppliedStylesheets] nvarchar(max) NULL
)
GO--
IF OBJECT_ID(N'[TaskXCompany]', N'U') IS NULL
CREATE TABLE [TaskXCompany] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TaskID] int NULL,
    [SystemNumber] nvarchar(255) NULL,
    [CreateTime] datetime NULL
)
GO--
IF OBJECT_ID(N'[TaskSession]', N'U') IS NULL
CREATE TABLE [TaskSession] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ResultID] int NULL,
    [TaskGuid] nvarchar(255) NULL,
    [SessionKey] nvarchar(255) NULL,
    [CreateTime] datetime NULL
)
GO--
IF OBJECT_ID(N'[SessionParameter]', N'U') IS NULL
CREATE TABLE [SessionParameter] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SessionID] int NULL,
    [ParameterID] int NULL,
    [Value] nvarchar(max) NULL
)
GO--
IF OBJECT_ID(N'[Result]', N'U') IS NULL
CREATE TABLE [Result] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TaskID] int NULL,
    [CompanyID] int NULL,
    [Name] nvarchar(255) NULL,
    [DbName] nvarchar(255) NULL,
    [CreateTime] datetime NULL,
    [Status] int NULL,
    [Version] int NULL,
    [ExecuteStatus] int NULL,
    [Description] nvarchar(max) NULL,
    [Changed] int NULL,
    [XmlContent] nvarchar(max) NULL,
    [UploadSAPStatus] int NULL,
    [UploadPartnerStatus] int NULL
)
GO--
IF OBJECT_ID(N'[BackupStatistic]', N'U') IS NULL
CREATE TABLE [BackupStatistic] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ResultID] int NULL,
    [Server] nvarchar(255) NULL,
    [DbName] nvarchar(255) NULL,
    [Time] datetime NULL,
    [ActionType] int NULL,
    [Type] int NULL,
    [BackupSetId] int NULL,
    [CheckpointLSN] decimal(25,0) NULL,
    [DatabaseBackupLSN] decimal(25,0) NULL,
    [FirstLSN] decimal(25,0) NULL,
    [LastLSN] decimal(25,0) NULL,
    [DBBackupStatus] int NULL,
    [DBCCStatus] int NULL,
    [FileBackupStatus] int NULL,
    [ValidityStatus] int NULL,
    [DbSize] bigint NULL,
    [FileSize] bigint NULL,
    [Path] nvarchar(max) NULL,
    [Status] int NULL,
    [Version] nvarchar(255) NULL
)
GO--
IF OBJECT_ID(N'[SystemProperty]', N'U') IS NULL
CREATE TABLE [SystemProperty] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PropertyName] nvarchar(255) NULL,
    [PropertyValue] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL
)
GO--
IF OBJECT_ID(N'[B1Connection]', N'U') IS NULL
CREATE TABLE [B1Connection] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [BackupStrategy] nvarchar(max) NULL,
    [Address] nvarchar(255) NULL,
    [DbServerType] int NULL,
    [InstanceName] nvarchar(255) NULL,
    [UserName] nvarchar(255) NULL,
    [Password] nvarchar(max) NULL,
    [Trusted] int NULL,
    [TLSEnabled] int NULL,
    [TLSKey] nvarchar(max) NULL,
    [SslHostName] nvarchar(255) NULL,
    [Tenant] nvarchar(255) NULL,
    [IsFromC3] int NULL,
    [IsFromOP] int NULL,
    [B1ShrPath] nvarchar(max) NULL,
    [B1ShrUser] nvarchar(255) NULL,
    [B1ShrPwd] nvarchar(max) NULL
)
GO--
IF OBJECT_ID(N'[B1CommonDB]', N'U') IS NULL
CREATE TABLE [B1CommonDB] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [BackupStrategy] nvarchar(max) NULL,
    [B1ConnectionID] int NULL,
    [CommonDBName] nvarchar(255) NULL
)
GO--
IF OBJECT_ID(N'[Company]', N'U') IS NULL
CREATE TABLE [Company] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [BackupStrategy] nvarchar(max) NULL,
    [B1CommonDBID] int NULL,
    [Enabled] int NULL,
    [CompanyName] nvarchar(255) NULL,
    [DbName] nvarchar(255) NULL,
    [Version] nvarchar(255) NULL,
    [BackupPath] nvarchar(max) NULL,
    [SystemType] int NULL,
    [UseSpecificSystemID] int NULL,
    [SystemNumber] nvarchar(255) NULL,
    [InstallationNumber] nvarchar(255) NULL,
    [HardwareKey] nvarchar(255) NULL,
    [DifferentialBackupCount] int NULL,
    [LastCcOkDate] datetime NULL
)
GO--
IF OBJECT_ID(N'[RSPInfo]', N'U') IS NULL
CREATE TABLE [RSPInfo] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [BackupStrategy] nvarchar(max) NULL,
    [B1ConnectionID] int NULL,
    [RSPDBName] nvarchar(255) NULL
)
GO--
IF OBJECT_ID(N'[CorruptionFlag]', N'U') IS NULL
CREATE TABLE [CorruptionFlag] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [CompanyID] int NULL,
    [HealingTaskGUID] nvarchar(255) NULL,
    [FixingFailedFlag] int NULL,
    [IssueDateTime] datetime NULL,
    [LastFixingDateTime] datetime NULL,
    [Priority] int NULL
)
GO--
IF OBJECT_ID(N'[AuditLog]', N'U') IS NULL
CREATE TABLE [AuditLog] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [UserID] nvarchar(255) NULL,
    [Action] nvarchar(255) NULL,
    [Type] int NULL,
    [Priority] int NULL,
    [Memo] nvarchar(max) NULL,
    [Source] nvarchar(255) NULL,
    [SourceType] int NULL,
    [StartTime] datetime NULL,
    [EndTime] datetime NULL,
    [ResultID] int NULL
)
GO--
IF OBJECT_ID(N'[TaskActivity]', N'U') IS NULL
CREATE TABLE [TaskActivity] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TaskGuid] nvarchar(255) NULL,
    [Type] int NULL,
    [Result] int NULL,
    [Message] nvarchar(max) NULL,
    [CreateTime] datetime NULL
)
GO--
IF OBJECT_ID(N'[Package]', N'U') IS NULL
CREATE TABLE [Package] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TaskGUID] nvarchar(255) NULL,
    [FastKey] nvarchar(255) NULL,
    [FileKey] nvarchar(255) NULL,
    [FileName] nvarchar(255) NULL,
    [Version] nvarchar(255) NULL,
    [VersionNumber] nvarchar(255) NULL,
    [Component] nvarchar(255) NULL,
    [Description] nvarchar(max) NULL,
    [SAPNote] nvarchar(255) NULL,
    [SAPNoteURL] nvarchar(max) NULL,
    [TotalSize] bigint NULL,
    [DownloadSize] bigint NULL,
    [DownloadDate] datetime NULL,
    [PackageType] int NULL,
    [PackageCategory] int NULL,
    [PackageStatus] int NULL,
    [Priority] int NULL,
    [FileURL] nvarchar(max) NULL,
    [UpgradeMode] int NULL,
    [UpgradeNote] nvarchar(max) NULL,
    [ErrorCode] nvarchar(255) NULL,
    [Manifest] nvarchar(max) NULL,
    [CommandLine] nvarchar(max) NULL,
    [BaseVersions] nvarchar(max) NULL,
    [IsGeneric] int NULL,
    [IgnoreTimeLimit] int NULL
)
GO--
IF OBJECT_ID(N'[PackagePart]', N'U') IS NULL
CREATE TABLE [PackagePart] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [PackageID] int NULL,
    [Step] int NULL,
    [Part] int NULL,
    [FastKey] nvarchar(255) NULL,
    [FileKey] nvarchar(255) NULL,
    [FileName] nvarchar(255) NULL,
    [Version] nvarchar(255) NULL,
    [StepName] nvarchar(255) NULL,
    [Description] nvarchar(max) NULL,
    [TotalSize] bigint NULL,
    [DownloadSize] bigint NULL,
    [DownloadDate] datetime NULL,
    [PartStatus] int NULL,
    [FileURL] nvarchar(max) NULL,
    [ErrorCode] nvarchar(255) NULL
)
GO--
IF OBJECT_ID(N'[Upgrade]', N'U') IS NULL
CREATE TABLE [Upgrade] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FromVersion] nvarchar(255) NULL,
    [ToVersion] nvarchar(255) NULL,
    [UpgradeDate] datetime NULL,
    [UpgradeMode] int NULL,
    [ResultStatus] int NULL
)
GO--
IF OBJECT_ID(N'[CURUploadRequest]', N'U') IS NULL
CREATE TABLE [CURUploadRequest] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [TaskID] int NULL,
    [Status] int NULL,
    [ErrorCode] int NULL,
    [EncryptionKey] nvarchar(max) NULL,
    [InformationText] nvarchar(max) NULL,
    [IgnoreTimeLimit] int NULL
)
GO--
IF OBJECT_ID(N'[CURContent]', N'U') IS NULL
CREATE TABLE [CURContent] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [RequestID] int NULL,
    [ResultID] int NULL,
    [FileName] nvarchar(255) NULL,
    [Type] int NULL,
    [Status] int NULL,
    [ServerStatus] int NULL,
    [Size] bigint NULL,
    [UploadedSize] bigint NULL,
    [ChunkCount] int NULL,
    [LastFinishedChunkIndex] int NULL,
    [ExtProperties] nvarchar(max) NULL
)
GO--
IF OBJECT_ID(N'[Postbox]', N'U') IS NULL
CREATE TABLE [Postbox] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [MessageID] nvarchar(255) NULL,
    [TaskGuid] nvarchar(255) NULL,
    [MessageContent] nvarchar(max) NULL,
    [GenerationDateTime] datetime NULL
)
GO--
IF OBJECT_ID(N'[AlgoKey]', N'U') IS NULL
CREATE TABLE [AlgoKey] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [AlgoName] nvarchar(255) NULL,
    [EncryptKey] nvarchar(max) NULL,
    [EncryptIVector] nvarchar(max) NULL
)
