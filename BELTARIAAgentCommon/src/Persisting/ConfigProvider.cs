/*
 * Loads and saves a configuration object of any type that can construct itself and has Load and
 * Save methods. Both operations record the object in a static field and wrap any failure in
 * PersistException after logging it.
 */
using System;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;

namespace BELTARIA.Agent.Common.Persisting
{
    public class ConfigProvider<Config> where Config:IFileEntity, new()
    {
        protected ILogger logger = LogManager.Logger;

        /// <summary>
        /// Static in a generic class, so there is one value for each Config type argument, shared
        /// by all providers of that type.
        /// </summary>
        private static Config currentConfig = default(Config);

        public ConfigProvider() { }


        public bool SetConfig(Config config)
        {
            try
            {
                
                // currentConfig is replaced only after Save returns; when Save throws, the
                // previous value stays.
                config.Save();
                currentConfig = config;
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Save configuration entity failed", ex);
                throw new PersistException("Save configuration entity failed", ex);
            }
        }

        public Config GetConfig()
        {
            try
            {
                // Each call builds and loads a fresh instance rather than returning the stored
                // one.
                Config config = new Config();
                config.Load();
                currentConfig = config;
                return config;
            }
            catch (Exception ex)
            {
                LogManager.Logger.Error("Load configuration entity failed", ex);
                throw new PersistException("Load configuration entity failed", ex);
            }
        }
    }

    
}
