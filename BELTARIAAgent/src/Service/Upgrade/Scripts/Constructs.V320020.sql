-- 3.2: the OpenID Connect client credential.
IF OBJECT_ID(N'[OidcCredential]', N'U') IS NULL
CREATE TABLE [OidcCredential] (
    [ID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [ClientId] nvarchar(255) NULL,
    [KeyPassword] nvarchar(max) NULL,
    [StorePassword] nvarchar(max) NULL,
    [JwtCredential] nvarchar(max) NULL
)
