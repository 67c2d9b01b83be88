/*
 * Opens an ODBC connection to the SBO-COMMON database on either SAP HANA or SQL Server, checks
 * that its SCLC table can be queried and has an exact expected column layout, and then lets
 * callers list, delete and upload per-language rows in that table. ConnectToServer is the only way
 * to get an instance, and it returns one only after every check has passed. The dialect flag is
 * static, so each ConnectToServer call sets the SQL dialect for all instances. GetReader and
 * ExecuteQuery both run CheckConnection first, so after Close any method that goes through them
 * throws errSQLNoConnection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.IO;

using System.Data.Odbc;

namespace SAP.JalbeVio.ResourceTools.TranslationTool
{
    class SBOServerConnection
    {
        private string server;
        private string user;
        private string password;

        private OdbcConnection connection;

        /// <summary>
        /// Static, not per instance: the last ConnectToServer call decides the dialect that every
        /// instance uses in UploadLanguage and in the column check.
        /// </summary>
        private static bool isHANA;

        /// <summary>
        /// Private so that callers must go through ConnectToServer, which fills the fields and
        /// validates the table.
        /// </summary>
        private SBOServerConnection()
        {
        }

        /// <summary>
        /// Runs three steps in order: connect, probe SCLC, then compare its columns. Each step
        /// reports to progress and marks it Failed before throwing, so the caller always sees the
        /// action finished.
        /// </summary>
        public static SBOServerConnection ConnectToServer(string server_in,
                                                          string user_in,
                                                          string password_in,
                                                          ActionProgress progress,
                                                          bool HANA)
        {
            isHANA = HANA;
            SBOServerConnection connectionToServer = new SBOServerConnection();

            connectionToServer.server = server_in;
            connectionToServer.user = user_in;
            connectionToServer.password = password_in;

            progress.StartDescribedAction("Connecting to server");
            try
            {
                connectionToServer.connection = new OdbcConnection();
                if (isHANA)
                {
                    String driverType;
                    // An IntPtr size of 4 means a 32-bit process, which gets the 32-bit driver
                    // name HDBODBC32; a 64-bit process uses HDBODBC.
                    if (System.IntPtr.Size == 4)
                        driverType = "32";
                    else
                        driverType = "";
                    // On HANA, CS=SBOCOMMON sets the current schema, so the unqualified SCLC and
                    // SINF names resolve there; on SQL Server the database name does the same job.
                    connectionToServer.connection.ConnectionString = ("driver={HDBODBC" + driverType + "};")
                                                                   + (String.Format("SERVERNODE={0};CS=SBOCOMMON;UID={1};PWD={2};", server_in, user_in, password_in));
                }
                else
                    connectionToServer.connection.ConnectionString = ("driver={SQL Server};")
                                                                   + (String.Format("server={0};database=SBO-COMMON;uid={1};pwd={2};", server_in, user_in, password_in));
                connectionToServer.connection.Open();
            }
            catch (Exception exceptionEx)
            {
                progress.FinishAction(ActionProgress.FinishActionResult.Failed);
                throw new Exception(Errors.errSQLServerConnection, exceptionEx);
            }
            progress.FinishAction(ActionProgress.FinishActionResult.Succeeded);

            progress.StartDescribedAction("Checking SBO-COMMON");
            // Any failure of this probe, such as a missing table, is reported as
            // errCustomTranslationNotSupported rather than as a connection error.
            string query = "select top 1 * from SCLC";

            try
            {
                OdbcDataReader reader = connectionToServer.GetReader(query);

                if (reader.HasRows)
                {
                    reader.Read();
                }
                reader.Close();
            }
            catch (Exception)
            {
                progress.FinishAction(ActionProgress.FinishActionResult.Failed);
                throw new Exception(Errors.errCustomTranslationNotSupported);
            }

            try
            {
                // Both queries return COLUMN_NAME and TYPE_NAME, so the loop below can read either
                // result set with the same column names.
                if (isHANA)
                    query = "SELECT COLUMN_NAME, CS_DATA_TYPE_NAME as TYPE_NAME FROM SYS.COLUMNS WHERE SCHEMA_NAME = 'SBOCOMMON' AND TABLE_NAME = 'SCLC' ORDER BY POSITION";
                else
                    query = "sp_columns 'SCLC'";
                OdbcDataReader reader = connectionToServer.GetReader(query);
                string SCLCFields = "";
                string typeName = "";
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {

                        if (isHANA)
                        {
                            // Maps HANA type names to coarse groups, and the test order matters:
                            // NCLOB becomes LOB and NVARCHAR becomes STR through the CHAR test. A
                            // name matching none of the tests, such as TIMESTAMP, is kept as it is
                            // and will not match the required list.
                            typeName = reader["TYPE_NAME"].ToString().ToUpper();
                             if (typeName.Contains("LOB"))
                                typeName = "LOB";
                            else
                             if (typeName.Contains("DATE"))
                                typeName = "DATE";
                            else
                                if (typeName.Contains("INT"))
                                    typeName = "INT";
                                else
                                    if (typeName.Contains("STR"))
                                        typeName = "STR";
                                else
                                        if (typeName.Contains("CHAR"))
                                            typeName = "STR";
                            // Each column adds a line such as "LangCode INT\n", so the result
                            // encodes name, type, order and count.
                            SCLCFields += (string)reader["COLUMN_NAME"] + " " + typeName + "\n";

                        }
                        else
                            SCLCFields += (string)reader["COLUMN_NAME"] + " "
                                       + (string)reader["TYPE_NAME"] + "\n";
                    }
                }
                string  SCLCRequiredFields;
                if (isHANA)
                    SCLCRequiredFields = "LangCode INT\nBaseID INT\nHotKeyID INT\nUpdated DATE\nFile LOB\nFileName STR\nUpdTime INT\nVersion STR\nPatchLevel STR\n";
                else
                    SCLCRequiredFields = "LangCode int\nBaseID int\nHotKeyID int\nUpdated datetime\nFile image\nFileName nvarchar\nUpdTime int\nVersion nvarchar\nPatchLevel nvarchar\n";
                // Exact string comparison, so a renamed, reordered, extra or missing column fails,
                // and so does an empty result. The bare exception is turned into
                // errSCLCStructureNotCompatible by the catch below.
                if(SCLCRequiredFields != SCLCFields)
                    throw new Exception();
                reader.Close();
            }
            catch (Exception)
            {
                progress.FinishAction(ActionProgress.FinishActionResult.Failed);
                throw new Exception(Errors.errSCLCStructureNotCompatible);
            }
            progress.FinishAction(ActionProgress.FinishActionResult.Succeeded);
            return connectionToServer;
        }

        /// <summary>
        /// Deletes every row with this LangCode. When no row matches, no error is raised.
        /// </summary>
        public void DeleteLanguage(int languageID)
        {

            string query = " delete from SCLC where \"LangCode\" = " + languageID.ToString();
            try
            {
                ExecuteQuery(query);
            }
            catch (Exception exceptionEx)
            {
                throw new Exception(Errors.errSQLDelete, exceptionEx);
            }
        }

        /// <summary>
        /// Upserts one language: when the count is anything other than 1, including 0, a row
        /// holding only LangCode is inserted first. The update then fills every row with that
        /// LangCode.
        /// </summary>
        public void UploadLanguage(int languageID, int baseID, int? hotKeyID, FileStream lrfStream, string  fileName, string version, string PL)
        {
            string languageIDStr = languageID.ToString();
            string query = "select count(1) from SCLC where \"LangCode\" = " + languageIDStr;
            // The ? markers are positional under ODBC. Parameters bind in the order they are
            // added, not by name, so the Add calls must stay in File, FileName, Version,
            // PatchLevel order.
            string queryTmp = "update SCLC set "
                                              + " \"BaseID\" = " 
                                              + baseID.ToString() 
                                              + ", \"HotKeyID\" = " 
                                              + (hotKeyID != null? hotKeyID.Value.ToString() : " null ")
                                              + ", \"Updated\" = "
                                              + (isHANA ? "NOW()" : "GETDATE()")
                                              + ", \"File\" = ?"  
                                              + " , \"FileName\" = ?"
                                              + " , \"UpdTime\" = "
                                              + (isHANA ? "REPLACE( CURRENT_TIME, ':', '' )" : "REPLACE( CONVERT( varchar(8), GETDATE(), 108 ), ':', '' )")
                                              + ", \"Version\" = ?"
                                              + " , \"PatchLevel\" = ?"
                                              + "  where \"LangCode\" = "
                                              + languageIDStr;

            // Get the file into byte array
            byte[] fileContent = new byte[lrfStream.Length];
            // Reads from the stream's current position into a buffer sized to the full length. The
            // int cast limits the file to int.MaxValue bytes.
            lrfStream.Read(fileContent, 0, (int)lrfStream.Length);

            try
            {
                OdbcCommand cmd = new OdbcCommand(queryTmp, connection);
                OdbcParameter param = new OdbcParameter("@content", OdbcType.Image);
                param.Direction = ParameterDirection.Input;
                param.Value = fileContent;
                param.Size = fileContent.Length;
                cmd.Parameters.Add(param);
                // Null strings are sent as empty strings, so these columns never receive NULL from
                // this method.
                cmd.Parameters.Add(new OdbcParameter("@fileName", OdbcType.NVarChar) { Value = fileName ?? "" });
                cmd.Parameters.Add(new OdbcParameter("@version", OdbcType.NVarChar) { Value = version ?? "" });
                cmd.Parameters.Add(new OdbcParameter("@patchLevel", OdbcType.NVarChar) { Value = PL ?? "" });

                // ExecuteScalar returns the count as an object, which is parsed through its string
                // form.
                object resultRows = ExecuteQuery(query);
                if(int.Parse(resultRows.ToString())!=1)
                {
                    query = "insert into SCLC (\"LangCode\") values(" + languageIDStr + ")" ;
                    ExecuteQuery(query);
                }

                // Runs only after the insert above, so the update always finds at least one row to
                // write.
                cmd.Prepare();
                cmd.ExecuteNonQuery();
            }
            catch (Exception exceptionEx)
            {
                throw new Exception(Errors.errSQLUpload, exceptionEx);
            }
        }

        /// <summary>
        /// Reads the installed version from SINF first, then turns each SCLC row into an SCLCRecord
        /// and flags it outdated when it differs from that version.
        /// </summary>
        public List<SCLCRecord> GetLanguageTable()
        {
            List<SCLCRecord> recordsList = new List<SCLCRecord>();
            string query = " select \"LangCode\", \"BaseID\", \"HotKeyID\", \"Updated\", \"UpdTime\", \"FileName\", \"Version\", \"PatchLevel\"  from SCLC";
            string querySBOVersion = "select \"Version\", \"PatchLevel\" from SINF ";   //currentVersion
            OdbcDataReader reader = null;
            try
            {
                reader = GetReader(querySBOVersion);

                // Stays -1 when SINF has no row, so in practice every record is then marked
                // outdated.
                int SBOVersion = -1; // version missing
                string patchLevel = "";
                if (reader.HasRows && reader.Read())
                {
                    // Direct casts assume Version is an integer column and PatchLevel is a string
                    // or NULL.
                    SBOVersion = (int)reader["Version"];
                    patchLevel = reader["PatchLevel"] == DBNull.Value ? "" :  (string)reader["PatchLevel"];
                }
                reader.Close();
                
                reader = GetReader(query);

                if (reader.HasRows)
                {

                    while (reader.Read())
                    {
                        SCLCRecord newRecord = new SCLCRecord();
                        newRecord.languageID = (int)reader["LangCode"];
                        if (reader["BaseID"] == DBNull.Value)
                        {
                            newRecord.baseID = null;
                        }
                        else
                        {
                            newRecord.baseID = (int)reader["BaseID"];
                        }
                        if (reader["HotKeyID"] == DBNull.Value)
                        {
                            newRecord.hotKeyID = null;
                        }
                        else
                        {
                            newRecord.hotKeyID = (int)reader["HotKeyID"];
                        }
                        if (reader["Updated"] == DBNull.Value)
                        {
                            newRecord.updated = null;
                        }
                        else
                        {
                            newRecord.updated = (DateTime)reader["Updated"];
                        }
                        if (reader["UpdTime"] == DBNull.Value)
                        {
                            newRecord.updatedTime = null;
                        }
                        else
                        {
                            newRecord.updatedTime = (int)reader["UpdTime"];
                        }
                        // Unlike the columns above, these three are cast directly. A NULL in any
                        // of them throws, and the catch turns that into errSQLScan for the whole
                        // scan.
                        newRecord.fileName = (string)reader["FileName"];
                        newRecord.version = (string)reader["Version"];
                        newRecord.patchLevel = (string)reader["PatchLevel"];
                        // Dots are removed before comparing, so "9.3" becomes 93 and matches a
                        // SINF Version of 93 when the patch levels are also equal. A version that
                        // does not parse as an integer throws and fails the scan.
                        if ((SBOVersion == int.Parse(newRecord.version.Replace(".", "")))
                            &&(patchLevel == newRecord.patchLevel))
                        {
                            newRecord.isOutdated = false;
                        }
                        else
                        {
                            newRecord.isOutdated = true;
                        }

                        recordsList.Add(newRecord);
                    }


                }
                reader.Close();
            }
            catch (Exception exceptionEx)
            {
                throw new Exception(Errors.errSQLScan, exceptionEx);
            }
            finally
            {
                // Closes the reader on every path, including one left open by an exception.
                if (reader != null) 
                    reader.Close();

            }
            return recordsList;

        }

        /// <summary>
        /// Afterwards the connection field is null, so GetReader and ExecuteQuery throw
        /// errSQLNoConnection.
        /// </summary>
        public void Close()
        {
            connection.Close();
            connection = null;
        }

        private void CheckConnection()
        {
            if (connection == null)
            {
                throw new Exception(Errors.errSQLNoConnection);
            }
        }

        /// <summary>
        /// The caller owns the returned reader and must close it.
        /// </summary>
        private OdbcDataReader GetReader(string query)
        {
            CheckConnection();
            OdbcCommand cmd = new OdbcCommand(query, connection);

            return cmd.ExecuteReader();
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the statement produces no rows,
        /// as with a delete or an insert.
        /// </summary>
        private object ExecuteQuery(string query)
        {
            CheckConnection();
            OdbcCommand cmd = new OdbcCommand(query, connection);
            return cmd.ExecuteScalar();
        }

    }

    /// <summary>
    /// Holds one SCLC row. The nullable fields mirror columns that may be NULL, and isOutdated is
    /// computed by GetLanguageTable rather than read from the table.
    /// </summary>
    public class SCLCRecord
    {
        public int languageID;
        public int? baseID;
        public int? hotKeyID;
        public DateTime? updated;
        public int? updatedTime;
        public string fileName;
        public string version;
        public string patchLevel;
        public bool isOutdated;
    }
}
