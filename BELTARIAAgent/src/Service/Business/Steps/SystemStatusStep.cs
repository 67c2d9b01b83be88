/*
 * Collects one kind of system status, chosen by the step's name, and stores it as the step's XML
 * result. A database context is required. The name selects company upgrade history, disk space,
 * network info, the solution package or certificate status, each serialised through the matching
 * entity's ToXml. A name matching none of the five cases leaves the result untouched. Any failure
 * is logged, recorded as the result message and rethrown.
 */
using BELTARIA.Agent.Common.Logging;

using BELTARIA.Agent.Service.Business.B1;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Tasks;
using System;
using System.Collections.Generic;
using BELTARIA.Agent.Service.Business.Utilities;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.DataAccessing;

namespace BELTARIA.Agent.Service.Business.Steps
{
	[StepBelongTo(TaskCategory.System)]
	class SystemStatusStep : InternalStep
	{
        #region Constructor
        public SystemStatusStep(Task task, StepEntity stepEntity)
			: base(task, stepEntity)
		{ 
        }
        #endregion

		#region StepNames
		/// <summary>
		/// Steps done by B1 and xxx_Health-001
		/// </summary>
		private class StepNames
		{
            public const string CompanyHistory = "Upgrade History";
            public const string DiskSpace = "Disk Space";
            public const string NICInfo = "Networking";
            public const string SolutionPackage = "Industry Solution";
            public const string Certificates = "Certificate Status";
		}
		#endregion
	
		#region Execute

		protected override StepExecutionResult Execute(StepExecutionContext context)
		{
			LogManager.Logger.Info(string.Format("Executing System Status step[{0}]", this.Name));

			var dbContext = context as DatabaseTaskStepExecutionContext;
			if (dbContext == null)
			{
				LogManager.Logger.Warning("Invalid step execution context, DbStepExecutionContext required");
				throw new ApplicationException("Invalid step execution context type, DbStepExecutionContext required");
			}
			try
			{
				switch (Name)
				{
					case (StepNames.CompanyHistory):
						strXmlStepResult = CompanyHistoryEntity.ToXml(DatabaseManagerFactory.CurrentByCompany(dbContext.Company).GetCompanyHistory(dbContext.Company)); break;
					case (StepNames.DiskSpace):
						// The step's ClientIsValidFor parameter must parse as an integer,
						// otherwise int.Parse throws and the step fails.
						int ClientIsValidFor = int.Parse(GetRefParameter("ClientIsValidFor").Value);
						List<DiskSpaceEntity> diskSpaces = new List<DiskSpaceEntity>();
                        var dbSrv = AgentController.Current.GetB1ConnectionEntityByCompany( dbContext.Company );
                        if ( dbSrv.DbServerType == DbServerType.MSSQL) // local only when MSSQL, otherwise suppose to be local machine
                            diskSpaces.AddRange(WmiHelper.GetDiskInfoListFromLocalMachine());

						// Disk entries from the common database are always appended, after any
						// local ones.
						diskSpaces.AddRange(B1CommonDatabaseManagerFactory.CreateB1CommonDatabaseManager(AgentController.Current.GetB1CommonDBEntityByCompany(dbContext.Company)).GetDiskSpaceInfoList(dbContext.DbName, ClientIsValidFor));
						strXmlStepResult = DiskSpaceEntity.ToXml(diskSpaces); break;
					case StepNames.NICInfo:
						strXmlStepResult = NICInfoEntity.ToXml(WmiHelper.GetNetworkInfo()); break;
					case StepNames.SolutionPackage:
						// The single entity returned is wrapped in a one-element array for
						// serialisation.
						strXmlStepResult = SolutionPackageEntity.ToXml(new SolutionPackageEntity[] { DatabaseManagerFactory.CurrentByCompany(dbContext.Company).GetSolutionPackageEntities(dbContext.Company) }); break;
					// The certificate lookup uses the company's database name, and its result is
					// stored as is, with no entity serialisation.
					case StepNames.Certificates: strXmlStepResult = CertificateSettings.GetCertificate(dbContext.Company.DbName); break;
                }
			}
			catch (Exception e)
			{
				LogManager.Logger.Error("Failed to execute EWA step", e);
				this.SetResultMessage(e);
				throw;
			}

			return this.GetExecutionResult();
		}
		#endregion
	}
}
