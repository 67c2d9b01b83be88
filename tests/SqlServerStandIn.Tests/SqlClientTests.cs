/*
 * Runs ADO.NET SqlClient against the SQL server whose port is given in
 * stubs/sqlserver/standin.json. The StandIn fixture is shared by the whole test class: it finds
 * that folder above the output folder, reads the port, and runs standin.sh start when nothing
 * accepts connections there. Each test opens its connection through Open, which drops and
 * recreates the test's own table, so identities restart at 1. The tests then cover typed
 * parameters and identity, commit and rollback, data adapter write-back, case-insensitive names,
 * and error reporting.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Xunit;

namespace SqlServerStandIn.Tests
{
    /// <summary>
    /// The SQL Server stand-in must run (bash stubs/sqlserver/standin.sh start, as build-and-test.sh does);
    /// when its port is closed, this starts it through the same script.
    /// </summary>
    public sealed class StandIn
    {
        /// <summary>
        /// Points at the StandInTests database with encryption turned off.
        /// </summary>
        public readonly string ConnectionString;

        public StandIn()
        {
            // Walks up with Path.GetDirectoryName, which returns null once the filesystem root is
            // passed.
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (dir != null && !File.Exists(Path.Combine(dir, "stubs", "sqlserver", "standin.sh"))) dir = Path.GetDirectoryName(dir);
            var stubs = Path.Combine(dir, "stubs", "sqlserver");
            // Reads the number after "Port": from standin.json. If there is no match,
            // int.Parse("") throws FormatException.
            var port = int.Parse(Regex.Match(File.ReadAllText(Path.Combine(stubs, "standin.json")), "\"Port\"\\s*:\\s*(\\d+)").Groups[1].Value);
            // The script runs only when the port does not answer. Its exit code is not checked,
            // and the connection string is built either way.
            if (!Answers(port))
            {
                using (var p = Process.Start(new ProcessStartInfo("bash", "\"" + Path.Combine(stubs, "standin.sh") + "\" start") { UseShellExecute = false }))
                    p.WaitForExit();
            }
            ConnectionString = "Data Source=127.0.0.1," + port + ";Initial Catalog=StandInTests;User ID=sa;Password=Stand1n!;Encrypt=false";
        }

        /// <summary>
        /// Any accepted TCP connect counts as running.
        /// </summary>
        static bool Answers(int port)
        {
            try { using (var c = new TcpClient()) { c.Connect("127.0.0.1", port); return true; } }
            catch (SocketException) { return false; }
        }
    }

    public class SqlClientTests : IClassFixture<StandIn>
    {
        readonly string _cs;
        public SqlClientTests(StandIn s) { _cs = s.ConnectionString; }

        /// <summary>
        /// Returns an open connection that the caller must dispose. Recreating the table is why the
        /// first two inserts return 1 and 2.
        /// </summary>
        SqlConnection Open(string table)
        {
            var c = new SqlConnection(_cs); c.Open();
            new SqlCommand("IF OBJECT_ID('dbo." + table + "') IS NOT NULL DROP TABLE [dbo].[" + table + "]\n" +
                "CREATE TABLE [dbo].[" + table + "] ([Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY, [Name] nvarchar(50) NOT NULL, [Active] bit NOT NULL, " +
                "[Amount] decimal(18,2) NULL, [Created] datetime NOT NULL DEFAULT (GETDATE()), [Key] uniqueidentifier NULL, [Blob] varbinary(max) NULL, [Notes] nvarchar(max) NULL)", c).ExecuteNonQuery();
            return c;
        }

        /// <summary>
        /// Fills every column except Id and Created, which gets the server default GETDATE(). The
        /// 5000-character Notes is longer than 4000 and size -1 means max, so the max types are
        /// exercised. SCOPE_IDENTITY comes back as decimal and is converted to int.
        /// </summary>
        static int Insert(SqlConnection c, string table, string name, SqlTransaction tx = null)
        {
            var cmd = new SqlCommand("INSERT INTO [dbo].[" + table + "] ([Name], [Active], [Amount], [Key], [Blob], [Notes]) VALUES (@Name, @Active, @Amount, @Key, @Blob, @Notes); SELECT SCOPE_IDENTITY()", c, tx);
            cmd.Parameters.Add("@Name", SqlDbType.NVarChar, 50).Value = name;
            cmd.Parameters.Add("@Active", SqlDbType.Bit).Value = true;
            cmd.Parameters.Add("@Amount", SqlDbType.Decimal).Value = 12.34m;
            cmd.Parameters.Add("@Key", SqlDbType.UniqueIdentifier).Value = new Guid("0f8fad5b-d9cb-469f-a165-70867728950e");
            cmd.Parameters.Add("@Blob", SqlDbType.VarBinary, -1).Value = new byte[] { 1, 2, 3 };
            cmd.Parameters.Add("@Notes", SqlDbType.NVarChar, -1).Value = new string('x', 5000);
            return Convert.ToInt32(cmd.ExecuteScalar());
        }

        [Fact]
        public void InsertWithParametersReturnsIdentityAndReadsTypedRow()
        {
            using (var c = Open("Items"))
            {
                Assert.Equal(1, Insert(c, "Items", "first"));
                Assert.Equal(2, Insert(c, "Items", "second"));
                var cmd = new SqlCommand("SELECT TOP (1) [Id], [Name], [Active], [Amount], [Created], [Key], [Blob], [Notes] FROM [dbo].[Items] WHERE [Name] = @n ORDER BY [Id] DESC", c);
                cmd.Parameters.AddWithValue("@n", "second");
                using (var r = cmd.ExecuteReader())
                {
                    Assert.True(r.Read());
                    Assert.Equal(2, r.GetInt32(0));
                    Assert.Equal("second", r.GetString(r.GetOrdinal("Name")));
                    Assert.True(r.GetBoolean(2));
                    Assert.Equal(12.34m, r.GetDecimal(3));
                    // Created is set by the server clock. Duration() allows a five-minute gap in
                    // either direction.
                    Assert.True((DateTime.Now - r.GetDateTime(4)).Duration() < TimeSpan.FromMinutes(5));
                    Assert.Equal(new Guid("0f8fad5b-d9cb-469f-a165-70867728950e"), r.GetGuid(5));
                    // The varbinary column is read through the indexer and cast to byte[].
                    Assert.Equal(new byte[] { 1, 2, 3 }, (byte[])r[6]);
                    Assert.Equal(5000, r.GetString(7).Length);
                    Assert.False(r.Read());
                }
            }
        }

        [Fact]
        public void CommitKeepsRowsAndRollbackDiscardsThem()
        {
            using (var c = Open("Moves"))
            {
                // The transaction is passed to Insert because a command on a connection with a
                // pending transaction must carry that transaction.
                using (var tx = c.BeginTransaction()) { Insert(c, "Moves", "kept", tx); tx.Commit(); }
                using (var tx = c.BeginTransaction()) { Insert(c, "Moves", "dropped", tx); tx.Rollback(); }
                // The two statements return two result sets, and Fill puts them into two tables.
                var names = new SqlDataAdapter("SELECT [Name] FROM [dbo].[Moves]; SELECT COUNT(*) AS [N] FROM [dbo].[Moves]", c);
                var ds = new DataSet(); names.Fill(ds);
                Assert.Equal(2, ds.Tables.Count);
                Assert.Equal("kept", ds.Tables[0].Rows[0]["Name"]);
                Assert.Equal(1, ds.Tables[1].Rows[0]["N"]);
            }
        }

        [Fact]
        public void DataAdapterWritesBackChangedAndAddedRows()
        {
            using (var c = Open("Sheet"))
            {
                Insert(c, "Sheet", "row1");
                var da = new SqlDataAdapter("SELECT [Id], [Name], [Active], [Created] FROM [dbo].[Sheet]", c);
                // The builder derives the INSERT and UPDATE commands from the SELECT, using the
                // primary key Id that the query includes.
                new SqlCommandBuilder(da);
                var dt = new DataTable(); da.Fill(dt);
                dt.Rows[0]["Name"] = "renamed";
                // Id is left null so that the server assigns the identity.
                dt.Rows.Add(null, "row2", false, new DateTime(2020, 1, 2, 3, 4, 5, 678));
                // One updated row plus one inserted row gives 2.
                Assert.Equal(2, da.Update(dt));
                var back = new DataTable();
                new SqlDataAdapter("SELECT [Name], [Created] FROM [dbo].[Sheet] ORDER BY [Id]", c).Fill(back);
                Assert.Equal("renamed", back.Rows[0]["Name"]);
                // 678 ms is 203.4 ticks of 1/300 s, which rounds to 203 ticks, or about 676.67 ms,
                // read back as 677.
                Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5, 677), back.Rows[1]["Created"]); // datetime keeps 1/300 s
            }
        }

        [Fact]
        public void UnbracketedNamesFindMixedCaseTablesInAnyCase()
        {
            using (var c = Open("MixedCase"))
            {
                Insert(c, "MixedCase", "found");
                // The unbracketed table and column names differ in case from the created ones, yet
                // still resolve.
                Assert.Equal("found", new SqlCommand("SELECT MIXEDCASE.name FROM mixedcase WHERE ACTIVE = 1 AND mixedCase.NAME = 'found'", c).ExecuteScalar());
            }
        }

        [Fact]
        public void BadStatementRaisesSqlException()
        {
            using (var c = new SqlConnection(_cs))
            {
                c.Open();
                var e = Assert.Throws<SqlException>(() => new SqlCommand("SELECT [Id] FROM [dbo].[NoSuchTable]", c).ExecuteScalar());
                // Checks the error number SqlClient reports.
                Assert.Equal(208, e.Number);
                // The same connection still runs commands after the error.
                Assert.Equal(1, new SqlCommand("SELECT 1", c).ExecuteScalar());
            }
        }
    }
}
