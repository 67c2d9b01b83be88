-- 3.2: the users move from the configuration files into the database
-- (DatabaseUpdater copies them after the scripts for databases older than 320019).
IF OBJECT_ID(N'[User]', N'U') IS NULL
CREATE TABLE [User] (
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
IF OBJECT_ID(N'[RecentPassword]', N'U') IS NULL
CREATE TABLE [RecentPassword] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [Password] nvarchar(max) NULL,
    [CreateTime] datetime NULL
)
