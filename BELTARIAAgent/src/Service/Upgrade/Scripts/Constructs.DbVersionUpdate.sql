-- Records the database version {0} as system property sys.db_version.
UPDATE [SystemProperty] SET [PropertyValue] = N'{0}' WHERE [PropertyName] = N'sys.db_version'
GO--
INSERT INTO [SystemProperty] ([PropertyName], [PropertyValue], [Description])
SELECT N'sys.db_version', N'{0}', N'Version of the agent database'
WHERE NOT EXISTS (SELECT 1 FROM [SystemProperty] WHERE [PropertyName] = N'sys.db_version')
