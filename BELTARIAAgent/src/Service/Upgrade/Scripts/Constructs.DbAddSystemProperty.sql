-- Adds system property {0} with value {1} and description {2} unless it is already there.
INSERT INTO [SystemProperty] ([PropertyName], [PropertyValue], [Description])
SELECT N'{0}', N'{1}', N'{2}'
WHERE NOT EXISTS (SELECT 1 FROM [SystemProperty] WHERE [PropertyName] = N'{0}')
