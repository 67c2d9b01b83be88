/*
 * Generates, stores and reads back one symmetric key and initialization vector pair filed under
 * the algorithm name "AES". Both strings are protected with ProtectedDataCryptographer before
 * saving and unprotected after reading, so the row never holds them as generated. SaveAlgoKeyToDB
 * must have written the row before GetAlgoKey runs, because the read throws when no row is found.
 */
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Utilities.Security.Cryptographer;
using SeldeRex.Entities;
using System;
using System.Collections.Generic;



namespace BELTARIA.Agent.Common.Persisting
{
    public class AlgoKeyProvider : EntityProvider<AlgoKeyEntity>
    {
        public Dictionary<string, string> GetAlgoKey()
        {
            string algoname = "AES";
            // Matches the same "AES" name that SaveAlgoKeyToDB writes.
            AlgoKeyEntity algokeyentity = GetEntity(string.Format("WHERE \"AlgoName\" = '{0}'", algoname));

            if (algokeyentity == null)
            {
                throw new PersistException("Invalid Session object");
            }
            string encryptKey = ProtectedDataCryptographer.Decrypt(algokeyentity.EncryptKey);
            string encryptIVector = ProtectedDataCryptographer.Decrypt(algokeyentity.EncryptIVector);

            Dictionary<string, string> algoKeys = new Dictionary<string, string>();

            // The result has exactly one entry: the key string as the dictionary key and the
            // vector as its value.
            algoKeys[encryptKey] = encryptIVector;
           
            return algoKeys;
        }

        public bool SaveAlgoKeyToDB()
        {
            Dictionary<string, string> keyPair = SymmetricCryptographer.KeyGeneration();
            string algoname = "AES";
            string encryptkey = String.Empty;
            string encryptIVector = String.Empty;
            // If KeyGeneration yields several pairs, the last one enumerated is kept; if it yields
            // none, both strings stay empty, skip protection below and are saved empty.
            foreach (KeyValuePair<string, string> key in keyPair)
            {
                encryptkey = key.Key;
                encryptIVector = key.Value;
            }

            AlgoKeyEntity entity = new AlgoKeyEntity();
            entity.AlgoName = algoname;
            entity.EncryptKey = encryptkey;
            entity.EncryptIVector = encryptIVector;

            if (!string.IsNullOrEmpty(entity.EncryptKey))
            {
                entity.EncryptKey = ProtectedDataCryptographer.Encrypt(entity.EncryptKey);
            }

            if (!string.IsNullOrEmpty(entity.EncryptIVector))
            {
                entity.EncryptIVector = ProtectedDataCryptographer.Encrypt(entity.EncryptIVector);
            }

            bool executed = true;
            try
            {
                using (EntityProvider<AlgoKeyEntity> tranProvider = new EntityProvider<AlgoKeyEntity>(DataAccesser))
                {
                    executed &= tranProvider.Save(entity, false);
                }

            }
            catch (PersistException e)
            {
                // Any PersistException from the save is logged as the key already existing and
                // reported as false instead of being rethrown.
                LogManager.Logger.Info(e + "Key For AES already exist in database");

                return false;
            }

            return executed;
        }
    }
}
