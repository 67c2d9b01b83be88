/*
 * Gives typed access to one Entity Framework model through an ObjectContext. A constructor picks
 * the connection, each ObjectSet property is the query root for one entity set, and each AddTo
 * method queues a new object for insert into one set. There are 69 sets and one AddTo method per
 * set, all resting on two base calls, CreateObjectSet and AddObject. Reads reach the database only
 * when a query is enumerated, and queued inserts only when SaveChanges runs on the same instance.
 * The cached set fields and the base change tracker are state shared by every member, so one unit
 * of work must stay on one instance.
 */
namespace WelriVel
{
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Core.EntityClient;
    
    /// <summary>
    /// One instance tracks every object read or added through it until SaveChanges is called on
    /// that same instance. It is meant for one unit of work on one thread at a time, and should be
    /// disposed when done. Disposing releases the connection it created itself, but not a
    /// connection supplied by the caller.
    /// </summary>
    public class RSPSrvEntities : ObjectContext
    {
        /// <summary>
        /// Reads the connection string named RSPSrvEntities from the application configuration
        /// file. If that entry is missing, construction fails instead of falling back to a default.
        /// The second argument sets the default container, which lets the unqualified set names
        /// passed to CreateObjectSet and AddObject resolve. All three constructors must pass the
        /// same container name.
        /// </summary>
        public RSPSrvEntities()
            : base("name=RSPSrvEntities", "RSPSrvEntities")
        {
            // Set in every constructor, so behaviour does not depend on which one the caller
            // picks. With lazy loading on, reading an unloaded navigation property runs a query
            // through this context, so the context must still be open and undisposed at that
            // point. Looping over many records and touching a navigation property on each one can
            // cost one extra query per record.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Expects an EntityClient connection string. That is either the "name=..." form pointing
        /// at a configuration entry, or a full string with metadata, provider and provider
        /// connection string parts. A plain ADO.NET database connection string carries no model
        /// metadata and is not enough. The connection built from it belongs to this context and is
        /// disposed with it.
        /// </summary>
        public RSPSrvEntities(string connectionString)
            : base(connectionString, "RSPSrvEntities")
        {
            // Assigned after the base constructor has returned, so it overrides whatever value the
            // base left in ContextOptions. Dropping it from this constructor alone would make
            // contexts built from a string load navigation properties differently from contexts
            // built the other two ways.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// The caller keeps ownership of this connection. Disposing the context does not dispose a
        /// connection passed in here, so the caller must close and dispose it afterwards, and must
        /// not dispose it while the context still needs it. The connection has to be built on
        /// metadata that contains the RSPSrvEntities container, or entity set lookups fail.
        /// </summary>
        public RSPSrvEntities(EntityConnection connection)
            : base(connection, "RSPSrvEntities")
        {
            // Lazy loads triggered later run over the caller's connection too. That connection has
            // to stay open or openable for as long as any navigation property of a tracked object
            // may still be read.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Reading this property does not query the database. A query runs only when the set, or a
        /// LINQ query built on it, is enumerated. Results are tracked by this context with the
        /// default merge option, so an object that is already tracked keeps its in-memory values
        /// when it comes back in a later query.
        /// </summary>
        public ObjectSet<D_B1Versions> D_B1Versions
        {
            // There is no setter, so callers cannot replace the cached set. The only way to get a
            // set for another context is to read this property on that context.
            get
            {
                // The set is built on first access and then cached on this instance. Repeated
                // reads therefore return the same ObjectSet, and a new context does not pay for
                // sets it never touches. The check and the assignment have no lock; they rely on
                // the context being used from one thread at a time.
                if ((_D_B1Versions == null))
                {
                    // The string must match the entity set name in the model exactly. A mismatch
                    // still compiles but fails the first time this property is read. Renaming the
                    // property does not rename the set, so the two have to be changed together.
                    _D_B1Versions = base.CreateObjectSet<D_B1Versions>("D_B1Versions");
                }
                // The returned set holds no rows of its own. Every enumeration builds a fresh
                // query against the database, so the cached object never goes stale and needs no
                // reset after SaveChanges.
                return _D_B1Versions;
            }
        }
        /// <summary>
        /// Belongs to this context instance for its whole lifetime. An ObjectSet is tied to the
        /// context that created it and must not be used through another instance.
        /// </summary>
        private ObjectSet<D_B1Versions> _D_B1Versions;
    
        /// <summary>
        /// Worked trace: on a new context the first read finds _D_Country null, calls
        /// CreateObjectSet once and stores the result. A second read finds the field set and
        /// returns that same object, so the two reads are reference-equal.
        /// </summary>
        public ObjectSet<D_Country> D_Country
        {
            get
            {
                // Only null triggers creation, and nothing in this class assigns null back, so
                // each cached set field is written at most once per context.
                if ((_D_Country == null))
                {
                    _D_Country = base.CreateObjectSet<D_Country>("D_Country");
                }
                return _D_Country;
            }
        }
        private ObjectSet<D_Country> _D_Country;
    
        public ObjectSet<D_DBType> D_DBType
        {
            get
            {
                if ((_D_DBType == null))
                {
                    // CreateObjectSet checks that the named set holds D_DBType objects and throws
                    // InvalidOperationException if the generic argument and the set disagree. Both
                    // have to change together when the model does.
                    _D_DBType = base.CreateObjectSet<D_DBType>("D_DBType");
                }
                return _D_DBType;
            }
        }
        private ObjectSet<D_DBType> _D_DBType;
    
        /// <summary>
        /// A foreach over a query from this set reads rows while the data reader is still open.
        /// Touching a lazily loaded navigation property inside that loop starts a second command on
        /// the same connection, which some providers reject unless multiple active result sets are
        /// enabled. ToList first avoids the overlap.
        /// </summary>
        public ObjectSet<D_DocumentType> D_DocumentType
        {
            get
            {
                if ((_D_DocumentType == null))
                {
                    _D_DocumentType = base.CreateObjectSet<D_DocumentType>("D_DocumentType");
                }
                return _D_DocumentType;
            }
        }
        private ObjectSet<D_DocumentType> _D_DocumentType;
    
        /// <summary>
        /// Where, OrderBy or Select on this set only compose a query. Operators such as ToList,
        /// First, Count or Any run it at once, and each run is a separate database round trip.
        /// </summary>
        public ObjectSet<D_FormName> D_FormName
        {
            get
            {
                if ((_D_FormName == null))
                {
                    _D_FormName = base.CreateObjectSet<D_FormName>("D_FormName");
                }
                return _D_FormName;
            }
        }
        private ObjectSet<D_FormName> _D_FormName;
    
        /// <summary>
        /// A LINQ expression with no translation to SQL, such as a call to an ordinary application
        /// method, still builds without complaint. It throws NotSupportedException only when the
        /// query is enumerated.
        /// </summary>
        public ObjectSet<D_IssueList> D_IssueList
        {
            get
            {
                if ((_D_IssueList == null))
                {
                    _D_IssueList = base.CreateObjectSet<D_IssueList>("D_IssueList");
                }
                return _D_IssueList;
            }
        }
        private ObjectSet<D_IssueList> _D_IssueList;
    
        /// <summary>
        /// Because the set is cached, setting its MergeOption property changes every later direct
        /// enumeration of D_OSVersion on this context, not just the next one. Execute with a
        /// MergeOption argument applies an option to a single run instead.
        /// </summary>
        public ObjectSet<D_OSVersion> D_OSVersion
        {
            get
            {
                if ((_D_OSVersion == null))
                {
                    _D_OSVersion = base.CreateObjectSet<D_OSVersion>("D_OSVersion");
                }
                return _D_OSVersion;
            }
        }
        private ObjectSet<D_OSVersion> _D_OSVersion;
    
        /// <summary>
        /// Include returns a new query with the extra path and leaves this cached set unchanged, so
        /// the path must be applied on each query that needs it. With lazy loading on, leaving it
        /// out costs extra round trips rather than missing data.
        /// </summary>
        public ObjectSet<D_ServerProcess> D_ServerProcess
        {
            get
            {
                if ((_D_ServerProcess == null))
                {
                    _D_ServerProcess = base.CreateObjectSet<D_ServerProcess>("D_ServerProcess");
                }
                return _D_ServerProcess;
            }
        }
        private ObjectSet<D_ServerProcess> _D_ServerProcess;
    
        /// <summary>
        /// Rows returned from this set stay in memory as tracked objects until they are detached or
        /// the context is disposed. A context kept alive across many queries grows with each
        /// distinct row it has read.
        /// </summary>
        public ObjectSet<D_StyleSheet> D_StyleSheet
        {
            get
            {
                if ((_D_StyleSheet == null))
                {
                    _D_StyleSheet = base.CreateObjectSet<D_StyleSheet>("D_StyleSheet");
                }
                return _D_StyleSheet;
            }
        }
        private ObjectSet<D_StyleSheet> _D_StyleSheet;
    
        /// <summary>
        /// Lookup by key goes through GetObjectByKey or TryGetObjectByKey on the context rather
        /// than through this set. Both check objects already tracked before querying, and only
        /// GetObjectByKey throws when nothing matches.
        /// </summary>
        public ObjectSet<D_SystemProperty> D_SystemProperty
        {
            get
            {
                if ((_D_SystemProperty == null))
                {
                    _D_SystemProperty = base.CreateObjectSet<D_SystemProperty>("D_SystemProperty");
                }
                return _D_SystemProperty;
            }
        }
        private ObjectSet<D_SystemProperty> _D_SystemProperty;
    
        /// <summary>
        /// DeleteObject on this set marks a tracked object Deleted, much as AddTo methods mark
        /// objects Added. The delete statement runs only at SaveChanges, and the object must
        /// already be tracked by this context.
        /// </summary>
        public ObjectSet<D_TableCategories> D_TableCategories
        {
            get
            {
                if ((_D_TableCategories == null))
                {
                    _D_TableCategories = base.CreateObjectSet<D_TableCategories>("D_TableCategories");
                }
                return _D_TableCategories;
            }
        }
        private ObjectSet<D_TableCategories> _D_TableCategories;
    
        /// <summary>
        /// Attach on this set starts tracking an existing object as Unchanged, which sends no
        /// statement unless the object is then modified. AddToD_TaskAssignment instead marks it
        /// Added, which leads to an insert.
        /// </summary>
        public ObjectSet<D_TaskAssignment> D_TaskAssignment
        {
            get
            {
                if ((_D_TaskAssignment == null))
                {
                    _D_TaskAssignment = base.CreateObjectSet<D_TaskAssignment>("D_TaskAssignment");
                }
                return _D_TaskAssignment;
            }
        }
        private ObjectSet<D_TaskAssignment> _D_TaskAssignment;
    
        /// <summary>
        /// ApplyCurrentValues on this set copies property values from a detached object onto the
        /// tracked object with the same key, and throws if no such object is tracked. The changed
        /// values are written at SaveChanges.
        /// </summary>
        public ObjectSet<D_TaskDefinition> D_TaskDefinition
        {
            get
            {
                if ((_D_TaskDefinition == null))
                {
                    _D_TaskDefinition = base.CreateObjectSet<D_TaskDefinition>("D_TaskDefinition");
                }
                return _D_TaskDefinition;
            }
        }
        private ObjectSet<D_TaskDefinition> _D_TaskDefinition;
    
        /// <summary>
        /// The H_ block holds 27 sets, from H_Addon to H_UserStatistics. The two IBase_ sets follow
        /// it, and then the 26 S_ sets.
        /// </summary>
        public ObjectSet<H_Addon> H_Addon
        {
            get
            {
                if ((_H_Addon == null))
                {
                    _H_Addon = base.CreateObjectSet<H_Addon>("H_Addon");
                }
                return _H_Addon;
            }
        }
        private ObjectSet<H_Addon> _H_Addon;
    
        /// <summary>
        /// Detach on this set stops tracking one object, so later edits to it are no longer saved
        /// by this context. Related objects that are tracked are not detached with it.
        /// </summary>
        public ObjectSet<H_B1BizSettings> H_B1BizSettings
        {
            get
            {
                if ((_H_B1BizSettings == null))
                {
                    _H_B1BizSettings = base.CreateObjectSet<H_B1BizSettings>("H_B1BizSettings");
                }
                return _H_B1BizSettings;
            }
        }
        private ObjectSet<H_B1BizSettings> _H_B1BizSettings;
    
        /// <summary>
        /// The Context property of the returned set points back to this instance, so code handed
        /// only the set can still reach SaveChanges and the state manager.
        /// </summary>
        public ObjectSet<H_B1Inventory> H_B1Inventory
        {
            get
            {
                if ((_H_B1Inventory == null))
                {
                    _H_B1Inventory = base.CreateObjectSet<H_B1Inventory>("H_B1Inventory");
                }
                return _H_B1Inventory;
            }
        }
        private ObjectSet<H_B1Inventory> _H_B1Inventory;
    
        /// <summary>
        /// Two contexts each keep their own copy of a row read from this set. Changes saved through
        /// one are not seen in objects the other already tracks until it refreshes them.
        /// </summary>
        public ObjectSet<H_B1UpdateHistory> H_B1UpdateHistory
        {
            get
            {
                if ((_H_B1UpdateHistory == null))
                {
                    _H_B1UpdateHistory = base.CreateObjectSet<H_B1UpdateHistory>("H_B1UpdateHistory");
                }
                return _H_B1UpdateHistory;
            }
        }
        private ObjectSet<H_B1UpdateHistory> _H_B1UpdateHistory;
    
        /// <summary>
        /// Refresh with RefreshMode.StoreWins on this context reloads tracked objects from the
        /// database. It is the way to overwrite in-memory values that later ordinary queries leave
        /// in place.
        /// </summary>
        public ObjectSet<H_ContentUpload> H_ContentUpload
        {
            get
            {
                if ((_H_ContentUpload == null))
                {
                    _H_ContentUpload = base.CreateObjectSet<H_ContentUpload>("H_ContentUpload");
                }
                return _H_ContentUpload;
            }
        }
        private ObjectSet<H_ContentUpload> _H_ContentUpload;
    
        /// <summary>
        /// Enumerating this set with no filter reads and tracks every row in it. Narrowing the
        /// query with Where before enumeration keeps both the transfer and the tracked graph small.
        /// </summary>
        public ObjectSet<H_CustomerMasterData> H_CustomerMasterData
        {
            get
            {
                if ((_H_CustomerMasterData == null))
                {
                    _H_CustomerMasterData = base.CreateObjectSet<H_CustomerMasterData>("H_CustomerMasterData");
                }
                return _H_CustomerMasterData;
            }
        }
        private ObjectSet<H_CustomerMasterData> _H_CustomerMasterData;
    
        /// <summary>
        /// Once this context is disposed, a set already cached here is still returned, but running
        /// any query on it throws ObjectDisposedException.
        /// </summary>
        public ObjectSet<H_CustomizedSolution> H_CustomizedSolution
        {
            get
            {
                if ((_H_CustomizedSolution == null))
                {
                    _H_CustomizedSolution = base.CreateObjectSet<H_CustomizedSolution>("H_CustomizedSolution");
                }
                return _H_CustomizedSolution;
            }
        }
        private ObjectSet<H_CustomizedSolution> _H_CustomizedSolution;
    
        public ObjectSet<H_DatabaseMasterData> H_DatabaseMasterData
        {
            get
            {
                if ((_H_DatabaseMasterData == null))
                {
                    _H_DatabaseMasterData = base.CreateObjectSet<H_DatabaseMasterData>("H_DatabaseMasterData");
                }
                return _H_DatabaseMasterData;
            }
        }
        private ObjectSet<H_DatabaseMasterData> _H_DatabaseMasterData;
    
        /// <summary>
        /// A query built from this set stores the query, not its results. Enumerating the same
        /// query object twice runs it twice and can return different rows if the table changed in
        /// between.
        /// </summary>
        public ObjectSet<H_DatabaseServerMasterData> H_DatabaseServerMasterData
        {
            get
            {
                if ((_H_DatabaseServerMasterData == null))
                {
                    _H_DatabaseServerMasterData = base.CreateObjectSet<H_DatabaseServerMasterData>("H_DatabaseServerMasterData");
                }
                return _H_DatabaseServerMasterData;
            }
        }
        private ObjectSet<H_DatabaseServerMasterData> _H_DatabaseServerMasterData;
    
        /// <summary>
        /// MergeOption.NoTracking on a query from this set returns objects this context does not
        /// track, so edits to them are not saved by SaveChanges.
        /// </summary>
        public ObjectSet<H_DiskSpace> H_DiskSpace
        {
            get
            {
                if ((_H_DiskSpace == null))
                {
                    _H_DiskSpace = base.CreateObjectSet<H_DiskSpace>("H_DiskSpace");
                }
                return _H_DiskSpace;
            }
        }
        private ObjectSet<H_DiskSpace> _H_DiskSpace;
    
        /// <summary>
        /// Projecting with Select into a type that is not an entity returns plain values the
        /// context does not track, so nothing read that way is saved back.
        /// </summary>
        public ObjectSet<H_DocumentStatistics> H_DocumentStatistics
        {
            get
            {
                if ((_H_DocumentStatistics == null))
                {
                    _H_DocumentStatistics = base.CreateObjectSet<H_DocumentStatistics>("H_DocumentStatistics");
                }
                return _H_DocumentStatistics;
            }
        }
        private ObjectSet<H_DocumentStatistics> _H_DocumentStatistics;
    
        /// <summary>
        /// Row order is only defined when the query has an OrderBy. Without one the database may
        /// return rows in any order, and repeated enumerations need not agree.
        /// </summary>
        public ObjectSet<H_FixingResult> H_FixingResult
        {
            get
            {
                if ((_H_FixingResult == null))
                {
                    _H_FixingResult = base.CreateObjectSet<H_FixingResult>("H_FixingResult");
                }
                return _H_FixingResult;
            }
        }
        private ObjectSet<H_FixingResult> _H_FixingResult;
    
        public ObjectSet<H_HardwareInformation> H_HardwareInformation
        {
            get
            {
                if ((_H_HardwareInformation == null))
                {
                    _H_HardwareInformation = base.CreateObjectSet<H_HardwareInformation>("H_HardwareInformation");
                }
                return _H_HardwareInformation;
            }
        }
        private ObjectSet<H_HardwareInformation> _H_HardwareInformation;
    
        /// <summary>
        /// First on an empty result throws InvalidOperationException, while FirstOrDefault returns
        /// null. Single also throws when more than one row matches.
        /// </summary>
        public ObjectSet<H_HealthCheckOnStepLevel> H_HealthCheckOnStepLevel
        {
            get
            {
                if ((_H_HealthCheckOnStepLevel == null))
                {
                    _H_HealthCheckOnStepLevel = base.CreateObjectSet<H_HealthCheckOnStepLevel>("H_HealthCheckOnStepLevel");
                }
                return _H_HealthCheckOnStepLevel;
            }
        }
        private ObjectSet<H_HealthCheckOnStepLevel> _H_HealthCheckOnStepLevel;
    
        /// <summary>
        /// Sum, Max or Min over an empty result of a non-nullable column throws at enumeration,
        /// because the database returns NULL. Casting the selected value to a nullable type first
        /// yields null instead.
        /// </summary>
        public ObjectSet<H_InventoryAccountsSetupCheck> H_InventoryAccountsSetupCheck
        {
            get
            {
                if ((_H_InventoryAccountsSetupCheck == null))
                {
                    _H_InventoryAccountsSetupCheck = base.CreateObjectSet<H_InventoryAccountsSetupCheck>("H_InventoryAccountsSetupCheck");
                }
                return _H_InventoryAccountsSetupCheck;
            }
        }
        private ObjectSet<H_InventoryAccountsSetupCheck> _H_InventoryAccountsSetupCheck;
    
        public ObjectSet<H_IVIVerification> H_IVIVerification
        {
            get
            {
                if ((_H_IVIVerification == null))
                {
                    _H_IVIVerification = base.CreateObjectSet<H_IVIVerification>("H_IVIVerification");
                }
                return _H_IVIVerification;
            }
        }
        private ObjectSet<H_IVIVerification> _H_IVIVerification;
    
        public ObjectSet<H_LastRunOfDataArchive> H_LastRunOfDataArchive
        {
            get
            {
                if ((_H_LastRunOfDataArchive == null))
                {
                    _H_LastRunOfDataArchive = base.CreateObjectSet<H_LastRunOfDataArchive>("H_LastRunOfDataArchive");
                }
                return _H_LastRunOfDataArchive;
            }
        }
        private ObjectSet<H_LastRunOfDataArchive> _H_LastRunOfDataArchive;
    
        /// <summary>
        /// Queries through this set use the context's CommandTimeout. That value is shared by every
        /// set on this instance, so raising it for one slow query raises it for all of them.
        /// </summary>
        public ObjectSet<H_LastRunOfIVI> H_LastRunOfIVI
        {
            get
            {
                if ((_H_LastRunOfIVI == null))
                {
                    _H_LastRunOfIVI = base.CreateObjectSet<H_LastRunOfIVI>("H_LastRunOfIVI");
                }
                return _H_LastRunOfIVI;
            }
        }
        private ObjectSet<H_LastRunOfIVI> _H_LastRunOfIVI;
    
        /// <summary>
        /// Edits to tracked objects read from this set are found by SaveChanges through change
        /// detection. No call on the set itself is needed to mark an edit.
        /// </summary>
        public ObjectSet<H_Networking> H_Networking
        {
            get
            {
                if ((_H_Networking == null))
                {
                    _H_Networking = base.CreateObjectSet<H_Networking>("H_Networking");
                }
                return _H_Networking;
            }
        }
        private ObjectSet<H_Networking> _H_Networking;
    
        public ObjectSet<H_NumberOfFMS> H_NumberOfFMS
        {
            get
            {
                if ((_H_NumberOfFMS == null))
                {
                    _H_NumberOfFMS = base.CreateObjectSet<H_NumberOfFMS>("H_NumberOfFMS");
                }
                return _H_NumberOfFMS;
            }
        }
        private ObjectSet<H_NumberOfFMS> _H_NumberOfFMS;
    
        /// <summary>
        /// Joins and groupings across this and other sets of the same context become one SQL
        /// statement when they are composed before enumeration. Joining lists that were already
        /// read with ToList runs in memory instead.
        /// </summary>
        public ObjectSet<H_RawResult> H_RawResult
        {
            get
            {
                if ((_H_RawResult == null))
                {
                    _H_RawResult = base.CreateObjectSet<H_RawResult>("H_RawResult");
                }
                return _H_RawResult;
            }
        }
        private ObjectSet<H_RawResult> _H_RawResult;
    
        public ObjectSet<H_RSPStatus> H_RSPStatus
        {
            get
            {
                if ((_H_RSPStatus == null))
                {
                    _H_RSPStatus = base.CreateObjectSet<H_RSPStatus>("H_RSPStatus");
                }
                return _H_RSPStatus;
            }
        }
        private ObjectSet<H_RSPStatus> _H_RSPStatus;
    
        /// <summary>
        /// Two queries on this set that return the same key give back the same object instance in
        /// this context, because the tracker keeps one object per key.
        /// </summary>
        public ObjectSet<H_SoftwareUpdates> H_SoftwareUpdates
        {
            get
            {
                if ((_H_SoftwareUpdates == null))
                {
                    _H_SoftwareUpdates = base.CreateObjectSet<H_SoftwareUpdates>("H_SoftwareUpdates");
                }
                return _H_SoftwareUpdates;
            }
        }
        private ObjectSet<H_SoftwareUpdates> _H_SoftwareUpdates;
    
        public ObjectSet<H_SystemOverviewStatus> H_SystemOverviewStatus
        {
            get
            {
                if ((_H_SystemOverviewStatus == null))
                {
                    _H_SystemOverviewStatus = base.CreateObjectSet<H_SystemOverviewStatus>("H_SystemOverviewStatus");
                }
                return _H_SystemOverviewStatus;
            }
        }
        private ObjectSet<H_SystemOverviewStatus> _H_SystemOverviewStatus;
    
        /// <summary>
        /// SaveChanges sends an update only for tracked objects whose values changed since they
        /// were read, and the update carries only the changed properties.
        /// </summary>
        public ObjectSet<H_TaskMasterData> H_TaskMasterData
        {
            get
            {
                if ((_H_TaskMasterData == null))
                {
                    _H_TaskMasterData = base.CreateObjectSet<H_TaskMasterData>("H_TaskMasterData");
                }
                return _H_TaskMasterData;
            }
        }
        private ObjectSet<H_TaskMasterData> _H_TaskMasterData;
    
        public ObjectSet<H_UDFStatistics> H_UDFStatistics
        {
            get
            {
                if ((_H_UDFStatistics == null))
                {
                    _H_UDFStatistics = base.CreateObjectSet<H_UDFStatistics>("H_UDFStatistics");
                }
                return _H_UDFStatistics;
            }
        }
        private ObjectSet<H_UDFStatistics> _H_UDFStatistics;
    
        public ObjectSet<H_UserStatistics> H_UserStatistics
        {
            get
            {
                if ((_H_UserStatistics == null))
                {
                    _H_UserStatistics = base.CreateObjectSet<H_UserStatistics>("H_UserStatistics");
                }
                return _H_UserStatistics;
            }
        }
        private ObjectSet<H_UserStatistics> _H_UserStatistics;
    
        /// <summary>
        /// Three separate classes share the CustomerMasterData stem: IBase_, H_ and S_. Each lives
        /// in its own entity set, so moving data between them means creating a new object of the
        /// target class.
        /// </summary>
        public ObjectSet<IBase_CustomerMasterData> IBase_CustomerMasterData
        {
            get
            {
                if ((_IBase_CustomerMasterData == null))
                {
                    _IBase_CustomerMasterData = base.CreateObjectSet<IBase_CustomerMasterData>("IBase_CustomerMasterData");
                }
                return _IBase_CustomerMasterData;
            }
        }
        private ObjectSet<IBase_CustomerMasterData> _IBase_CustomerMasterData;
    
        /// <summary>
        /// IBase_PartnerMasterData has no set of the same stem under any other prefix, unlike
        /// IBase_CustomerMasterData.
        /// </summary>
        public ObjectSet<IBase_PartnerMasterData> IBase_PartnerMasterData
        {
            get
            {
                if ((_IBase_PartnerMasterData == null))
                {
                    _IBase_PartnerMasterData = base.CreateObjectSet<IBase_PartnerMasterData>("IBase_PartnerMasterData");
                }
                return _IBase_PartnerMasterData;
            }
        }
        private ObjectSet<IBase_PartnerMasterData> _IBase_PartnerMasterData;
    
        /// <summary>
        /// Every set from here to S_UserStatistics has an H_ set with the same suffix. H_RawResult
        /// is the only H_ set without an S_ partner. Each prefix has its own entity class, so an
        /// object of one cannot be added to the other's set.
        /// </summary>
        public ObjectSet<S_Addon> S_Addon
        {
            // Objects read here and objects read from H_Addon are separate entries in the change
            // tracker, because the tracker keys objects by entity set and key.
            get
            {
                if ((_S_Addon == null))
                {
                    _S_Addon = base.CreateObjectSet<S_Addon>("S_Addon");
                }
                return _S_Addon;
            }
        }
        private ObjectSet<S_Addon> _S_Addon;
    
        public ObjectSet<S_B1BizSettings> S_B1BizSettings
        {
            get
            {
                if ((_S_B1BizSettings == null))
                {
                    _S_B1BizSettings = base.CreateObjectSet<S_B1BizSettings>("S_B1BizSettings");
                }
                return _S_B1BizSettings;
            }
        }
        private ObjectSet<S_B1BizSettings> _S_B1BizSettings;
    
        public ObjectSet<S_B1Inventory> S_B1Inventory
        {
            // Lazy loading does not add rows to this set. It only fills navigation properties, and
            // what it loads is tracked in the set the loaded type belongs to.
            get
            {
                if ((_S_B1Inventory == null))
                {
                    _S_B1Inventory = base.CreateObjectSet<S_B1Inventory>("S_B1Inventory");
                }
                return _S_B1Inventory;
            }
        }
        private ObjectSet<S_B1Inventory> _S_B1Inventory;
    
        public ObjectSet<S_B1UpdateHistory> S_B1UpdateHistory
        {
            // Objects queried here stay Unchanged until a property is set, so reading many rows
            // and then calling SaveChanges issues no updates for the untouched ones.
            get
            {
                if ((_S_B1UpdateHistory == null))
                {
                    _S_B1UpdateHistory = base.CreateObjectSet<S_B1UpdateHistory>("S_B1UpdateHistory");
                }
                return _S_B1UpdateHistory;
            }
        }
        private ObjectSet<S_B1UpdateHistory> _S_B1UpdateHistory;
    
        public ObjectSet<S_ContentUpload> S_ContentUpload
        {
            get
            {
                if ((_S_ContentUpload == null))
                {
                    _S_ContentUpload = base.CreateObjectSet<S_ContentUpload>("S_ContentUpload");
                }
                return _S_ContentUpload;
            }
        }
        private ObjectSet<S_ContentUpload> _S_ContentUpload;
    
        public ObjectSet<S_CustomerMasterData> S_CustomerMasterData
        {
            get
            {
                if ((_S_CustomerMasterData == null))
                {
                    _S_CustomerMasterData = base.CreateObjectSet<S_CustomerMasterData>("S_CustomerMasterData");
                }
                return _S_CustomerMasterData;
            }
        }
        private ObjectSet<S_CustomerMasterData> _S_CustomerMasterData;
    
        public ObjectSet<S_CustomizedSolution> S_CustomizedSolution
        {
            // A lambda in a query on this set that uses a local variable reads that variable's
            // value when the query runs, not when the query is written, because enumeration is
            // deferred.
            get
            {
                if ((_S_CustomizedSolution == null))
                {
                    _S_CustomizedSolution = base.CreateObjectSet<S_CustomizedSolution>("S_CustomizedSolution");
                }
                return _S_CustomizedSolution;
            }
        }
        private ObjectSet<S_CustomizedSolution> _S_CustomizedSolution;
    
        public ObjectSet<S_DatabaseMasterData> S_DatabaseMasterData
        {
            get
            {
                if ((_S_DatabaseMasterData == null))
                {
                    _S_DatabaseMasterData = base.CreateObjectSet<S_DatabaseMasterData>("S_DatabaseMasterData");
                }
                return _S_DatabaseMasterData;
            }
        }
        private ObjectSet<S_DatabaseMasterData> _S_DatabaseMasterData;
    
        public ObjectSet<S_DatabaseServerMasterData> S_DatabaseServerMasterData
        {
            get
            {
                if ((_S_DatabaseServerMasterData == null))
                {
                    _S_DatabaseServerMasterData = base.CreateObjectSet<S_DatabaseServerMasterData>("S_DatabaseServerMasterData");
                }
                return _S_DatabaseServerMasterData;
            }
        }
        private ObjectSet<S_DatabaseServerMasterData> _S_DatabaseServerMasterData;
    
        public ObjectSet<S_DiskSpace> S_DiskSpace
        {
            // AsEnumerable on a query from this set switches the rest of the chain to in-memory
            // LINQ. Operators after it run on objects already read, not in SQL.
            get
            {
                if ((_S_DiskSpace == null))
                {
                    _S_DiskSpace = base.CreateObjectSet<S_DiskSpace>("S_DiskSpace");
                }
                return _S_DiskSpace;
            }
        }
        private ObjectSet<S_DiskSpace> _S_DiskSpace;
    
        public ObjectSet<S_DocumentStatistics> S_DocumentStatistics
        {
            // A local collection used with Contains inside a query on this set becomes an IN list
            // in SQL, so a very long collection makes a very long statement.
            get
            {
                if ((_S_DocumentStatistics == null))
                {
                    _S_DocumentStatistics = base.CreateObjectSet<S_DocumentStatistics>("S_DocumentStatistics");
                }
                return _S_DocumentStatistics;
            }
        }
        private ObjectSet<S_DocumentStatistics> _S_DocumentStatistics;
    
        public ObjectSet<S_FixingResult> S_FixingResult
        {
            get
            {
                if ((_S_FixingResult == null))
                {
                    _S_FixingResult = base.CreateObjectSet<S_FixingResult>("S_FixingResult");
                }
                return _S_FixingResult;
            }
        }
        private ObjectSet<S_FixingResult> _S_FixingResult;
    
        public ObjectSet<S_HardwareInformation> S_HardwareInformation
        {
            // Skip needs an OrderBy before it in LINQ to Entities. Without one the query throws
            // NotSupportedException when it runs.
            get
            {
                if ((_S_HardwareInformation == null))
                {
                    _S_HardwareInformation = base.CreateObjectSet<S_HardwareInformation>("S_HardwareInformation");
                }
                return _S_HardwareInformation;
            }
        }
        private ObjectSet<S_HardwareInformation> _S_HardwareInformation;
    
        public ObjectSet<S_HealthCheckOnStepLevel> S_HealthCheckOnStepLevel
        {
            get
            {
                if ((_S_HealthCheckOnStepLevel == null))
                {
                    _S_HealthCheckOnStepLevel = base.CreateObjectSet<S_HealthCheckOnStepLevel>("S_HealthCheckOnStepLevel");
                }
                return _S_HealthCheckOnStepLevel;
            }
        }
        private ObjectSet<S_HealthCheckOnStepLevel> _S_HealthCheckOnStepLevel;
    
        public ObjectSet<S_InventoryAccountsSetupCheck> S_InventoryAccountsSetupCheck
        {
            // Take limits rows in SQL only when it is applied before enumeration. Calling it after
            // ToList trims a list that was already read in full.
            get
            {
                if ((_S_InventoryAccountsSetupCheck == null))
                {
                    _S_InventoryAccountsSetupCheck = base.CreateObjectSet<S_InventoryAccountsSetupCheck>("S_InventoryAccountsSetupCheck");
                }
                return _S_InventoryAccountsSetupCheck;
            }
        }
        private ObjectSet<S_InventoryAccountsSetupCheck> _S_InventoryAccountsSetupCheck;
    
        public ObjectSet<S_IVIVerification> S_IVIVerification
        {
            get
            {
                if ((_S_IVIVerification == null))
                {
                    _S_IVIVerification = base.CreateObjectSet<S_IVIVerification>("S_IVIVerification");
                }
                return _S_IVIVerification;
            }
        }
        private ObjectSet<S_IVIVerification> _S_IVIVerification;
    
        public ObjectSet<S_LastRunOfDataArchive> S_LastRunOfDataArchive
        {
            get
            {
                if ((_S_LastRunOfDataArchive == null))
                {
                    _S_LastRunOfDataArchive = base.CreateObjectSet<S_LastRunOfDataArchive>("S_LastRunOfDataArchive");
                }
                return _S_LastRunOfDataArchive;
            }
        }
        private ObjectSet<S_LastRunOfDataArchive> _S_LastRunOfDataArchive;
    
        public ObjectSet<S_LastRunOfIVI> S_LastRunOfIVI
        {
            get
            {
                if ((_S_LastRunOfIVI == null))
                {
                    _S_LastRunOfIVI = base.CreateObjectSet<S_LastRunOfIVI>("S_LastRunOfIVI");
                }
                return _S_LastRunOfIVI;
            }
        }
        private ObjectSet<S_LastRunOfIVI> _S_LastRunOfIVI;
    
        public ObjectSet<S_Networking> S_Networking
        {
            // Queries on this set return only rows stored in the database. Objects added through
            // AddToS_Networking but not yet saved do not appear in the results.
            get
            {
                if ((_S_Networking == null))
                {
                    _S_Networking = base.CreateObjectSet<S_Networking>("S_Networking");
                }
                return _S_Networking;
            }
        }
        private ObjectSet<S_Networking> _S_Networking;
    
        public ObjectSet<S_NumberOfFMS> S_NumberOfFMS
        {
            get
            {
                if ((_S_NumberOfFMS == null))
                {
                    _S_NumberOfFMS = base.CreateObjectSet<S_NumberOfFMS>("S_NumberOfFMS");
                }
                return _S_NumberOfFMS;
            }
        }
        private ObjectSet<S_NumberOfFMS> _S_NumberOfFMS;
    
        public ObjectSet<S_RSPStatus> S_RSPStatus
        {
            // Count on the set asks the database each time, while the count of a list from ToList
            // uses rows already read. The two can differ if the table changed.
            get
            {
                if ((_S_RSPStatus == null))
                {
                    _S_RSPStatus = base.CreateObjectSet<S_RSPStatus>("S_RSPStatus");
                }
                return _S_RSPStatus;
            }
        }
        private ObjectSet<S_RSPStatus> _S_RSPStatus;
    
        public ObjectSet<S_SoftwareUpdates> S_SoftwareUpdates
        {
            get
            {
                if ((_S_SoftwareUpdates == null))
                {
                    _S_SoftwareUpdates = base.CreateObjectSet<S_SoftwareUpdates>("S_SoftwareUpdates");
                }
                return _S_SoftwareUpdates;
            }
        }
        private ObjectSet<S_SoftwareUpdates> _S_SoftwareUpdates;
    
        public ObjectSet<S_SystemOverviewStatus> S_SystemOverviewStatus
        {
            get
            {
                if ((_S_SystemOverviewStatus == null))
                {
                    _S_SystemOverviewStatus = base.CreateObjectSet<S_SystemOverviewStatus>("S_SystemOverviewStatus");
                }
                return _S_SystemOverviewStatus;
            }
        }
        private ObjectSet<S_SystemOverviewStatus> _S_SystemOverviewStatus;
    
        public ObjectSet<S_TaskMasterData> S_TaskMasterData
        {
            // When the context opened the connection itself, it opens and closes it around each
            // query. An explicit Open on the connection keeps it open across queries until it is
            // closed.
            get
            {
                if ((_S_TaskMasterData == null))
                {
                    _S_TaskMasterData = base.CreateObjectSet<S_TaskMasterData>("S_TaskMasterData");
                }
                return _S_TaskMasterData;
            }
        }
        private ObjectSet<S_TaskMasterData> _S_TaskMasterData;
    
        public ObjectSet<S_UDFStatistics> S_UDFStatistics
        {
            // String comparisons in a Where on this set are evaluated by the database, so case and
            // trailing-space handling follow the database collation rather than .NET string rules.
            get
            {
                if ((_S_UDFStatistics == null))
                {
                    _S_UDFStatistics = base.CreateObjectSet<S_UDFStatistics>("S_UDFStatistics");
                }
                return _S_UDFStatistics;
            }
        }
        private ObjectSet<S_UDFStatistics> _S_UDFStatistics;
    
        public ObjectSet<S_UserStatistics> S_UserStatistics
        {
            // The S_ block ends here with 26 sets. Its order matches the H_ block suffix by
            // suffix, with H_RawResult left out.
            get
            {
                if ((_S_UserStatistics == null))
                {
                    _S_UserStatistics = base.CreateObjectSet<S_UserStatistics>("S_UserStatistics");
                }
                return _S_UserStatistics;
            }
        }
        private ObjectSet<S_UserStatistics> _S_UserStatistics;
    
        /// <summary>
        /// The only set with the T_ prefix. Its suffix matches H_RawResult, but it is a separate
        /// class and entity set.
        /// </summary>
        public ObjectSet<T_RawResult> T_RawResult
        {
            get
            {
                if ((_T_RawResult == null))
                {
                    // As with every set here, this one is built only when this property is first
                    // read. Reading H_RawResult does not create it, and reading this property does
                    // not create H_RawResult.
                    _T_RawResult = base.CreateObjectSet<T_RawResult>("T_RawResult");
                }
                return _T_RawResult;
            }
        }
        private ObjectSet<T_RawResult> _T_RawResult;

        /// <summary>
        /// The typed parameter keeps a wrong entity type out of this set at compile time.
        /// base.AddObject takes any object and would only reject a mismatched type at run time.
        /// Calling AddObject on the D_B1Versions set has the same effect as this method.
        /// </summary>
        public void AddToD_B1Versions(D_B1Versions d_B1Versions)
        {
            // Marks the object as Added in this context, but no insert runs until SaveChanges is
            // called. Untracked objects reachable through its navigation properties are added
            // along with it. The object must not already be tracked by a different context.
            base.AddObject("D_B1Versions", d_B1Versions);
        }

        /// <summary>
        /// The parameter type is the only check done here. A null argument throws from AddObject
        /// and leaves nothing tracked.
        /// </summary>
        public void AddToD_Country(D_Country d_Country)
        {
            base.AddObject("D_Country", d_Country);
        }

        public void AddToD_DBType(D_DBType d_DBType)
        {
            base.AddObject("D_DBType", d_DBType);
        }

        public void AddToD_DocumentType(D_DocumentType d_DocumentType)
        {
            base.AddObject("D_DocumentType", d_DocumentType);
        }

        public void AddToD_FormName(D_FormName d_FormName)
        {
            base.AddObject("D_FormName", d_FormName);
        }

        public void AddToD_IssueList(D_IssueList d_IssueList)
        {
            // Objects queued through several AddTo methods are all written by one SaveChanges call
            // inside a single transaction, so either every insert is kept or none is.
            base.AddObject("D_IssueList", d_IssueList);
        }

        public void AddToD_OSVersion(D_OSVersion d_OSVersion)
        {
            base.AddObject("D_OSVersion", d_OSVersion);
        }

        public void AddToD_ServerProcess(D_ServerProcess d_ServerProcess)
        {
            base.AddObject("D_ServerProcess", d_ServerProcess);
        }

        public void AddToD_StyleSheet(D_StyleSheet d_StyleSheet)
        {
            base.AddObject("D_StyleSheet", d_StyleSheet);
        }

        public void AddToD_SystemProperty(D_SystemProperty d_SystemProperty)
        {
            base.AddObject("D_SystemProperty", d_SystemProperty);
        }

        public void AddToD_TableCategories(D_TableCategories d_TableCategories)
        {
            base.AddObject("D_TableCategories", d_TableCategories);
        }

        public void AddToD_TaskAssignment(D_TaskAssignment d_TaskAssignment)
        {
            base.AddObject("D_TaskAssignment", d_TaskAssignment);
        }

        public void AddToD_TaskDefinition(D_TaskDefinition d_TaskDefinition)
        {
            base.AddObject("D_TaskDefinition", d_TaskDefinition);
        }

        /// <summary>
        /// If SaveChanges fails, objects queued here stay Added in this context. Calling
        /// SaveChanges again on the same instance tries the same inserts again.
        /// </summary>
        public void AddToH_Addon(H_Addon h_Addon)
        {
            base.AddObject("H_Addon", h_Addon);
        }

        public void AddToH_B1BizSettings(H_B1BizSettings h_B1BizSettings)
        {
            base.AddObject("H_B1BizSettings", h_B1BizSettings);
        }

        public void AddToH_B1Inventory(H_B1Inventory h_B1Inventory)
        {
            base.AddObject("H_B1Inventory", h_B1Inventory);
        }

        public void AddToH_B1UpdateHistory(H_B1UpdateHistory h_B1UpdateHistory)
        {
            base.AddObject("H_B1UpdateHistory", h_B1UpdateHistory);
        }

        public void AddToH_ContentUpload(H_ContentUpload h_ContentUpload)
        {
            base.AddObject("H_ContentUpload", h_ContentUpload);
        }

        /// <summary>
        /// After a successful SaveChanges the object becomes Unchanged, and any key values
        /// generated by the database are copied back onto it, so its key can be read right after
        /// the call.
        /// </summary>
        public void AddToH_CustomerMasterData(H_CustomerMasterData h_CustomerMasterData)
        {
            base.AddObject("H_CustomerMasterData", h_CustomerMasterData);
        }

        public void AddToH_CustomizedSolution(H_CustomizedSolution h_CustomizedSolution)
        {
            base.AddObject("H_CustomizedSolution", h_CustomizedSolution);
        }

        public void AddToH_DatabaseMasterData(H_DatabaseMasterData h_DatabaseMasterData)
        {
            base.AddObject("H_DatabaseMasterData", h_DatabaseMasterData);
        }

        public void AddToH_DatabaseServerMasterData(H_DatabaseServerMasterData h_DatabaseServerMasterData)
        {
            base.AddObject("H_DatabaseServerMasterData", h_DatabaseServerMasterData);
        }

        public void AddToH_DiskSpace(H_DiskSpace h_DiskSpace)
        {
            base.AddObject("H_DiskSpace", h_DiskSpace);
        }

        public void AddToH_DocumentStatistics(H_DocumentStatistics h_DocumentStatistics)
        {
            base.AddObject("H_DocumentStatistics", h_DocumentStatistics);
        }

        /// <summary>
        /// If a navigation property of the added object points at an object already tracked as
        /// Unchanged, the added object is linked to it and that object is not inserted a second
        /// time.
        /// </summary>
        public void AddToH_FixingResult(H_FixingResult h_FixingResult)
        {
            base.AddObject("H_FixingResult", h_FixingResult);
        }

        public void AddToH_HardwareInformation(H_HardwareInformation h_HardwareInformation)
        {
            base.AddObject("H_HardwareInformation", h_HardwareInformation);
        }

        public void AddToH_HealthCheckOnStepLevel(H_HealthCheckOnStepLevel h_HealthCheckOnStepLevel)
        {
            base.AddObject("H_HealthCheckOnStepLevel", h_HealthCheckOnStepLevel);
        }

        public void AddToH_InventoryAccountsSetupCheck(H_InventoryAccountsSetupCheck h_InventoryAccountsSetupCheck)
        {
            base.AddObject("H_InventoryAccountsSetupCheck", h_InventoryAccountsSetupCheck);
        }

        public void AddToH_IVIVerification(H_IVIVerification h_IVIVerification)
        {
            // Queued objects are not checked here against column lengths or required columns. Such
            // problems surface only when SaveChanges runs the insert.
            base.AddObject("H_IVIVerification", h_IVIVerification);
        }

        public void AddToH_LastRunOfDataArchive(H_LastRunOfDataArchive h_LastRunOfDataArchive)
        {
            base.AddObject("H_LastRunOfDataArchive", h_LastRunOfDataArchive);
        }

        public void AddToH_LastRunOfIVI(H_LastRunOfIVI h_LastRunOfIVI)
        {
            base.AddObject("H_LastRunOfIVI", h_LastRunOfIVI);
        }

        public void AddToH_Networking(H_Networking h_Networking)
        {
            base.AddObject("H_Networking", h_Networking);
        }

        public void AddToH_NumberOfFMS(H_NumberOfFMS h_NumberOfFMS)
        {
            base.AddObject("H_NumberOfFMS", h_NumberOfFMS);
        }

        /// <summary>
        /// AddObject does not look at the database. A row with the same key that is already stored
        /// can only show up as an error when SaveChanges runs the insert.
        /// </summary>
        public void AddToH_RawResult(H_RawResult h_RawResult)
        {
            base.AddObject("H_RawResult", h_RawResult);
        }

        public void AddToH_RSPStatus(H_RSPStatus h_RSPStatus)
        {
            base.AddObject("H_RSPStatus", h_RSPStatus);
        }

        public void AddToH_SoftwareUpdates(H_SoftwareUpdates h_SoftwareUpdates)
        {
            base.AddObject("H_SoftwareUpdates", h_SoftwareUpdates);
        }

        public void AddToH_SystemOverviewStatus(H_SystemOverviewStatus h_SystemOverviewStatus)
        {
            base.AddObject("H_SystemOverviewStatus", h_SystemOverviewStatus);
        }

        public void AddToH_TaskMasterData(H_TaskMasterData h_TaskMasterData)
        {
            base.AddObject("H_TaskMasterData", h_TaskMasterData);
        }

        public void AddToH_UDFStatistics(H_UDFStatistics h_UDFStatistics)
        {
            base.AddObject("H_UDFStatistics", h_UDFStatistics);
        }

        public void AddToH_UserStatistics(H_UserStatistics h_UserStatistics)
        {
            base.AddObject("H_UserStatistics", h_UserStatistics);
        }

        /// <summary>
        /// Takes only IBase_CustomerMasterData. Objects of the H_ or S_ classes with the same stem
        /// go through AddToH_CustomerMasterData and AddToS_CustomerMasterData.
        /// </summary>
        public void AddToIBase_CustomerMasterData(IBase_CustomerMasterData iBase_CustomerMasterData)
        {
            base.AddObject("IBase_CustomerMasterData", iBase_CustomerMasterData);
        }

        public void AddToIBase_PartnerMasterData(IBase_PartnerMasterData iBase_PartnerMasterData)
        {
            base.AddObject("IBase_PartnerMasterData", iBase_PartnerMasterData);
        }

        public void AddToS_Addon(S_Addon s_Addon)
        {
            base.AddObject("S_Addon", s_Addon);
        }

        public void AddToS_B1BizSettings(S_B1BizSettings s_B1BizSettings)
        {
            base.AddObject("S_B1BizSettings", s_B1BizSettings);
        }

        public void AddToS_B1Inventory(S_B1Inventory s_B1Inventory)
        {
            base.AddObject("S_B1Inventory", s_B1Inventory);
        }

        public void AddToS_B1UpdateHistory(S_B1UpdateHistory s_B1UpdateHistory)
        {
            base.AddObject("S_B1UpdateHistory", s_B1UpdateHistory);
        }

        public void AddToS_ContentUpload(S_ContentUpload s_ContentUpload)
        {
            base.AddObject("S_ContentUpload", s_ContentUpload);
        }

        /// <summary>
        /// Detaching an object added here before SaveChanges drops it from the queue, so no insert
        /// is sent for it.
        /// </summary>
        public void AddToS_CustomerMasterData(S_CustomerMasterData s_CustomerMasterData)
        {
            base.AddObject("S_CustomerMasterData", s_CustomerMasterData);
        }

        public void AddToS_CustomizedSolution(S_CustomizedSolution s_CustomizedSolution)
        {
            base.AddObject("S_CustomizedSolution", s_CustomizedSolution);
        }

        public void AddToS_DatabaseMasterData(S_DatabaseMasterData s_DatabaseMasterData)
        {
            base.AddObject("S_DatabaseMasterData", s_DatabaseMasterData);
        }

        public void AddToS_DatabaseServerMasterData(S_DatabaseServerMasterData s_DatabaseServerMasterData)
        {
            base.AddObject("S_DatabaseServerMasterData", s_DatabaseServerMasterData);
        }

        public void AddToS_DiskSpace(S_DiskSpace s_DiskSpace)
        {
            // When a queued object brings untracked related objects with it, SaveChanges orders
            // the inserts so that a referenced row exists before the rows that point to it.
            base.AddObject("S_DiskSpace", s_DiskSpace);
        }

        public void AddToS_DocumentStatistics(S_DocumentStatistics s_DocumentStatistics)
        {
            base.AddObject("S_DocumentStatistics", s_DocumentStatistics);
        }

        public void AddToS_FixingResult(S_FixingResult s_FixingResult)
        {
            base.AddObject("S_FixingResult", s_FixingResult);
        }

        public void AddToS_HardwareInformation(S_HardwareInformation s_HardwareInformation)
        {
            base.AddObject("S_HardwareInformation", s_HardwareInformation);
        }

        public void AddToS_HealthCheckOnStepLevel(S_HealthCheckOnStepLevel s_HealthCheckOnStepLevel)
        {
            base.AddObject("S_HealthCheckOnStepLevel", s_HealthCheckOnStepLevel);
        }

        public void AddToS_InventoryAccountsSetupCheck(S_InventoryAccountsSetupCheck s_InventoryAccountsSetupCheck)
        {
            base.AddObject("S_InventoryAccountsSetupCheck", s_InventoryAccountsSetupCheck);
        }

        public void AddToS_IVIVerification(S_IVIVerification s_IVIVerification)
        {
            // Each queued object counts toward the return value of SaveChanges, which is the
            // number of objects written, whether added, changed or deleted.
            base.AddObject("S_IVIVerification", s_IVIVerification);
        }

        public void AddToS_LastRunOfDataArchive(S_LastRunOfDataArchive s_LastRunOfDataArchive)
        {
            base.AddObject("S_LastRunOfDataArchive", s_LastRunOfDataArchive);
        }

        public void AddToS_LastRunOfIVI(S_LastRunOfIVI s_LastRunOfIVI)
        {
            base.AddObject("S_LastRunOfIVI", s_LastRunOfIVI);
        }

        public void AddToS_Networking(S_Networking s_Networking)
        {
            base.AddObject("S_Networking", s_Networking);
        }

        public void AddToS_NumberOfFMS(S_NumberOfFMS s_NumberOfFMS)
        {
            base.AddObject("S_NumberOfFMS", s_NumberOfFMS);
        }

        /// <summary>
        /// An object added here but not yet saved is listed by
        /// ObjectStateManager.GetObjectStateEntries with EntityState.Added on this context. That
        /// listing shows all pending inserts.
        /// </summary>
        public void AddToS_RSPStatus(S_RSPStatus s_RSPStatus)
        {
            base.AddObject("S_RSPStatus", s_RSPStatus);
        }

        public void AddToS_SoftwareUpdates(S_SoftwareUpdates s_SoftwareUpdates)
        {
            base.AddObject("S_SoftwareUpdates", s_SoftwareUpdates);
        }

        public void AddToS_SystemOverviewStatus(S_SystemOverviewStatus s_SystemOverviewStatus)
        {
            base.AddObject("S_SystemOverviewStatus", s_SystemOverviewStatus);
        }

        public void AddToS_TaskMasterData(S_TaskMasterData s_TaskMasterData)
        {
            base.AddObject("S_TaskMasterData", s_TaskMasterData);
        }

        public void AddToS_UDFStatistics(S_UDFStatistics s_UDFStatistics)
        {
            base.AddObject("S_UDFStatistics", s_UDFStatistics);
        }

        public void AddToS_UserStatistics(S_UserStatistics s_UserStatistics)
        {
            base.AddObject("S_UserStatistics", s_UserStatistics);
        }

        public void AddToT_RawResult(T_RawResult t_RawResult)
        {
            // The set name here is a string literal, as in every AddTo method in this class.
            // Renaming the T_RawResult set in the model leaves this method compiling but breaks it
            // on its first call.
            base.AddObject("T_RawResult", t_RawResult);
        }
    }
}
