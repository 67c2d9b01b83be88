/*
 * Selects B1 company databases for certificate work and stores a certificate for one company.
 * GetConnectionsByLawsset walks the online connections, then their database instances, then their
 * companies. It returns new connection and instance objects that hold only the companies whose
 * lawset and system number match. InstallCompanyCertificate reads the certificate text from the
 * task named by a GUID through GetB1CertificateInformation. It then saves that text through the
 * company's database manager and records the task's outcome and time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BELTARIA.Agent.Service.Globalization;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Persisting;
using BELTARIA.Agent.Service.Business.Steps;
using BELTARIA.Agent.Service.Business.Data;
using BELTARIA.Agent.Service.Business.TaskManagement;

namespace BELTARIA.Agent.Service.Business.B1
{
    public class CompanyCertificate
    {
        public static IList<B1ConnectionEntity> GetConnectionsByLawsset(string targetLawsset, string systemNumber)
        {
            // A null or empty target lawset can match nothing, so an empty list is returned before
            // any connection is queried.
            if (string.IsNullOrEmpty(targetLawsset))
            {
                return new List<B1ConnectionEntity>();
            }

            IList<B1ConnectionEntity> result = new List<B1ConnectionEntity>();
            // Only connections whose ServerStatus is Online are considered, and all others are
            // left out of the result.
            var r = AgentController.Current.GetAllB1ConnectionEntity().Where(it => it.ServerStatus == ServerStatus.Online);

            foreach (var con in r)
            {
                List<B1CommonDBEntity> B1Instances = new List<B1CommonDBEntity>();
                foreach (var dbInstance in con.B1Instances)
                {
                    List<CompanyEntity> companyList = new List<CompanyEntity>();
                    foreach (var company in dbInstance.B1Commpanies)
                    {
                        // The lawset is read from each company's database through the manager
                        // chosen for that company. A null lawset excludes the company.
                        string currentLawsset = DatabaseManagerFactory.CurrentByCompany(company).GetCompanyLawset(company);

                        if (currentLawsset != null)
                        {
                            // A company flagged with UseSpecificSystemID is compared by its own
                            // SystemNumber. Any other company is compared by the agent-level B1SS
                            // system number.
                            var systemnumberByCompany = company.UseSpecificSystemID
                                                            ? company.SystemNumber
                                                            : AgentController.Current.GetAgentLevelSystemNumber(isB1SS:true);
                            // Both lawsets are upper-cased before comparing, and a company lawset
                            // of ALL matches any target. Example: target "de" matches a company
                            // lawset of "DE" or "all", but only if the company's system number
                            // also equals systemNumber.
                            var l = (currentLawsset.ToUpper() == targetLawsset.ToUpper() || currentLawsset.ToUpper() == "ALL") && systemnumberByCompany == systemNumber;
                            
                            if (l)
                            {
                                companyList.Add(company);
                            }
                        }
                    }

                    // Instances with no matching company are left out. The new instance copies
                    // only ID, CommonDBName and the filtered company list, while the company
                    // objects are shared with the source.
                    if (companyList.Count > 0)
                    {
                        B1Instances.Add(new B1CommonDBEntity
                        {
                            B1ConnectionID = dbInstance.ID,
                            CommonDBName = dbInstance.CommonDBName,
                            B1Commpanies = companyList
                        });
                    }
                }

                // A connection is returned only if at least one of its instances survived. It is
                // returned as a new object with the connection fields copied and B1Instances set
                // to the filtered list.
                if (B1Instances.Count > 0)
                {
                    result.Add(new B1ConnectionEntity
                    {
                        ID = con.ID,
                        Address = con.Address,
                        InstanceName = con.InstanceName,
                        DbServerType = con.DbServerType,
                        IsFromC3 = con.IsFromC3,
                        IsFromOP = con.IsFromOP,
                        B1Instances = B1Instances,
                        Password = con.Password,
                        Trusted = con.Trusted,
                        UserName = con.UserName,
                        Tenant = con.Tenant
                    });
                }
            }

            return result;
        }

        public static bool InstallCompanyCertificate(string guid, Int32 companyId)
        {
            CompanyEntity company = null;
            foreach (CompanyEntity comp in AgentController.Current.CompaniesConfig.Companies)
            {
                if (comp.ID == companyId)
                {
                    company = comp;
                    break;
                }
            }
            // When no configured company has the given ID, the method returns false without
            // touching any task.
            if (company == null)
            { return false; }

            LogManager.Logger.Debug(string.Format("Record the certificate path into [{0}].", company.DbName));

            B1CertificationInformation B1Certificate = null;
            TaskEntity task = null;
            try
            {
                // The certificate is read before the task is looked up. If reading throws, task is
                // still null, so no status or time is recorded.
                B1Certificate = GetB1CertificateInformation(guid);
                task = AgentController.Current.GetTaskEntityByGUID(guid);

                // When the save reports false, the method returns false with the task status
                // unchanged. The finally block still stamps the time on the task and saves it.
                if (!DatabaseManagerFactory.CurrentByCompany(company).SaveCertificate(company, B1Certificate.Base64Content))
                {
                    return false;
                }
                if (task != null)
                    task.LastExecutionStatus = ExecutionStatus.Succeeded;

            }
            catch (Exception ex)
            {
                LogManager.Logger.Error(string.Format("Record the certificate path into [{0}] failed.", company.DbName), ex);
                if (task != null)
                    task.LastExecutionStatus = ExecutionStatus.Failed;
                return false;
            }
            finally
            {
                // Runs on every exit once the company is found. A failure while saving the task is
                // only logged and does not change the returned value.
                try
                {
                    if (task != null)
                    {
                        task.LastExecutionTime = DateTime.Now;
                        using (TaskProvider db = new TaskProvider())
                        {
                            db.Save(task, false);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Logger.Error("Failed to save task after install certificate", ex);
                }
            }

            return true;
        }

        /// <summary>
        /// Content is taken only when the task exists, is in the Certificate category and has at
        /// least one step, and only when the first step's TechType equals the B1CertificationStep
        /// type name. Load is called whether or not content was taken.
        /// </summary>
        public static B1CertificationInformation GetB1CertificateInformation(string guid)
        {
            TaskEntity task = AgentController.Current.GetTaskEntityByGUID(guid);
            String content = string.Empty;
            if (task != null && task.Category == TaskCategory.Certificate && task.Steps.Count > 0)
            {
                StepEntity step = task.Steps[0];
                if (step.TechType == typeof(B1CertificationStep).Name)
                {
                    content = step.Content;
                    // Removes the Content and Script wrapper tags by exact text, including the
                    // MSSQL and HANA script variants, and leaves the inner text for Load. Tags
                    // with any other spelling or attribute stay in place.
                    content = content.Replace("<Content>", "").Replace("<Script>", "").Replace("<Script type=\"MSSQL\">", "").Replace("<Script type=\"HANA\">", "").Replace("</Script>", "").Replace("</Content>", "");
                }

            }
            var B1Certificate = new B1CertificationInformation();
            B1Certificate.Load(content);

            return B1Certificate;
        }

    }
}
