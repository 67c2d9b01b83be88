-- Tables of the reporting database (BELTARIASrv), one per entity set of RSPSrvModel (WelriVel/Model).
-- Statements are separated by GO lines.
CREATE TABLE [dbo].[D_B1Versions] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [B1Version] nvarchar(max) NOT NULL,
    [B1Name] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_D_B1Versions] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[D_Country] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [CountryCode] nvarchar(max) NOT NULL,
    [CountryName] nvarchar(max) NOT NULL,
    [SAPRegion] nvarchar(max) NULL,
    CONSTRAINT [PK_D_Country] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[D_DBType] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DBVersion] nvarchar(max) NOT NULL,
    [DBType] nvarchar(max) NOT NULL,
    [OSVersion] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_D_DBType] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[D_DocumentType] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DocumentType] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_D_DocumentType] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[D_FormName] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [FormID] nvarchar(max) NOT NULL,
    [FormName] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_D_FormName] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[D_IssueList] (
    [IssueID] int IDENTITY(1,1) NOT NULL,
    [NoteNumber] nvarchar(max) NOT NULL,
    [TaskID] nvarchar(max) NOT NULL,
    [ShortText] nvarchar(max) NULL,
    CONSTRAINT [PK_D_IssueList] PRIMARY KEY ([IssueID])
);
GO
CREATE TABLE [dbo].[D_OSVersion] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [OSVersion] nvarchar(max) NOT NULL,
    [OSName] nvarchar(max) NOT NULL,
    [ServicePack] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_D_OSVersion] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[D_ServerProcess] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [ServerName] nvarchar(max) NOT NULL,
    [ApplicationTypeID] int NOT NULL,
    [ServerFullName] nvarchar(max) NOT NULL,
    [ServerVersion] nvarchar(max) NOT NULL,
    [ServerGUID] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_D_ServerProcess] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[D_StyleSheet] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [TaskID] nvarchar(max) NOT NULL,
    [SheetName] nvarchar(max) NOT NULL,
    [SheetContent] nvarchar(max) NULL,
    CONSTRAINT [PK_D_StyleSheet] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[D_SystemProperty] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [PropertyName] nvarchar(max) NOT NULL,
    [PropertyValue] nvarchar(max) NOT NULL,
    [Description] nvarchar(max) NULL,
    [Reserved1] nvarchar(max) NULL,
    [Reserved2] nvarchar(max) NULL,
    CONSTRAINT [PK_D_SystemProperty] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[D_TableCategories] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [TableID] nvarchar(max) NOT NULL,
    [Model] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_D_TableCategories] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[D_TaskAssignment] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [TaskID] nvarchar(max) NOT NULL,
    [SystemNumber] nvarchar(max) NOT NULL,
    [IsGeneric] bit NULL,
    [AssignmentDate] datetime NULL,
    CONSTRAINT [PK_D_TaskAssignment] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[D_TaskDefinition] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [TaskID] nvarchar(max) NOT NULL,
    [TaskName] nvarchar(max) NOT NULL,
    [Category] nvarchar(max) NULL,
    [Priority] nvarchar(max) NULL,
    [Version] int NULL,
    [FromSAP] bit NULL,
    [Auxilliary] nvarchar(max) NULL,
    [CreationTime] datetime NULL,
    [Owner] nvarchar(max) NULL,
    [TaskContent] nvarchar(max) NULL,
    [TaskStyleSheet] nvarchar(max) NULL,
    [Deleted] bit NULL,
    [Status] int NULL,
    CONSTRAINT [PK_D_TaskDefinition] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_Addon] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [DatabaseID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [AddonName] nvarchar(max) NOT NULL,
    [Namespace] nvarchar(max) NOT NULL,
    [AddonVersion] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_H_Addon] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_B1BizSettings] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [DatabaseID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [CompanyName] nvarchar(max) NOT NULL,
    [CompanyVersion] nvarchar(max) NOT NULL,
    [CompanyAddress] nvarchar(max) NOT NULL,
    [UseSegmentationAccounts] nvarchar(max) NULL,
    [AllowStockReleaseWithoutCostPrice] nvarchar(max) NULL,
    [BlockBelowNegativeQuantity] nvarchar(max) NULL,
    [ManageExpensesinDocuments] nvarchar(max) NULL,
    [ExchangeRatePosting] nvarchar(max) NULL,
    [SalesDownPaymentClearingAccount] nvarchar(max) NULL,
    [SalesRevenuesAccount] nvarchar(max) NULL,
    [SalesRevenuesForeign] nvarchar(max) NULL,
    [SalesRevenueEU] nvarchar(max) NULL,
    [SalesDownPaymentTaxOffsettingAccount] nvarchar(max) NULL,
    [PurchaseExpenseAccount] nvarchar(max) NULL,
    [PurchaseForeignExpenseAccount] nvarchar(max) NULL,
    [PurchaseEUExpenseAccount] nvarchar(max) NULL,
    [PurchaseDownPaymentClearingAccount] nvarchar(max) NULL,
    [PurchaseVarianceAccount] nvarchar(max) NULL,
    [PurchaseDownPaymentTaxOffsettingAccount] nvarchar(max) NULL,
    [GeneralCreditCardDepositFee] nvarchar(max) NULL,
    [ChartOfAccountsTemplate] nvarchar(max) NULL,
    [LocalCurrency] nvarchar(max) NULL,
    [SystemCurrency] nvarchar(max) NULL,
    [Localization] nvarchar(max) NULL,
    [StockValuationBy] nvarchar(max) NULL,
    [HandlePriceSystemPerWH] nvarchar(max) NULL,
    [GrossProfitBasePriceOrigin] nvarchar(max) NULL,
    [CalculateGP] nvarchar(max) NULL,
    [RoundingMethod] nvarchar(max) NULL,
    [DecimalAmounts] nvarchar(max) NULL,
    [DecimalPrices] nvarchar(max) NULL,
    [DecimalRates] nvarchar(max) NULL,
    [DecimalQuantities] nvarchar(max) NULL,
    [DecimalPercent] nvarchar(max) NULL,
    [DecimalUnits] nvarchar(max) NULL,
    [DecimalSeperator] nvarchar(max) NULL,
    [SalesEnableWT] nvarchar(max) NULL,
    [SalesDefaultWTCode] nvarchar(max) NULL,
    [SalesNiNumber] nvarchar(max) NULL,
    [SalesExpirationDate] nvarchar(max) NULL,
    [SalesCertificateNumber] nvarchar(max) NULL,
    [PurchaseWTEnabled] nvarchar(max) NULL,
    [PurchaseDefaultWTCode] nvarchar(max) NULL,
    [BSPInstalled] nvarchar(max) NULL,
    [DashboardIsONorOFF] nvarchar(max) NULL,
    [CockpitIsONorOFF] nvarchar(max) NULL,
    [BusinessPartnersCustomers] nvarchar(max) NULL,
    [BusinessPartnersSuppliers] nvarchar(max) NULL,
    [NumberOfTaxGroups] nvarchar(max) NULL,
    [NumberOfAlerts] nvarchar(max) NULL,
    [NumberOfActiveAlerts] nvarchar(max) NULL,
    [FiscalPeriods] nvarchar(max) NULL,
    [NumberOfUsers] nvarchar(max) NULL,
    [NumberOfSuperUsers] nvarchar(max) NULL,
    [NumberOfLicensedUsers] nvarchar(max) NULL,
    [NumberOfUDFs] nvarchar(max) NULL,
    [NumberOfUDTs] nvarchar(max) NULL,
    [NumberOfFormattedSearchesFMS] nvarchar(max) NULL,
    [NumberOfFMSWithAutoRefresh] nvarchar(max) NULL,
    [NumberOfFMSWithRegularAutoRefresh] nvarchar(max) NULL,
    [NumberOfCustomizedDocumentTemplates] nvarchar(max) NULL,
    [SolutionName] nvarchar(max) NULL,
    [SolutionIndustryName] nvarchar(max) NULL,
    [SolutionSpecificIndustryName] nvarchar(max) NULL,
    [SolutionVersion] nvarchar(max) NULL,
    [LastUpdate] nvarchar(max) NULL,
    [SoftwareVendor] nvarchar(max) NULL,
    [NameOfContactPerson] nvarchar(max) NULL,
    [EmailOfContactPerson] nvarchar(max) NULL,
    [PhoneOfContactPerson] nvarchar(max) NULL,
    [MobileIsOnNorOFF] nvarchar(max) NULL,
    [NumberOfMobileUsers] nvarchar(max) NULL,
    [PurchaseAccountsPostingSystem] bit NULL,
    [UDOCount] int NULL,
    [UDOCountWithNewDefaultForm] int NULL,
    [UDOCountWithDefaultForm] int NULL,
    [IsXLRUsed] bit NULL,
    [NumberOfXLRDefinition] int NULL,
    [ContinuousStock] nvarchar(max) NULL,
    [ActualCosting] nvarchar(max) NULL,
    [DataOwnershipEnabled] nvarchar(max) NULL,
    CONSTRAINT [PK_H_B1BizSettings] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_B1Inventory] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [DatabaseID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [Items] nvarchar(max) NOT NULL,
    [ItemsWithBatches] nvarchar(max) NOT NULL,
    [ItemsWithSerialNumbers] nvarchar(max) NOT NULL,
    [ItemsInWarehouses] nvarchar(max) NOT NULL,
    [ItemsSetGLAccountsByWarehouse] nvarchar(max) NOT NULL,
    [ItemsSetGLAccountsByItemGroup] nvarchar(max) NOT NULL,
    [ItemsSetGLAccountsByItem] nvarchar(max) NOT NULL,
    [ItemGroups] int NULL,
    [ItemsWithNegativeQuantity] int NULL,
    CONSTRAINT [PK_H_B1Inventory] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_B1UpdateHistory] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [DatabaseID] int NOT NULL,
    [Build] nvarchar(max) NOT NULL,
    [Type] nvarchar(max) NOT NULL,
    [UpdateDate] datetime NOT NULL,
    [PatchLevel] nvarchar(max) NOT NULL,
    [Algorithm] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_H_B1UpdateHistory] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_ContentUpload] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [CustomerID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [RequestName] nvarchar(max) NOT NULL,
    [Priority] nvarchar(max) NOT NULL,
    [Status] nvarchar(max) NOT NULL,
    [GUID] nvarchar(max) NOT NULL,
    [Note] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_H_ContentUpload] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_CustomerMasterData] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [CountryID] int NULL,
    [SystemNumber] nvarchar(max) NOT NULL,
    [CustomerName] nvarchar(max) NOT NULL,
    [InstallationNumber] nvarchar(max) NOT NULL,
    [HardwareKey] nvarchar(max) NULL,
    [UpdateOn] datetime NOT NULL,
    [UpdateBy] nvarchar(max) NOT NULL,
    [IBaseID] nvarchar(max) NULL,
    [B1Version] nvarchar(max) NOT NULL,
    [RSPVersion] nvarchar(max) NOT NULL,
    [SDKVersion] nvarchar(max) NOT NULL,
    [B1PatchLevel] nvarchar(max) NULL,
    [SSRCount] int NULL,
    [LastSSRDT] datetime NULL,
    [TaskCount] int NULL,
    [LastTaskDT] datetime NULL,
    CONSTRAINT [PK_H_CustomerMasterData] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_CustomizedSolution] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [TaskID] int NOT NULL,
    [IncidentNumber] nvarchar(max) NOT NULL,
    [ResultID] int NOT NULL,
    CONSTRAINT [PK_H_CustomizedSolution] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_DatabaseMasterData] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [DatabaseName] nvarchar(max) NOT NULL,
    [Type] nvarchar(max) NOT NULL,
    [DatabaseServerID] int NOT NULL,
    [Version] nvarchar(max) NOT NULL,
    [SystemType] nvarchar(max) NOT NULL,
    [DataFileSize] nvarchar(max) NOT NULL,
    [LogFileSize] nvarchar(max) NOT NULL,
    [RecoveryModel] nvarchar(max) NOT NULL,
    [Parametrization] nvarchar(max) NOT NULL,
    [Collation] nvarchar(max) NOT NULL,
    [AutoShrink] nvarchar(max) NULL,
    [CompatibilityLevel] nvarchar(max) NULL,
    [DatabaseFullPath] nvarchar(max) NULL,
    [Triggers] nvarchar(max) NULL,
    [LogFilePath] nvarchar(max) NULL,
    [DataAutoGrowth] nvarchar(max) NULL,
    [LogAutoGrowth] nvarchar(max) NULL,
    [BackupCount] nvarchar(max) NOT NULL,
    [LastBackupData] nvarchar(max) NULL,
    [LastBackupSize] nvarchar(max) NULL,
    CONSTRAINT [PK_H_DatabaseMasterData] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_DatabaseServerMasterData] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [CustomerID] int NOT NULL,
    [DatabaseType] nvarchar(max) NOT NULL,
    [Version] nvarchar(max) NOT NULL,
    [Language] nvarchar(max) NOT NULL,
    [MemoryAllocated] nvarchar(max) NOT NULL,
    [Collation] nvarchar(max) NOT NULL,
    [DefaultIndexFillFactor] nvarchar(max) NOT NULL,
    [MinimumServerMemory] nvarchar(max) NOT NULL,
    [MaximumServerMemory] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_H_DatabaseServerMasterData] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_DiskSpace] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [CustomerID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [ServerOrClient] nvarchar(max) NULL,
    [MachineName] nvarchar(max) NOT NULL,
    [Drive] nvarchar(max) NOT NULL,
    [TotalSize] nvarchar(max) NOT NULL,
    [UsedSpace] nvarchar(max) NOT NULL,
    [FreeSpace] nvarchar(max) NOT NULL,
    [FreeSpacePercentage] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_H_DiskSpace] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_DocumentStatistics] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [DatabaseID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [DocumentID] int NOT NULL,
    [Count] nvarchar(max) NULL,
    [MinLines] nvarchar(max) NULL,
    [MaxLines] nvarchar(max) NULL,
    [AvgLines] nvarchar(max) NULL,
    [UDFs] nvarchar(max) NULL,
    [UDFsInLines] nvarchar(max) NULL,
    [UDFsSize] nvarchar(max) NULL,
    [NoneBasedDocument] nvarchar(max) NULL,
    [BasedDocument] nvarchar(max) NULL,
    CONSTRAINT [PK_H_DocumentStatistics] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_FixingResult] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [DatabaseID] int NOT NULL,
    [TaskID] int NOT NULL,
    [HealthCheckResult] nvarchar(max) NOT NULL,
    [IssueFoundBeforeFixing] nvarchar(max) NULL,
    [FixingResult] nvarchar(max) NULL,
    [ResultID] int NULL,
    CONSTRAINT [PK_H_FixingResult] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_HardwareInformation] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [CustomerID] int NOT NULL,
    [UpdateDate] datetime NOT NULL,
    [MachineName] nvarchar(max) NOT NULL,
    [IsB1Server] nvarchar(max) NOT NULL,
    [OperationSystem] nvarchar(max) NOT NULL,
    [OSVersion] nvarchar(max) NOT NULL,
    [HardwareType] nvarchar(max) NOT NULL,
    [CPUType] nvarchar(max) NOT NULL,
    [NumberOfCPUs] nvarchar(max) NOT NULL,
    [Memory] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_H_HardwareInformation] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_HealthCheckOnStepLevel] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [ResultID] int NOT NULL,
    [StepName] nvarchar(max) NOT NULL,
    [StepResult] nvarchar(max) NOT NULL,
    [IssueID] int NULL,
    CONSTRAINT [PK_H_HealthCheckOnStepLevel] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_IVIVerification] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseID] int NOT NULL,
    [IVI_Verification_Result] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_H_IVIVerification] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_InventoryAccountsSetupCheck] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseID] int NOT NULL,
    [PerpetualInventory] nvarchar(max) NOT NULL,
    [Localization] nvarchar(max) NOT NULL,
    [OACPRecordCount] int NOT NULL,
    [OWHSRecordCount] int NOT NULL,
    [OITBRecordCount] int NOT NULL,
    [OITWRecordCount] int NOT NULL,
    [OITMRecordCount] int NOT NULL,
    [OITMwithAccountsbyWarehouse] int NOT NULL,
    [OITMwithAccountsbyItemGroup] int NOT NULL,
    [OITMwithAccountsbyItem] int NOT NULL,
    [OWHSAcctSetupOtherThanOACP] int NOT NULL,
    [OITBAcctSetupOtherThanOACP] int NOT NULL,
    [OITWAcctSetupOtherThanOACP] int NOT NULL,
    [IndicatedCase] nvarchar(max) NOT NULL,
    [OITMWithAccountsbyWarehousebutCustomizedinOITW] int NOT NULL,
    [OITMWithAccountsbyItemGroupbutCustomizedinOITW] int NOT NULL,
    CONSTRAINT [PK_H_InventoryAccountsSetupCheck] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_LastRunOfDataArchive] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [DatabaseID] int NOT NULL,
    [Timestamp] nvarchar(max) NOT NULL,
    [DuePeriod] nvarchar(max) NOT NULL,
    [Items] nvarchar(max) NOT NULL,
    [DatetimeOfLastArchiving] nvarchar(max) NOT NULL,
    [DBReduction] nvarchar(max) NOT NULL,
    [DBReductionPercentage] nvarchar(max) NOT NULL,
    [PerformedBy] nvarchar(max) NOT NULL,
    [ApplicationVersion] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_H_LastRunOfDataArchive] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_LastRunOfIVI] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [DatabaseID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [UserName] nvarchar(max) NOT NULL,
    [EnableRun] nvarchar(max) NOT NULL,
    [EnabledOn] nvarchar(max) NOT NULL,
    [EnabledFor] nvarchar(max) NOT NULL,
    [EnableUpdate] nvarchar(max) NOT NULL,
    [IgnorePreviousUpdate] nvarchar(max) NOT NULL,
    [IsOILMUpdated] nvarchar(max) NOT NULL,
    [ObjectIDOfMessageSource] nvarchar(max) NOT NULL,
    [LastCheckedOILMMessage] nvarchar(max) NOT NULL,
    [LastBuildMessageDate] nvarchar(max) NOT NULL,
    [LastHandledOILMMessage] nvarchar(max) NOT NULL,
    [ApplicationVersion] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_H_LastRunOfIVI] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_Networking] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [CustomerID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [MachineName] nvarchar(max) NOT NULL,
    [NumberOfNICInstalled] nvarchar(max) NOT NULL,
    [NumberOfPortsOpening] nvarchar(max) NOT NULL,
    [VPNOrBroadband] nvarchar(max) NOT NULL,
    [NetworkType] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_H_Networking] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_NumberOfFMS] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [DatabaseID] int NOT NULL,
    [FormID] nvarchar(max) NOT NULL,
    [Count] nvarchar(max) NULL,
    CONSTRAINT [PK_H_NumberOfFMS] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_RSPStatus] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [CustomerID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [DatabaseConnection] nvarchar(max) NOT NULL,
    [EMailConnection] nvarchar(max) NOT NULL,
    [SAPConnection] nvarchar(max) NOT NULL,
    [CheckForNewContent] nvarchar(max) NOT NULL,
    [UploadResultToSAP] nvarchar(max) NOT NULL,
    [TasksToBeApproved] nvarchar(max) NOT NULL,
    [RejectedTasks] nvarchar(max) NOT NULL,
    [ResultsToBeApproved] nvarchar(max) NOT NULL,
    [RejectedResults] nvarchar(max) NOT NULL,
    [ApprovedResultsToBeSentToSAP] nvarchar(max) NOT NULL,
    [CorrectionToBePerformed] nvarchar(max) NOT NULL,
    [HealthChecksIndicatingIssue] nvarchar(max) NOT NULL,
    [RSPDatabaseSize] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_H_RSPStatus] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_RawResult] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [DatabaseID] int NULL,
    [TaskID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [RSPVersion] nvarchar(max) NOT NULL,
    [ResultStatus] nvarchar(max) NOT NULL,
    [XmlData] nvarchar(max) NOT NULL,
    [HtmlFilePath] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_H_RawResult] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_SoftwareUpdates] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [CustomerID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [SoftwareName] nvarchar(max) NOT NULL,
    [Version] nvarchar(max) NOT NULL,
    [PackageType] nvarchar(max) NOT NULL,
    [Status] nvarchar(max) NOT NULL,
    [DownloadDate] datetime NOT NULL,
    [Note] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_H_SoftwareUpdates] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_SystemOverviewStatus] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [DatabaseID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [Overall] nvarchar(max) NOT NULL,
    [SAPJalbeVioSoftware] nvarchar(max) NOT NULL,
    [DatabaseInformation] nvarchar(max) NOT NULL,
    [HardwareAndOSInformation] nvarchar(max) NOT NULL,
    [RemoteSupportPlatform] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_H_SystemOverviewStatus] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_TaskMasterData] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [TaskGUID] nvarchar(max) NOT NULL,
    [CustomerID] int NOT NULL,
    [Version] nvarchar(max) NOT NULL,
    [Priority] nvarchar(max) NOT NULL,
    [Category] nvarchar(max) NOT NULL,
    [TaskName] nvarchar(max) NOT NULL,
    [Provider] nvarchar(max) NULL,
    CONSTRAINT [PK_H_TaskMasterData] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_UDFStatistics] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [DatabaseID] int NULL,
    [Timestamp] datetime NOT NULL,
    [TableID] nvarchar(max) NULL,
    [UDFCount] nvarchar(max) NULL,
    [UDFTotalSize] nvarchar(max) NULL,
    CONSTRAINT [PK_H_UDFStatistics] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[H_UserStatistics] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [S_ID] int NOT NULL,
    [DatabaseID] int NULL,
    [Timestamp] datetime NOT NULL,
    [NumberOfUsers] nvarchar(max) NULL,
    [NumberOfSuperusers] nvarchar(max) NULL,
    [NumberOfLicensedUsers] nvarchar(max) NULL,
    [NumberOfMobileUsers] nvarchar(max) NULL,
    CONSTRAINT [PK_H_UserStatistics] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[IBase_CustomerMasterData] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [IBaseNumber] nvarchar(max) NOT NULL,
    [PartnerNumber] nvarchar(max) NOT NULL,
    [CustomerNumber] nvarchar(max) NOT NULL,
    [CustomerName] nvarchar(max) NOT NULL,
    [CustomerCountryID] nvarchar(max) NOT NULL,
    [InstallationNumber] nvarchar(max) NULL,
    [SystemNumber] nvarchar(max) NULL,
    CONSTRAINT [PK_IBase_CustomerMasterData] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[IBase_PartnerMasterData] (
    [PartnerNumber] nvarchar(128) NOT NULL,
    [PartnerName] nvarchar(max) NOT NULL,
    [MarketUnit] nvarchar(max) NOT NULL,
    [CountryID] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_IBase_PartnerMasterData] PRIMARY KEY ([PartnerNumber])
);
GO
CREATE TABLE [dbo].[S_Addon] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [AddonName] nvarchar(max) NOT NULL,
    [Namespace] nvarchar(max) NOT NULL,
    [AddonVersion] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_S_Addon] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_B1BizSettings] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [CompanyName] nvarchar(max) NOT NULL,
    [CompanyVersion] nvarchar(max) NOT NULL,
    [CompanyAddress] nvarchar(max) NOT NULL,
    [UseSegmentationAccounts] nvarchar(max) NULL,
    [AllowStockReleaseWithoutCostPrice] nvarchar(max) NULL,
    [BlockBelowNegativeQuantity] nvarchar(max) NULL,
    [ManageExpensesinDocuments] nvarchar(max) NULL,
    [ExchangeRatePosting] nvarchar(max) NULL,
    [SalesDownPaymentClearingAccount] nvarchar(max) NULL,
    [SalesRevenuesAccount] nvarchar(max) NULL,
    [SalesRevenuesForeign] nvarchar(max) NULL,
    [SalesRevenueEU] nvarchar(max) NULL,
    [SalesDownPaymentTaxOffsettingAccount] nvarchar(max) NULL,
    [PurchaseExpenseAccount] nvarchar(max) NULL,
    [PurchaseForeignExpenseAccount] nvarchar(max) NULL,
    [PurchaseEUExpenseAccount] nvarchar(max) NULL,
    [PurchaseDownPaymentClearingAccount] nvarchar(max) NULL,
    [PurchaseVarianceAccount] nvarchar(max) NULL,
    [PurchaseDownPaymentTaxOffsettingAccount] nvarchar(max) NULL,
    [GeneralCreditCardDepositFee] nvarchar(max) NULL,
    [ChartOfAccountsTemplate] nvarchar(max) NULL,
    [LocalCurrency] nvarchar(max) NULL,
    [SystemCurrency] nvarchar(max) NULL,
    [Localization] nvarchar(max) NULL,
    [StockValuationBy] nvarchar(max) NULL,
    [HandlePriceSystemPerWH] nvarchar(max) NULL,
    [GrossProfitBasePriceOrigin] nvarchar(max) NULL,
    [CalculateGP] nvarchar(max) NULL,
    [RoundingMethod] nvarchar(max) NULL,
    [DecimalAmounts] nvarchar(max) NULL,
    [DecimalPrices] nvarchar(max) NULL,
    [DecimalRates] nvarchar(max) NULL,
    [DecimalQuantities] nvarchar(max) NULL,
    [DecimalPercent] nvarchar(max) NULL,
    [DecimalUnits] nvarchar(max) NULL,
    [DecimalSeperator] nvarchar(max) NULL,
    [SalesEnableWT] nvarchar(max) NULL,
    [SalesDefaultWTCode] nvarchar(max) NULL,
    [SalesNiNumber] nvarchar(max) NULL,
    [SalesExpirationDate] nvarchar(max) NULL,
    [SalesCertificateNumber] nvarchar(max) NULL,
    [PurchaseWTEnabled] nvarchar(max) NULL,
    [PurchaseDefaultWTCode] nvarchar(max) NULL,
    [BSPInstalled] nvarchar(max) NULL,
    [DashboardIsONorOFF] nvarchar(max) NULL,
    [CockpitIsONorOFF] nvarchar(max) NULL,
    [BusinessPartnersCustomers] nvarchar(max) NULL,
    [BusinessPartnersSuppliers] nvarchar(max) NULL,
    [NumberOfTaxGroups] nvarchar(max) NULL,
    [NumberOfAlerts] nvarchar(max) NULL,
    [NumberOfActiveAlerts] nvarchar(max) NULL,
    [FiscalPeriods] nvarchar(max) NULL,
    [NumberOfUsers] nvarchar(max) NULL,
    [NumberOfSuperUsers] nvarchar(max) NULL,
    [NumberOfLicensedUsers] nvarchar(max) NULL,
    [NumberOfUDFs] nvarchar(max) NULL,
    [NumberOfUDTs] nvarchar(max) NULL,
    [NumberOfFormattedSearchesFMS] nvarchar(max) NULL,
    [NumberOfFMSWithAutoRefresh] nvarchar(max) NULL,
    [NumberOfFMSWithRegularAutoRefresh] nvarchar(max) NULL,
    [NumberOfCustomizedDocumentTemplates] nvarchar(max) NULL,
    [SolutionName] nvarchar(max) NULL,
    [SolutionIndustryName] nvarchar(max) NULL,
    [SolutionSpecificIndustryName] nvarchar(max) NULL,
    [SolutionVersion] nvarchar(max) NULL,
    [LastUpdate] nvarchar(max) NULL,
    [SoftwareVendor] nvarchar(max) NULL,
    [NameOfContactPerson] nvarchar(max) NULL,
    [EmailOfContactPerson] nvarchar(max) NULL,
    [PhoneOfContactPerson] nvarchar(max) NULL,
    [MobileIsOnNorOFF] nvarchar(max) NULL,
    [NumberOfMobileUsers] nvarchar(max) NULL,
    [PurchaseAccountsPostingSystem] bit NULL,
    [UDOCount] int NULL,
    [UDOCountWithNewDefaultForm] int NULL,
    [UDOCountWithDefaultForm] int NULL,
    [IsXLRUsed] bit NULL,
    [NumberOfXLRDefinition] int NULL,
    [ContinuousStock] nvarchar(max) NULL,
    [ActualCosting] nvarchar(max) NULL,
    [DataOwnershipEnabled] nvarchar(max) NULL,
    CONSTRAINT [PK_S_B1BizSettings] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_B1Inventory] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [Items] nvarchar(max) NOT NULL,
    [ItemsWithBatches] nvarchar(max) NOT NULL,
    [ItemsWithSerialNumbers] nvarchar(max) NOT NULL,
    [ItemsInWarehouses] nvarchar(max) NOT NULL,
    [ItemsSetGLAccountsByWarehouse] nvarchar(max) NOT NULL,
    [ItemsSetGLAccountsByItemGroup] nvarchar(max) NOT NULL,
    [ItemsSetGLAccountsByItem] nvarchar(max) NOT NULL,
    [ItemGroups] int NULL,
    [ItemsWithNegativeQuantity] int NULL,
    CONSTRAINT [PK_S_B1Inventory] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_B1UpdateHistory] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseID] int NOT NULL,
    [Build] nvarchar(max) NOT NULL,
    [Type] nvarchar(max) NOT NULL,
    [UpdateDate] datetime NOT NULL,
    [PatchLevel] nvarchar(max) NOT NULL,
    [Algorithm] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_S_B1UpdateHistory] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_ContentUpload] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [CustomerID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [RequestName] nvarchar(max) NOT NULL,
    [Priority] nvarchar(max) NOT NULL,
    [Status] nvarchar(max) NOT NULL,
    [GUID] nvarchar(max) NOT NULL,
    [Note] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_S_ContentUpload] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_CustomerMasterData] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [CountryID] int NULL,
    [SystemNumber] nvarchar(max) NOT NULL,
    [CustomerName] nvarchar(max) NOT NULL,
    [InstallationNumber] nvarchar(max) NOT NULL,
    [HardwareKey] nvarchar(max) NULL,
    [UpdateOn] datetime NOT NULL,
    [UpdateBy] nvarchar(max) NOT NULL,
    [IBaseID] int NULL,
    [B1Version] nvarchar(max) NOT NULL,
    [RSPVersion] nvarchar(max) NOT NULL,
    [SDKVersion] nvarchar(max) NOT NULL,
    [B1PatchLevel] nvarchar(max) NULL,
    [SSRCount] int NULL,
    [LastSSRDT] datetime NULL,
    [TaskCount] int NULL,
    [LastTaskDT] datetime NULL,
    CONSTRAINT [PK_S_CustomerMasterData] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_CustomizedSolution] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [TaskID] int NOT NULL,
    [IncidentNumber] nvarchar(max) NOT NULL,
    [ResultID] int NOT NULL,
    CONSTRAINT [PK_S_CustomizedSolution] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_DatabaseMasterData] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseName] nvarchar(max) NOT NULL,
    [Type] nvarchar(max) NOT NULL,
    [DatabaseServerID] int NOT NULL,
    [Version] nvarchar(max) NOT NULL,
    [SystemType] nvarchar(max) NOT NULL,
    [DataFileSize] nvarchar(max) NOT NULL,
    [LogFileSize] nvarchar(max) NOT NULL,
    [RecoveryModel] nvarchar(max) NOT NULL,
    [Parametrization] nvarchar(max) NOT NULL,
    [Collation] nvarchar(max) NOT NULL,
    [AutoShrink] nvarchar(max) NULL,
    [CompatibilityLevel] nvarchar(max) NULL,
    [DatabaseFullPath] nvarchar(max) NULL,
    [Triggers] nvarchar(max) NULL,
    [LogFilePath] nvarchar(max) NULL,
    [DataAutoGrowth] nvarchar(max) NULL,
    [LogAutoGrowth] nvarchar(max) NULL,
    [BackupCount] nvarchar(max) NOT NULL,
    [LastBackupData] nvarchar(max) NULL,
    [LastBackupSize] nvarchar(max) NULL,
    CONSTRAINT [PK_S_DatabaseMasterData] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_DatabaseServerMasterData] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [CustomerID] int NOT NULL,
    [DatabaseType] nvarchar(max) NOT NULL,
    [Version] nvarchar(max) NOT NULL,
    [Language] nvarchar(max) NOT NULL,
    [MemoryAllocated] nvarchar(max) NOT NULL,
    [Collation] nvarchar(max) NOT NULL,
    [DefaultIndexFillFactor] nvarchar(max) NOT NULL,
    [MinimumServerMemory] nvarchar(max) NOT NULL,
    [MaximumServerMemory] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_S_DatabaseServerMasterData] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_DiskSpace] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [CustomerID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [ServerOrClient] nvarchar(max) NULL,
    [MachineName] nvarchar(max) NOT NULL,
    [Drive] nvarchar(max) NOT NULL,
    [TotalSize] nvarchar(max) NOT NULL,
    [UsedSpace] nvarchar(max) NOT NULL,
    [FreeSpace] nvarchar(max) NOT NULL,
    [FreeSpacePercentage] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_S_DiskSpace] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_DocumentStatistics] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [DocumentID] int NOT NULL,
    [Count] nvarchar(max) NULL,
    [MinLines] nvarchar(max) NULL,
    [MaxLines] nvarchar(max) NULL,
    [AvgLines] nvarchar(max) NULL,
    [UDFs] nvarchar(max) NULL,
    [UDFsInLines] nvarchar(max) NULL,
    [UDFsSize] nvarchar(max) NULL,
    [NoneBasedDocument] nvarchar(max) NULL,
    [BasedDocument] nvarchar(max) NULL,
    CONSTRAINT [PK_S_DocumentStatistics] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_FixingResult] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseID] int NOT NULL,
    [TaskID] int NOT NULL,
    [HealthCheckResult] nvarchar(max) NOT NULL,
    [IssueFoundBeforeFixing] nvarchar(max) NULL,
    [FixingResult] nvarchar(max) NULL,
    [ResultID] int NULL,
    CONSTRAINT [PK_S_FixingResult] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_HardwareInformation] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [CustomerID] int NOT NULL,
    [UpdateDate] datetime NOT NULL,
    [MachineName] nvarchar(max) NOT NULL,
    [IsB1Server] nvarchar(max) NOT NULL,
    [OperationSystem] nvarchar(max) NOT NULL,
    [OSVersion] nvarchar(max) NOT NULL,
    [HardwareType] nvarchar(max) NOT NULL,
    [CPUType] nvarchar(max) NOT NULL,
    [NumberOfCPUs] nvarchar(max) NOT NULL,
    [Memory] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_S_HardwareInformation] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_HealthCheckOnStepLevel] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [ResultID] int NOT NULL,
    [StepName] nvarchar(max) NOT NULL,
    [StepResult] nvarchar(max) NOT NULL,
    [IssueID] int NULL,
    CONSTRAINT [PK_S_HealthCheckOnStepLevel] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_IVIVerification] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseID] int NOT NULL,
    [IVI_Verification_Result] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_S_IVIVerification] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_InventoryAccountsSetupCheck] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseID] int NOT NULL,
    [PerpetualInventory] nvarchar(max) NOT NULL,
    [Localization] nvarchar(max) NOT NULL,
    [OACPRecordCount] int NOT NULL,
    [OWHSRecordCount] int NOT NULL,
    [OITBRecordCount] int NOT NULL,
    [OITWRecordCount] int NOT NULL,
    [OITMRecordCount] int NOT NULL,
    [OITMwithAccountsbyWarehouse] int NOT NULL,
    [OITMwithAccountsbyItemGroup] int NOT NULL,
    [OITMwithAccountsbyItem] int NOT NULL,
    [OWHSAcctSetupOtherThanOACP] int NOT NULL,
    [OITBAcctSetupOtherThanOACP] int NOT NULL,
    [OITWAcctSetupOtherThanOACP] int NOT NULL,
    [IndicatedCase] nvarchar(max) NOT NULL,
    [OITMWithAccountsbyWarehousebutCustomizedinOITW] int NOT NULL,
    [OITMWithAccountsbyItemGroupbutCustomizedinOITW] int NOT NULL,
    CONSTRAINT [PK_S_InventoryAccountsSetupCheck] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_LastRunOfDataArchive] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseID] int NOT NULL,
    [Timestamp] nvarchar(max) NOT NULL,
    [DuePeriod] nvarchar(max) NOT NULL,
    [Items] nvarchar(max) NOT NULL,
    [DatetimeOfLastArchiving] nvarchar(max) NOT NULL,
    [DBReduction] nvarchar(max) NOT NULL,
    [DBReductionPercentage] nvarchar(max) NOT NULL,
    [PerformedBy] nvarchar(max) NOT NULL,
    [ApplicationVersion] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_S_LastRunOfDataArchive] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_LastRunOfIVI] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [UserName] nvarchar(max) NOT NULL,
    [EnableRun] nvarchar(max) NOT NULL,
    [EnabledOn] nvarchar(max) NOT NULL,
    [EnabledFor] nvarchar(max) NOT NULL,
    [EnableUpdate] nvarchar(max) NOT NULL,
    [IgnorePreviousUpdate] nvarchar(max) NOT NULL,
    [IsOILMUpdated] nvarchar(max) NOT NULL,
    [ObjectIDOfMessageSource] nvarchar(max) NOT NULL,
    [LastCheckedOILMMessage] nvarchar(max) NOT NULL,
    [LastBuildMessageDate] nvarchar(max) NOT NULL,
    [LastHandledOILMMessage] nvarchar(max) NOT NULL,
    [ApplicationVersion] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_S_LastRunOfIVI] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_Networking] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [CustomerID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [MachineName] nvarchar(max) NOT NULL,
    [NumberOfNICInstalled] nvarchar(max) NOT NULL,
    [NumberOfPortsOpening] nvarchar(max) NOT NULL,
    [VPNOrBroadband] nvarchar(max) NOT NULL,
    [NetworkType] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_S_Networking] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_NumberOfFMS] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseID] int NOT NULL,
    [FormID] nvarchar(max) NOT NULL,
    [Count] nvarchar(max) NULL,
    CONSTRAINT [PK_S_NumberOfFMS] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_RSPStatus] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [CustomerID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [DatabaseConnection] nvarchar(max) NOT NULL,
    [EMailConnection] nvarchar(max) NOT NULL,
    [SAPConnection] nvarchar(max) NOT NULL,
    [CheckForNewContent] nvarchar(max) NOT NULL,
    [UploadResultToSAP] nvarchar(max) NOT NULL,
    [TasksToBeApproved] nvarchar(max) NOT NULL,
    [RejectedTasks] nvarchar(max) NOT NULL,
    [ResultsToBeApproved] nvarchar(max) NOT NULL,
    [RejectedResults] nvarchar(max) NOT NULL,
    [ApprovedResultsToBeSentToSAP] nvarchar(max) NOT NULL,
    [CorrectionToBePerformed] nvarchar(max) NOT NULL,
    [HealthChecksIndicatingIssue] nvarchar(max) NOT NULL,
    [RSPDatabaseSize] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_S_RSPStatus] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_SoftwareUpdates] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [CustomerID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [SoftwareName] nvarchar(max) NOT NULL,
    [Version] nvarchar(max) NOT NULL,
    [PackageType] nvarchar(max) NOT NULL,
    [Status] nvarchar(max) NOT NULL,
    [DownloadDate] datetime NOT NULL,
    [Note] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_S_SoftwareUpdates] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_SystemOverviewStatus] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [Overall] nvarchar(max) NOT NULL,
    [SAPJalbeVioSoftware] nvarchar(max) NOT NULL,
    [DatabaseInformation] nvarchar(max) NOT NULL,
    [HardwareAndOSInformation] nvarchar(max) NOT NULL,
    [RemoteSupportPlatform] nvarchar(max) NOT NULL,
    CONSTRAINT [PK_S_SystemOverviewStatus] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_TaskMasterData] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [TaskGUID] nvarchar(max) NOT NULL,
    [CustomerID] int NOT NULL,
    [Version] nvarchar(max) NOT NULL,
    [Priority] nvarchar(max) NOT NULL,
    [Category] nvarchar(max) NOT NULL,
    [TaskName] nvarchar(max) NOT NULL,
    [Provider] nvarchar(max) NULL,
    CONSTRAINT [PK_S_TaskMasterData] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_UDFStatistics] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [TableID] nvarchar(max) NULL,
    [UDFCount] nvarchar(max) NULL,
    [UDFTotalSize] nvarchar(max) NULL,
    CONSTRAINT [PK_S_UDFStatistics] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[S_UserStatistics] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [NumberOfUsers] nvarchar(max) NULL,
    [NumberOfSuperusers] nvarchar(max) NULL,
    [NumberOfLicensedUsers] nvarchar(max) NULL,
    [NumberOfMobileUsers] nvarchar(max) NULL,
    CONSTRAINT [PK_S_UserStatistics] PRIMARY KEY ([ID])
);
GO
CREATE TABLE [dbo].[T_RawResult] (
    [ID] int IDENTITY(1,1) NOT NULL,
    [DatabaseID] int NULL,
    [TaskID] int NOT NULL,
    [Timestamp] datetime NOT NULL,
    [RSPVersion] nvarchar(max) NOT NULL,
    [ResultStatus] nvarchar(max) NOT NULL,
    [XmlData] nvarchar(max) NOT NULL,
    [HtmlFilePath] nvarchar(max) NULL,
    [BinaryFileName] nvarchar(max) NULL,
    [BinaryData] varbinary(max) NULL,
    CONSTRAINT [PK_T_RawResult] PRIMARY KEY ([ID])
);
GO
