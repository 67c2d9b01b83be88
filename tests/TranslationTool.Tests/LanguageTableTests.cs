/*
 * Exercises the language table that SBOServerConnection keeps in database SBO-COMMON. Uploading a
 * language file inserts or updates its SCLC row, the listing flags rows whose version or patch
 * level differ from SINF, deleting removes one row, and connecting checks the SCLC layout first.
 * The StandIn fixture is created once for the class, and its tables are recreated before each
 * test. Each test writes its upload bytes to its own temporary file and deletes that file in
 * Dispose. A test connects, uploads through Upload, then checks the result through
 * GetLanguageTable or a raw query with StandIn.Scalar.
 */
using System;
using System.IO;
using System.Linq;
using SAP.JalbeVio.ResourceTools.TranslationTool;
using Xunit;

namespace TranslationTool.Tests
{
    // One class, so the tests run one after another on the shared SBO-COMMON tables.
    public class LanguageTableTests : IClassFixture<StandIn>, IDisposable
    {
        private readonly StandIn standIn;
        /// <summary>
        /// GetTempFileName creates the empty file at once; Upload overwrites it on every upload.
        /// </summary>
        private readonly string lrfPath = Path.GetTempFileName();

        public LanguageTableTests(StandIn standIn)
        {
            this.standIn = standIn;
            // All tests of the class share the fixture, so the tables are dropped and recreated
            // here to clear rows left by the previous test.
            standIn.ResetTables();
        }

        public void Dispose()
        {
            File.Delete(lrfPath);
        }

        private static SBOServerConnection Connect(StringWriter output = null)
        {
            // When no writer is passed, the progress text goes to a throwaway StringWriter.
            return SBOServerConnection.ConnectToServer(StandIn.Server, StandIn.User, StandIn.Password,
                new ActionProgress(output ?? new StringWriter()), false);
        }

        private void Upload(SBOServerConnection connection, int languageID, int? hotKeyID, byte[] content, string version, string PL)
        {
            // The bytes go through a real file because UploadLanguage reads a stream. The base ID
            // is fixed at 3 and the file name is built from the ID, so language 101 is stored as
            // "lang101.lrf".
            File.WriteAllBytes(lrfPath, content);
            using (var lrf = File.OpenRead(lrfPath))
                connection.UploadLanguage(languageID, 3, hotKeyID, lrf, "lang" + languageID + ".lrf", version, PL);
        }

        [Fact]
        public void UploadOfANewLanguageAddsItsRow()
        {
            var output = new StringWriter();
            SBOServerConnection connection = Connect(output);
            byte[] content = { 0x4C, 0x52, 0x46, 0x00, 0xFF, 0x10 };

            Upload(connection, 101, 7, content, "9.30", "PL05");

            SCLCRecord record = connection.GetLanguageTable().Single();
            Assert.Equal(101, record.languageID);
            Assert.Equal(3, record.baseID);
            Assert.Equal(7, record.hotKeyID);
            Assert.Equal("lang101.lrf", record.fileName);
            Assert.Equal("9.30", record.version);
            Assert.Equal("PL05", record.patchLevel);
            Assert.True(record.updated.HasValue);
            Assert.True(record.updatedTime.HasValue);
            // The image column is read back raw to show that the bytes were stored unchanged.
            Assert.Equal(content, (byte[])StandIn.Scalar("select [File] from SCLC where LangCode = 101"));
            // Connecting writes exactly these two progress lines, and the upload adds none.
            Assert.Equal("Connecting to server... OK" + Environment.NewLine + "Checking SBO-COMMON... OK" + Environment.NewLine, output.ToString());
            connection.Close();
        }

        [Fact]
        public void UploadOfALanguageAgainUpdatesItsRow()
        {
            SBOServerConnection connection = Connect();
            Upload(connection, 101, 7, new byte[] { 1, 2, 3 }, "9.20", "PL01");

            // Uploading the same ID again updates its one row. A null hot key clears the stored
            // one, and a null patch level is stored as an empty string rather than null.
            Upload(connection, 101, null, new byte[] { 4, 5 }, "9.30", null);

            SCLCRecord record = connection.GetLanguageTable().Single();
            Assert.Null(record.hotKeyID);
            Assert.Equal("9.30", record.version);
            Assert.Equal("", record.patchLevel);
            Assert.Equal(new byte[] { 4, 5 }, (byte[])StandIn.Scalar("select [File] from SCLC where LangCode = 101"));
            connection.Close();
        }

        [Fact]
        public void LanguageTableMarksRowsThatDontMatchTheInstalledVersionAsOutdated()
        {
            // The installed release is version 930 with patch level PL05. Language 1 matches it,
            // language 2 differs only in patch level and language 3 only in version. Either
            // difference marks a row outdated.
            StandIn.Execute("insert into SINF (Version, PatchLevel) values (930, 'PL05')");
            SBOServerConnection connection = Connect();
            Upload(connection, 1, null, new byte[] { 1 }, "9.30", "PL05");
            Upload(connection, 2, null, new byte[] { 2 }, "9.30", "PL04");
            Upload(connection, 3, null, new byte[] { 3 }, "9.20", "PL05");

            var outdated = connection.GetLanguageTable().ToDictionary(r => r.languageID, r => r.isOutdated);

            Assert.False(outdated[1]);
            Assert.True(outdated[2]);
            Assert.True(outdated[3]);
            connection.Close();
        }

        [Fact]
        public void DeleteOfALanguageRemovesOnlyItsRow()
        {
            SBOServerConnection connection = Connect();
            Upload(connection, 1, null, new byte[] { 1 }, "9.30", "PL05");
            Upload(connection, 2, null, new byte[] { 2 }, "9.30", "PL05");

            connection.DeleteLanguage(1);

            Assert.Equal(2, connection.GetLanguageTable().Single().languageID);
            connection.Close();
        }

        [Fact]
        public void ConnectionRefusesAnSclcTableWithOtherColumnsOrNone()
        {
            // Dropping the PatchLevel column leaves a table that exists but has different columns.
            // The connection refuses it with a structure error after printing the failed check
            // line.
            standIn.ResetTables(StandIn.SclcColumns.Replace(", PatchLevel nvarchar(20) NULL", ""));
            var output = new StringWriter();

            var wrongColumns = Assert.Throws<Exception>(() => Connect(output));

            Assert.Equal(Errors.errSCLCStructureNotCompatible, wrongColumns.Message);
            Assert.EndsWith("Checking SBO-COMMON... failed" + Environment.NewLine, output.ToString());

            // With no SCLC table at all, connecting fails with a different error.
            StandIn.Execute("DROP TABLE SCLC");
            var noTable = Assert.Throws<Exception>(() => Connect());
            Assert.Equal(Errors.errCustomTranslationNotSupported, noTable.Message);
        }
    }
}
