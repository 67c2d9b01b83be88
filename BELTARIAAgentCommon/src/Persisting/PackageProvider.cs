/*
 * Persists PackageEntity rows together with their PackagePartEntity children. Lookups build WHERE
 * clauses from enum integer values, and versions are bound as a parameter whose placeholder comes
 * from GetParamName. Every query through the base path runs ProcessChildren, which loads each
 * package's parts with one extra query per package. Part saves and deletes go through short-lived
 * EntityProvider<PackagePartEntity> instances built on this provider's accesser, so disposing them
 * leaves the accesser open.
 */
using BELTARIA.Agent.Common.Entities;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace BELTARIA.Agent.Common.Persisting
{
    public class PackageProvider : EntityProvider<PackageEntity>
    {
        /// <summary>
        /// The base parameterless constructor creates an accesser that this provider owns.
        /// </summary>
        public PackageProvider()
        {
        }

        public PackageProvider(PersistTransaction transaction)
            : base(transaction)
        {
        }

        /// <summary>
        /// An ID of 0 passes, so new packages are accepted; only negative IDs and null throw. The
        /// save goes through a plain base provider on the same accesser, so parts are neither saved
        /// nor loaded during its unique-condition lookup.
        /// </summary>
        public bool SaveUpgrade(PackageEntity patch)
        {
            if (null == patch || patch.ID < 0)
                throw new PersistException("Invalid patch entity");
            using (EntityProvider<PackageEntity> patchProvider = new EntityProvider<PackageEntity>(this.DataAccesser))
            {
                return patchProvider.Save(patch);
            }
        }

        /// <summary>
        /// Returns a one-element list, or an empty one when the factory gives no parameter; the
        /// name comes from GetParamName, so it matches the "Version" placeholder in the callers'
        /// clauses.
        /// </summary>
        private List<DbParameter> CreateVersionParameters(string version)
        {
            List<DbParameter> listParameters = new List<DbParameter>();
            DbParameter param = this.CreateDbParameter(GetParamName("Version"), version);
            if (param != null)
            {
                listParameters.Add(param);
            }
            return listParameters;
        }

        public PackageEntity GetRSPSupportPackageByVersion(string version)
        {
            // Only the version is bound as a parameter; category and type are enum ints written
            // into the SQL. This matches RSP packages of type SupportPackage or MajorRelease.
            string whereClause = string.Format("Where \"Version\" = {0} \r\n" + "and \"PackageCategory\" = {1} \r\n" + "and (\"PackageType\" = {2} or \"PackageType\" = {3})", GetParamName("Version"), (int)PackageCategory.RSP,(int)PackageType.SupportPackage, (int)PackageType.MajorRelease);
            // Only the first matching row is returned, or null when none match.
            return GetEntity(whereClause, CreateVersionParameters(version));
        }

        public PackageEntity GetRSPPatchLevelByVersion(string version)
        {
            // Same as above, but for types PatchLevel or Hotfix.
            string whereClause = string.Format("Where \"Version\" = {0} \r\n" + "and \"PackageCategory\" = {1} \r\n" + "and (\"PackageType\" = {2} or \"PackageType\" = {3})", GetParamName("Version"), (int)PackageCategory.RSP,(int)PackageType.PatchLevel, (int)PackageType.Hotfix);
            return GetEntity(whereClause, CreateVersionParameters(version));
        }

        /// <summary>
        /// The filter covers status and type only, so packages of every category with those types
        /// are returned.
        /// </summary>
        public IList<PackageEntity> GetRSPSupportPackageByStatus(PackageStatus status)
        {
            string whereClause = string.Format("Where \"PackageStatus\" = {0} \r\n" + "and (\"PackageType\" = {1} or \"PackageType\" = {2})", (int)status, (int)PackageType.SupportPackage, (int)PackageType.MajorRelease);
            return GetEntities(whereClause);
        }

        public IList<PackageEntity> GetRSPPatchLevelByStatus(PackageStatus status)
        {
            string whereClause = string.Format("Where \"PackageStatus\" = {0} \r\n" + "and (\"PackageType\" = {1} or \"PackageType\" = {2})", (int)status,(int)PackageType.PatchLevel, (int)PackageType.Hotfix);
            return GetEntities(whereClause);
        }

        /// <summary>
        /// Example: (Approved, Failed) gives " WHERE "PackageStatus"= a  OR "PackageStatus"= b ",
        /// with a and b as their enum integers. An empty array leaves the clause empty, so every
        /// package is returned, ordered by Version descending.
        /// </summary>
        public IList<PackageEntity> GetPackageByStatus(params PackageStatus[] statusList)
        {
            string whereClause = "";

            bool first = true;
            foreach (PackageStatus status in statusList)
            {
                if (first)
                {
                    whereClause += string.Format(" WHERE \"PackageStatus\"= {0} ", (int)status);
                    first = false;
                }
                else
                {
                    whereClause += string.Format(" OR \"PackageStatus\"= {0} ", (int)status);
                }
            }

            return GetEntities(whereClause, null, null, "ORDER BY \"Version\" DESC");
        }

        public IList<PackageEntity> GetInvalidPackages()
        {
            return GetPackageByStatus(PackageStatus.Invalid);
        }

        public IList<PackageEntity> GetProcessingPackages()
        {
            return GetPackageByStatus(
                PackageStatus.Approved,
                PackageStatus.WaitForDownloadingPretestPackage,
                PackageStatus.WaitForDownloadingUpgradePackage,
                PackageStatus.DownloadingPretestPackage,
                PackageStatus.DownloadingUpgradePackage,
                PackageStatus.WaitForPretest,
                PackageStatus.PerformingPretest,
                PackageStatus.Downloaded,
                PackageStatus.Failed,
                PackageStatus.Downloading,
                PackageStatus.Paused,
                PackageStatus.Rejected,
                PackageStatus.Suspended,
                PackageStatus.WaitforApprove,
                PackageStatus.WaitforApproveNotified
                );
        }

        /// <summary>
        /// The ordering is embedded in the where argument, with bracket quoting, while the real
        /// orderBy argument is null.
        /// </summary>
        public IList<PackageEntity> GetHigherVersionPackages(string version)
        {
            return GetEntities(string.Format("WHERE \"Version\" > {0} ORDER BY [Version] DESC ", GetParamName("Version")), CreateVersionParameters(version), null, null, null);
        }

        public PackageEntity GetPackageByVersion(string version)
        {
            return GetEntity(string.Format("WHERE \"Version\" = {0}", GetParamName("Version")), CreateVersionParameters(version));
        }

        public IList<PackageEntity> GetAllRSPPackages()
        {
            // Empty strings are passed for the having and group-by clauses here, where most other
            // callers pass null.
            return GetEntities(string.Format("WHERE \"PackageCategory\" = {0}", (int)PackageCategory.RSP), "", "", "ORDER BY \"Version\" DESC");
        }
        public IList<PackageEntity> GetAllB1Packages()
        {
            return GetEntities(string.Format("WHERE (\"PackageCategory\" = {0} or \"PackageCategory\" = {1})", (int)PackageCategory.B1, (int)PackageCategory.B1Pretest),"","", "ORDER BY \"Version\" DESC");
        }

        /// <summary>
        /// Calls LoadAllChildren on each package, so reading N packages runs N extra part queries.
        /// </summary>
        protected override void ProcessChildren(List<PackageEntity> packages)
        {
            if (packages == null || packages.Count < 1)
                return;

            foreach (PackageEntity package in packages)
            {
                LoadAllChildren(package);
            }
        }

        #region Load

        public override bool LoadAllChildren(PackageEntity package)
        {
            bool ret = true;
            // Parts are the only child collection loaded; a package with ID 0 or below makes
            // LoadPackageParts throw.
            ret &= LoadPackageParts(package);
            return ret;
        }

        /// <summary>
        /// The query concatenates the integer ID and replaces PackageParts with what it returns;
        /// only a null result gives false.
        /// </summary>
        public bool LoadPackageParts(PackageEntity package)
        {
            if (package == null || package.ID <= 0)
                throw new PersistException("Invalid Package object");

            List<PackagePartEntity> packageParts;
            using (EntityProvider<PackagePartEntity> dataGetter = new EntityProvider<PackagePartEntity>(DataAccesser))
            {
                packageParts = dataGetter.GetEntities("WHERE \"PackageID\" = " + package.ID);
            }
            if (packageParts == null)
                return false;
            package.PackageParts = packageParts;
            return true;
        }

        #endregion

        #region Save

        /// <summary>
        /// part is an index into PackageParts, so an index outside the list throws
        /// ArgumentOutOfRangeException. Unlike SavePackageParts, PackageID is not set on the part
        /// before saving.
        /// </summary>
        public bool SavePackagePart(PackageEntity package, int part)
        {
            if (package == null || package.ID <= 0)
                throw new PersistException("Invalid Package object");

            if (package.PackageParts == null || package.PackageParts.Count <= 0)
                return true;

            using (EntityProvider<PackagePartEntity> dataSaver = new EntityProvider<PackagePartEntity>(DataAccesser))
            {
                return dataSaver.Save(package.PackageParts[part]);
            }
      
        }

        /// <summary>
        /// With overwritten, all stored parts are deleted and reset to new before saving, so every
        /// in-memory part is written again.
        /// </summary>
        public override bool SaveAllChildren(PackageEntity package, bool overwritten)
        {
            bool ret = true;
  
            if (overwritten)
                DeleteAllChildren(package);

            ret &= SavePackageParts(package);

            return ret;
        }

        /// <summary>
        /// The loop runs backwards so that RemoveAt does not shift parts still to be visited.
        /// Example: [A, B marked Delete, C] saves C, deletes and removes B, then saves A, leaving
        /// [A, C]. The result is true only if every delete and save succeeded, and the total size
        /// is recomputed from the remaining list.
        /// </summary>
        private bool SavePackageParts(PackageEntity package)
        {
            if (package == null || package.ID <= 0)
                throw new PersistException("Invalid Package object");

            List<PackagePartEntity> packageParts = package.PackageParts;
            if (packageParts == null || packageParts.Count <= 0)
                return true;

            bool ret = true;
            using (EntityProvider<PackagePartEntity> dataSaver = new EntityProvider<PackagePartEntity>(DataAccesser))
            {
                for (int i = packageParts.Count - 1; i >= 0; i--)
                {
                    packageParts[i].PackageID = package.ID;
                    if (packageParts[i].Delete)
                    {
                        ret &= dataSaver.Delete(packageParts[i]);
                        packageParts.RemoveAt(i);
                    }
                    else
                    {
                        ret &= dataSaver.Save(packageParts[i]);
                    }
                }
            }

            package.UpdateTotalSize();

            return ret;
        }

        #endregion

        #region Delete

        /// <summary>
        /// After the rows are deleted, each in-memory part gets ID 0 and IsNew, so the following
        /// Save goes back through the insert path instead of updating rows that no longer exist.
        /// </summary>
        public override bool DeleteAllChildren(PackageEntity package)
        {
            bool ret = true;

            ret &= DeletePackagePart(package);

            //We need this to make Save() work
            foreach (DBEntity e in package.PackageParts)
            {
                e.ID = 0;
                e.IsNew = true;
            }

            return ret;
        }

        public bool DeletePackagePart(PackageEntity package)
        {
            if (package == null || package.ID <= 0)
                throw new PersistException("Invalid Package object");

            // Deletes every stored part of the package in one statement, whatever the in-memory
            // list holds.
            string sql = "DELETE FROM \"PackagePart\" WHERE \"PackageID\" = " + package.ID;

            return this.DataAccesser.ExecuteNonQueryScript(sql).Success;
        }

        #endregion
    }
}
