-- Studio: its users, sessions and logon settings.
IF OBJECT_ID(N'[S_User]', N'U') IS NULL
CREATE TABLE [S_User] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Name] nvarchar(255) NULL,
    [GroupName] int NULL,
    [Password] nvarchar(max) NULL,
    [Email] nvarchar(255) NULL,
    [FailedLogonCount] int NULL,
    [IsRequirePasswordReset] int NULL,
    [IsUserLock] int NULL,
    [PasswordModifyDate] datetime NULL,
    [LockDateTime] datetime NULL
)
GO--
IF OBJECT_ID(N'[S_Sessions]', N'U') IS NULL
CREATE TABLE [S_Sessions] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [SessionId] nvarchar(255) NULL,
    [Username] nvarchar(255) NULL,
    [LastActivityTime] datetime NULL
)
GO--
IF OBJECT_ID(N'[S_GeneralSettings]', N'U') IS NULL
CREATE TABLE [S_GeneralSettings] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [FailedLogonLimit] nvarchar(255) NULL,
    [PasswordExpiryDays] nvarchar(255) NULL,
    [HistoricalPasswordsCount] nvarchar(255) NULL,
    [InitialPasswordExpiry] nvarchar(255) NULL,
    [LogRetentionPeriodCount] nvarchar(255) NULL,
    [LockPermanently] nvarchar(255) NULL,
    [AutoUnlockTime] nvarchar(255) NULL
)
