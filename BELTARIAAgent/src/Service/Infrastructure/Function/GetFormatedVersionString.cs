/*
 * Script function, taking no arguments, that pushes the B1 version of the context company's common
 * database as formatted by RSPBizUtilities.GetFormatB1Version, or an empty string when the context
 * has no company.
 */
using BELTARIA.Agent.Common.Entities;
using BELTARIA.Agent.Service.Business.TaskManagement;
using BELTARIA.Agent.Service.Business.Utilities;
namespace BELTARIA.Agent.Service.Infrastructure.Function
{
    using System.Collections.Generic;
    public class GetFormatedVersionString : AbstractFunction 
    {
        public GetFormatedVersionString()
        {
            ParameterNumber = 0;
            Name = new string[] { "get_formated_version_string", "$get_formated_version_string" };
        }

        public override void Run(Stack<object> parameters, EvaluateContext cxt)
        {
            var version = string.Empty;
            // Without a company no lookup is made, so the function still pushes a value and
            // FunctionEvaluate does not throw.
            if (cxt.CurrentCompay !=null)
            {
                B1CommonDBEntity commondb  = AgentController.Current.GetB1CommonDBEntityByCompany(cxt.CurrentCompay);
                var formatedB1Version = RSPBizUtilities.GetFormatB1Version(commondb);
                
                version = formatedB1Version;                                            
            }
            parameters.Push(version);
        }
    }
}
