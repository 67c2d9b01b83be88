/*
 * Stores, reads and deletes one database login per server type, keyed by a fixed target name for
 * each type. Each call builds a Credential for that target, uses it once and disposes it; the two
 * read methods log and swallow exceptions and return null values instead.
 */
using BELTARIA.Agent.Common.Entities;
using System;
using System.Collections.Generic;
using CredMan = BELTARIA.Agent.Common.Entities.CredentialManagement;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.Persisting
{
    public static class WindowsCredentialProvider
    {
        /// <summary>
        /// Only MSSQL and HANA have targets; any other type makes the indexer throw
        /// KeyNotFoundException before any credential is touched.
        /// </summary>
        static Dictionary<DbServerType, string> dBTarget = new Dictionary<DbServerType, string>
        {
            { DbServerType.MSSQL, "SQLDBUser" },
            { DbServerType.HANA,"HANADBUser" }
        };

        /// <summary>
        /// Saves the credential needed to connect database
        /// </summary>
        /// <param name="type"></param>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static bool SaveCredential(DbServerType type, string username, string password)
        {
            // The entry is created with LocalComputer persistence, and the method returns whatever
            // Save reports.
            using (var credential = new CredMan.Credential
            {
                Target = dBTarget[type],
                Username = username,
                Password = password,
                PersistanceType = CredMan.PersistanceType.LocalComputer
            })
            {
                return credential.Save();
            }
        }

        /// <summary>
        /// Retrieve the username and password
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static (string,string) RetrieveCredential(DbServerType type)
        {
            using (var credential = new CredMan.Credential
            {
                Target = dBTarget[type]
            })
            {
                // The target lookup sits outside this try, so an unknown server type still throws;
                // only failures from Load are logged.
                try
                {
                    if (credential.Load())
                    {
                        return (credential.Username, credential.Password);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("RetrieveCredential exception {0}", ex);
                }
            }
            // Reached when Load returns false or throws, so callers get both parts as null.
            return (null, null);
        }

        /// <summary>
        /// Retrieve the password
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string RetrievePassword(DbServerType type)
        {
            using (var credential = new CredMan.Credential
            {
                Target = dBTarget[type]
            })
            {
                try
                {
                    // Same flow as RetrieveCredential, returning only the password, or null when
                    // nothing loads.
                    if (credential.Load())
                    {
                        return credential.Password;
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("RetrievePassword exception {0}", ex);
                }
            }
            return null;
        }

        /// <summary>
        /// Delete the credential.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool DeleteCredential(DbServerType type)
        {
            bool result = false;
            using (var credential = new CredMan.Credential
            {
                Target = dBTarget[type],
            })
            {
                // Checking Exists first makes a missing entry return false without calling Delete;
                // exceptions here are not caught.
                if (credential.Exists())
                {
                    result = credential.Delete();
                }
             }
            
             return result;
        }
    }
}
