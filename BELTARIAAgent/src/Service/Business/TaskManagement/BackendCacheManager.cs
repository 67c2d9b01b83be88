/*
 * Keeps postbox messages in an in-memory dictionary keyed by message ID, backed by a database
 * table reached through PostboxProvider. Messages are stored as XML strings and rebuilt as
 * SupportHubData objects on each read. A read that misses memory falls back to the database and
 * caches what it finds. In Full mode, Start merges the database into memory and starts the
 * monitor, and Stop stops the monitor and then writes back entries that exist only in memory.
 * Writers, GetCacheItem's lookups and the merge all lock on the dictionary itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Service.Business.Backend.SupportHubProxy;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Infrastructure;

namespace BELTARIA.Agent.Service.Business.TaskManagement
{
    class BackendCacheManager : CacheContainer, IManager, IDisposable
    {
        /// <summary>
        /// Created in the constructor with a reference to this manager; started and stopped only in
        /// Full mode.
        /// </summary>
        private readonly BackendCacheMonitor backendCacheMonitor;
        /// <summary>
        /// Remembered by Start so that Stop only stops the monitor and flushes the cache when Start
        /// ran in Full mode.
        /// </summary>
        private ManagerMode mode;

        //<postbox> Dictionary<key=MessageGuid, PostboxEntity> 
        private Dictionary<String, PostboxEntity> PostboxMessageCache;

        public BackendCacheManager()
        {
            backendCacheMonitor = new BackendCacheMonitor("Backend Cache Monitor", this);
            PostboxMessageCache = new Dictionary<string, PostboxEntity>();
        }

        #region IManager Members

        /// <summary>
        /// Any mode other than Full skips both the cache load and the monitor, but still logs the
        /// start and returns true.
        /// </summary>
        public bool Start(ManagerMode managerMode)
        {
            mode = managerMode;
            if (managerMode == ManagerMode.Full)
            {
                try
                {
                    LogManager.Logger.Info("Synchronizing backend cache from database...");
                    // Passing true lets the merge copy database rows not yet in memory into the
                    // dictionary; memory-only rows are saved to the database either way.
                    SynchPosboxCacheAndDB(PostboxMessageCache, true);
                    LogManager.Logger.Info("Backend cache loaded");
                    AuditLogService.Instance.LogSystemOperation(Common.Entities.AuditType.Information, "Service Start", "Loading backend cache successfully");
                }
                catch (Exception e)
                {
                    // A failed load is logged and audited but does not stop startup: the monitor
                    // still starts and Start still returns true.
                    AuditLogService.Instance.LogSystemOperation(Common.Entities.AuditType.Error, "Service Start", "Failed to load backend cache");
                    LogManager.Logger.Error("Loading backend cache failed", e);
                }

                LogManager.Logger.Info("Starting backend cache monitor...");
                backendCacheMonitor.Start();
            }
            AuditLogService.Instance.LogSystemOperation(Common.Entities.AuditType.Information, "Service Start", "Task manager started");
            return true;
        }

        public bool Stop()
        {
            if (mode == ManagerMode.Full)
            {
                LogManager.Logger.Info("Stopping backend cache monitor");
                backendCacheMonitor.Stop();

                // Runs after the monitor is stopped and writes memory-only entries to the
                // database; database rows are not pulled into memory here.
                Refresh();
            }

            AuditLogService.Instance.LogSystemOperation(Common.Entities.AuditType.Information, "Service Stop", "backend cache manager stopped");
            return true;
        }

        public bool Initialize()
        {
            LogManager.Logger.Info("Backend cache manager initialized");
            return true;
        }

        #endregion

        /// <summary>
        /// Checks memory only and takes no lock, so a message stored only in the database reports
        /// false here even though GetCacheItem would find it.
        /// </summary>
        public bool ExistsInCache(string messageGuid)
        {
            //only search within current memory for better performance
            return PostboxMessageCache.ContainsKey(messageGuid);
        }

        /// <summary>
        /// Stores the message as XML under the postbox entry's NotificationID, with its task GUID
        /// and generation time; the database is written later by a merge, not here.
        /// </summary>
        public void AddCacheItem(PostboxEntry pbEntry, SupportHubData supportHubData)
        {
            string msgXMLString = this.SerializeMsgContent(supportHubData);
            PostboxEntity pbe = new PostboxEntity(pbEntry.NotificationID, pbEntry.TaskGUID, msgXMLString, supportHubData.GenerationDateTime);

            lock (PostboxMessageCache) // consistency
            {
                // Dictionary.Add throws ArgumentException if that NotificationID is already
                // cached.
                PostboxMessageCache.Add(pbEntry.NotificationID, pbe);
            }
        }


        /// <summary>
        /// Returns a freshly deserialized object flagged FromCache on each call, or null when the
        /// ID is in neither memory nor the database.
        /// </summary>
        public SupportHubData GetCacheItem(string messageGuid)
        {
            PostboxEntity supportHub;
            // The lookup is made under the lock, as writers take it too.
            bool found;
            lock (PostboxMessageCache) // consistency
            {
                found = PostboxMessageCache.TryGetValue(messageGuid, out supportHub);
            }
            if (found)
            {
                SupportHubData supportHubData = null;
                // A key mapped to a null entity yields null without a database lookup.
                if (supportHub != null)
                {
                    supportHubData = DeserializeMsgContent(supportHub.MessageContent);
                    supportHubData.FromCache = true;
                }
                return supportHubData;
            }
            else
            {
                // On a memory miss the provider is asked for the same ID, and a hit is added to
                // the dictionary so later calls skip the database.
                using (PostboxProvider prov = new PostboxProvider())
                {
                    supportHub = prov.GetByID(messageGuid);
                    if (supportHub != null)
                    {//still save into the memory, in case that it is requested in the future
                        lock (PostboxMessageCache) // consistency
                        {
                            PostboxMessageCache.Add(messageGuid, supportHub);
                        }
                        SupportHubData supportHubData = DeserializeMsgContent(supportHub.MessageContent);
                        // Set to true even though the data came from the database on this call.
                        supportHubData.FromCache = true;
                        return supportHubData;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Merges without loading database rows into memory, so the only effect is writing
        /// memory-only entries out.
        /// </summary>
        public void Refresh()
        {
            SynchPosboxCacheAndDB(PostboxMessageCache, false);
        }

        /// <summary>
        /// Reverses SerializeMsgContent; the string must be XML for the SupportHubData type, or
        /// Deserialize throws InvalidOperationException.
        /// </summary>
        private SupportHubData DeserializeMsgContent(string xmlStr)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(SupportHubData));
            using (StringReader sw = new StringReader(xmlStr))
            {
                var proddata = serializer.Deserialize(sw);
                return (SupportHubData)proddata;
            }
        }

        private string SerializeMsgContent(SupportHubData o)
        {
            // The output carries no XML declaration and, through the empty namespace mapping, no
            // xmlns attributes; DeserializeMsgContent reads it back without either.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
            ns.Add("", "");// Disable the default namespaces
            XmlSerializer serializer = new XmlSerializer(o.GetType());
            using (StringWriter sw = new StringWriter())
            {
                using (XmlWriter writer = XmlTextWriter.Create(sw, settings))
                {
                    serializer.Serialize(writer, o, ns);
                    // Flushed so all buffered output reaches the StringWriter before its text is
                    // taken.
                    writer.Flush();
                    return sw.ToString();
                }
            }
        }

        /// <summary>
        /// Performs a sorted merge of cached IDs against database rows. Cached IDs missing from the
        /// database are queued and saved after the lock is released. Database rows missing from
        /// memory are added only when addIntoCache is true. For cached {A, C} and database {B, C}:
        /// A vs B gives -1, so A is queued; C vs B gives 1, so B is added; C vs C gives 0, and both
        /// advance. A is then saved and B cached.
        /// </summary>
        private void SynchPosboxCacheAndDB(Dictionary<string, PostboxEntity> cache, bool addIntoCache)
        {
            LogManager.Logger.Info("Synchronizing cached postbox messages with DB");

            List<PostboxEntity> PendingDBEntities = new List<PostboxEntity>();
            using (PostboxProvider prov = new PostboxProvider())
            {
                // Held across the database read and the whole merge, so the dictionary cannot
                // change between listing its keys and walking them.
                lock (cache)
                {

                    //get current messages in database
                    List<PostboxEntity> dbEnities = prov.GetAllMessages();
                    dbEnities.Sort();

                    // The keys are copied into a list because the merge adds to the dictionary,
                    // which would break enumeration over cache.Keys itself.
                    List<String> cachedMessageIDs = new List<string>();
                    foreach (string messageID in cache.Keys)
                    {
                        cachedMessageIDs.Add(messageID);
                    }
                    // The merge relies on both lists being in the same ascending ID order: this
                    // list uses string ordering, and the database list uses PostboxEntity's own
                    // ordering.
                    cachedMessageIDs.Sort();

                    List<PostboxEntity>.Enumerator dbEnumer = dbEnities.GetEnumerator();
                    List<string>.Enumerator cachedEnumer = cachedMessageIDs.GetEnumerator();
                    bool dbEnumerReady = dbEnumer.MoveNext();
                    bool cachedEnumerReady = cachedEnumer.MoveNext();
                    while (cachedEnumerReady && dbEnumerReady)
                    {
                        // Takes the sign of the cached ID versus the database ID. 1 means the
                        // database row is absent from memory, -1 means the cached ID is absent
                        // from the database, and 0 means both hold it.
                        switch (Math.Sign(cachedEnumer.Current.CompareTo(dbEnumer.Current.MessageID)))
                        {
                            case 1:
                                if (addIntoCache) //add
                                    cache.Add(dbEnumer.Current.MessageID, dbEnumer.Current);
                                dbEnumerReady = dbEnumer.MoveNext();
                                break;
                            case -1:
                                PendingDBEntities.Add(cache[cachedEnumer.Current]);
                                cachedEnumerReady = cachedEnumer.MoveNext();
                                break;
                            case 0:
                                dbEnumerReady = dbEnumer.MoveNext();
                                cachedEnumerReady = cachedEnumer.MoveNext();
                                break;
                        }
                    }

                    // Leftover database rows sort after every cached ID, so none of them are in
                    // memory.
                    while (dbEnumerReady)
                    {
                        if (addIntoCache) //add
                            cache.Add(dbEnumer.Current.MessageID, dbEnumer.Current);
                        dbEnumerReady = dbEnumer.MoveNext();
                    }

                    // Leftover cached IDs sort after every database row, so all of them are
                    // written out.
                    while (cachedEnumerReady)
                    {
                        PendingDBEntities.Add(cache[cachedEnumer.Current]);
                        cachedEnumerReady = cachedEnumer.MoveNext();
                    }
                }//lock cache

                //adding the rest into database
                foreach (PostboxEntity pbEntity in PendingDBEntities)
                {
                    try
                    {
                        // Each save is attempted on its own; a failure is logged and the remaining
                        // entries are still saved.
                        prov.Save(pbEntity, false);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Logger.Error(string.Format("Could not save postbox entry (message ID: {0}) to DB", pbEntity.MessageID), ex);
                    }
                }
            }//using PostboxProvider
        }

        public void Dispose()
        {
            // Only logs; the dictionary and the monitor are left as they are.
            LogManager.Logger.Info("Backend cache manager disposed");
        }
    }
}
