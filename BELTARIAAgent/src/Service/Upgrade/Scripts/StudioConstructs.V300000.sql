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
GO--
-- The logon settings every getter of GeneralSettingsProvider reads (one row; the defaults of LogonConfig).
IF NOT EXISTS (SELECT * FROM [S_GeneralSettings])
INSERT INTO [S_GeneralSettings] ([FailedLogonLimit], [PasswordExpiryDays], [HistoricalPasswordsCount], [InitialPasswordExpiry], [LogRetentionPeriodCount], [LockPermanently], [AutoUnlockTime])
VALUES (N'3', N'30', N'5', N'30', N'90', N'True', N'15')
GO--
-- The first user: an administrator with no password that must be reset; its expired password date makes the
-- first log-on open the reset dialog, where the database credentials (ChangePassword) set its password.
IF NOT EXISTS (SELECT * FROM [S_User])
INSERT INTO [S_User] ([Name], [GroupName], [Password], [FailedLogonCount], [IsRequirePasswordReset], [IsUserLock], [PasswordModifyDate])
VALUES (N'admin', 0, N'', 0, 1, 0, '2000-01-01')
