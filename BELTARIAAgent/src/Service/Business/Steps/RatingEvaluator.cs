/*
 * Turns a rating script into a uniquely named stored procedure, runs it, reads the first value of
 * its result and then tries to drop it. The target database is chosen as for a step's data
 * accesser: the agent database without a company, otherwise the special mode connection when that
 * mode is on, else the company's stored connection.
 */
using System;
using System.Data;
using BELTARIA.Agent.Common.DataAccessing;
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Agent.Service.Business.TaskManagement;

namespace BELTARIA.Agent.Service.Business.Steps
{
    /// <summary>
    /// Runs a step's rating script on the step's database (the company's, or the agent's when
    /// there is no company) as a temporary procedure and returns the rating it selects
    /// (0..3, see RatingValue); -1 when the script gives no value.
    /// </summary>
    public class RatingEvaluator
    {
        public int Evaluate(Step step, CompanyEntity company, string script, string columnName)
        {
            // The N format gives 32 hex digits without dashes, so concurrent evaluations do not
            // clash on a procedure name.
            string procedure = "RSP_Rating_" + Guid.NewGuid().ToString("N");
            using (DataAccesser dao = company == null
                ? DataAccesserFactory.CreateRSPDataAccesser()
                : DataAccesserFactory.CreateCompanyDataAccesser(AgentController.Current.InSpecialMode
                    ? AgentController.Current.SpecialModeConnection
                    : AgentController.Current.GetB1ConnectionEntityByCompany(company), company.DbName))
            {
                string dbName = dao.DbName;
                try
                {
                    // The create call's result is not needed and is disposed at once.
                    using (dao.ExecuteNonQueryScript(string.Format(dao.CreateRatingSP, dbName, procedure, script)))
                    {
                    }
                    using (DataSetResult result = dao.ExecuteProcedure(string.Format(dao.ExecuteRatingSP, dbName, procedure)))
                    {
                        // Only the first column of the first row of the first table counts.
                        DataTable table = result.Dataset != null && result.Dataset.Tables.Count > 0 ? result.Dataset.Tables[0] : null;
                        if (table == null || table.Rows.Count == 0 || table.Rows[0][0] == DBNull.Value)
                        {
                            LogManager.Logger.Warning("Rating script of {0} ({1}) gave no value", step.Name, columnName);
                            return -1;
                        }
                        // Numeric values convert directly, e.g. a decimal 2 gives 2.
                        // Convert.ToInt32 rounds fractions to even, so 2.5 gives 2.
                        return Convert.ToInt32(table.Rows[0][0]);
                    }
                }
                finally
                {
                    // Runs after the return above as well as after an exception, so the drop is
                    // attempted however the evaluation ends.
                    try
                    {
                        if (dao.NeedToCallDropSP(dbName, procedure))
                            using (dao.ExecuteNonQueryScript(string.Format(dao.DropSP, dbName, procedure))) { }
                    }
                    catch (Exception ex)
                    {
                        // A failed drop is only logged, so it neither replaces the rating nor
                        // hides an exception raised by the script.
                        LogManager.Logger.Warning("Rating procedure {0} not dropped: {1}", procedure, ex.Message);
                    }
                }
            }
        }
    }
}
