/*
 * Evaluates the agent's script text for one task and, optionally, one company.
 * ConsolidateParameter is the main entry point. It swaps the common-database placeholders, then
 * works line by line: it expands ${...} parameter reads, runs braced {name(...)} calls from the
 * shared FunctionTable, and applies ${...}=value lines as assignments that produce no output.
 * Reads and writes go through the agent-wide ParameterManager, which picks a store by the
 * parameter's kind and keys it by a task guid and session key taken from the reference or from the
 * current task. FunctionSignature.Parse calls back into ConsolidateParameter for every argument,
 * so ConditionEvaluate and Assign receive evaluated arguments.
 */
namespace BELTARIA.Agent.Service.Infrastructure.Function
{
    using System;
    using System.Text.RegularExpressions;

    using BELTARIA.Agent.Common.Entities;
    using BELTARIA.Agent.Service.Business.Tasks;
    using BELTARIA.Agent.Service.Business.TaskManagement;

    /// <summary>
    /// The evaluate context.
    /// </summary>
    public class EvaluateContext
    {
        /// <summary>
        /// Default task for references with no prefix or a '.' prefix; functions also reach it as
        /// CurrentTask.
        /// </summary>
        private Task currentTask;

        /// <summary>
        /// May be null; in that case placeholder substitution is skipped and
        /// GetFormatedVersionString yields an empty string.
        /// </summary>
        public CompanyEntity CurrentCompay
        {
            get { return this.currentCompany; }
        } 
        private CompanyEntity currentCompany = null;

        public EvaluateContext(Task task,CompanyEntity companyEntity)
        {
            this.currentTask = task;
            this.currentCompany = companyEntity;
        }

        /// <summary>
        /// Case-insensitive prefix test; leading whitespace is not trimmed, so an indented USE RSP
        /// line does not count.
        /// </summary>
        public bool IsRSPDBStep(string script)
        {
            return script.StartsWith("USE RSP", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The consolidate parameter.
        /// </summary>
        /// <param name="script">
        /// The script.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        public string ConsolidateParameter(string script)
        {
            // An empty script returns at once. Otherwise the result keeps only the lines that are
            // not assignments, one per line, with the final line break trimmed.
            if (script.Length == 0)
            {
                return string.Empty;
            }

            // Placeholders are replaced only when a company is set, and the replacement keeps the
            // placeholder's case: for a common database named Db1, [SBO-COMMON] becomes [DB1] and
            // 'sbo-common' becomes 'db1'. Matching is case-sensitive, so a mixed spelling such as
            // [Sbo-Common] stays as written.
            if (this.currentCompany != null)
            {
                string b1CommonDB = AgentController.Current.GetB1CommonDBEntityByCompany(this.currentCompany).CommonDBName;
                if (script.IndexOf("[SBO-COMMON]") != -1)
                {
                    script = script.Replace("[SBO-COMMON]", string.Format("[{0}]", b1CommonDB.ToUpper()));
                }
                if (script.IndexOf("[sbo-common]") != -1)
                {
                    script = script.Replace("[sbo-common]", string.Format("[{0}]", b1CommonDB.ToLower()));
                }
                if (script.IndexOf("SBO-COMMON.") != -1)
                {
                    script = script.Replace("SBO-COMMON.", string.Format("{0}.", b1CommonDB.ToUpper()));
                }
                if (script.IndexOf("sbo-common.") != -1)
                {
                    script = script.Replace("sbo-common.", string.Format("{0}.", b1CommonDB.ToLower()));
                }
                if (script.IndexOf("'SBO-COMMON'") != -1)
                {
                    script = script.Replace("'SBO-COMMON'", string.Format("'{0}'", b1CommonDB.ToUpper()));
                }
                if (script.IndexOf("'sbo-common'") != -1)
                {
                    script = script.Replace("'sbo-common'", string.Format("'{0}'", b1CommonDB.ToLower()));
                }
            }

            var stepscripts = new System.Text.StringBuilder();
            // Splitting on '\n' leaves a '\r' at the end of CRLF lines; the Trim calls below
            // remove it.
            var currentlines = script.Split('\n');
            foreach (string line in currentlines)
            {
                // The order matters: reads run first, then repeated function evaluation, and only
                // then the assignment test, so the right side of ${x}=... is already resolved when
                // it is stored.
                if (line.Trim().Length > 0)
                {
                    string linewithoutcomment = this.PaserScriptRead(line.Trim()).Trim();
                    linewithoutcomment = this.ProcessScript(linewithoutcomment);
                    // Example with a holding 4: ${b}=${add(${.a},1)} becomes ${b}=${add(4,1)}
                    // after the read step, which skips ${b} because a single '=' follows it.
                    // ProcessScript then inlines the sum, and PaserScriptAssign stores it in b and
                    // returns an empty string, so the line adds nothing to the output.
                    string evaluatedline = this.PaserScriptAssign(linewithoutcomment).Trim();

                    if (evaluatedline.Length > 0)
                    {
                        stepscripts.AppendLine(this.FunctionEvaluate(PaserScriptAssign(evaluatedline).Trim()));
                    }
                }
            }

            return stepscripts.ToString().Trim();
        }

        /// <summary>
        /// Alternates function evaluation and parameter reads until a round changes nothing, so a
        /// call result that holds a ${...} reference, or a reference value that holds a call, is
        /// expanded fully. Text with no call comes back unchanged.
        /// </summary>
        public string ProcessScript(string snippet_p)
        {
             string evaluate_snippet = FunctionEvaluate(snippet_p).Trim();
            if (snippet_p != evaluate_snippet)
            {
                snippet_p = this.PaserScriptRead(evaluate_snippet).Trim();   // evaluate the variable
                if (snippet_p != evaluate_snippet)
                {
                    return ProcessScript(snippet_p);
                }
   
            }
            return snippet_p;
        }

        /// <summary>
        /// The function evaluate.
        /// </summary>
        /// <param name="script">
        /// The script.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        /// <exception cref="Exception">
        /// </exception>
        public string FunctionEvaluate(string script)
        {
            // Matches braced calls with an optional $, such as ${add(1, 2)}, with up to three
            // comma-separated arguments taken as raw trimmed text. P2 needs a trailing comma, so a
            // two-argument call fills P1 and P3: for ${add(1, 2)}, P1 is 1 and P3 is 2.
            string pattern = @"
                                  \$?
                                  {
                                  (?<FNAME>[\w,-]+)                       # function name
                                  ([\s]+)?                                # any key space
                                  \(                                      # '('
                                  ([\s]+)?((?<P1>.+?)(([\s]+)?,))?        # first parameter
                                  ([\s]+)?((?<P2>.+?)(([\s]+)?,))?        # second parameter
                                  ([\s]+)?((?<P3>.+?)(([\s]+)?))?         # third parameter
                                  \)([\s]+)?
                                  }
                                  ";
            
            // Each call is run and its matched text is replaced by the result; Replace swaps every
            // identical occurrence at once.
            MatchCollection mc = Regex.Matches(script, pattern, RegexOptions.IgnorePatternWhitespace);
            if (mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    FunctionSignature signature = new FunctionSignature();
                    signature.FunctionName = m.Groups["FNAME"].Value.Trim();

                    // Pushing P1 to P3 leaves the last argument on top, which is why binary
                    // functions pop their right operand first: Add pops 2, then 1.
                    for (int i = 1; i < 4; i++)
                    {
                        string parameterString = m.Groups[string.Format("P{0}", i)].Value;
                        if (parameterString != "")
                        {
                            signature.ParameterStack.Push(parameterString.Trim());
                        }
                    }

                    if (FunctionTable.Instance.IsExist(signature.FunctionName))
                    {
                        IFunction function = FunctionTable.Instance[signature.FunctionName.ToLower()];
                        // Only functions that leave a value can be inlined. A boolean function, an
                        // unknown name (looked up without regard to case) or an empty stack throws
                        // and stops the whole consolidation.
                        if (!(function is BooleanFunction)) // may be have return value
                        {
                            function.Run(signature.ParameterStack, this);

                            if (signature.ParameterStack.Count > 0)
                            {
                                string result = signature.ParameterStack.Pop().ToString();
                                script = script.Replace(m.Value, result);
                            }
                            else
                            {
                                throw new Exception(string.Format("Function:{0} has no return value.", signature.FunctionName));
                            }
                        }
                        else  // is boolean function
                        {
                            throw new Exception(string.Format("Function:{0} is a boolean function.", signature.FunctionName));
                        }
                    }
                    else
                    {
                        throw new Exception(string.Format("Function:{0} is not exist.", signature.FunctionName));
                    }
                }
            }

            return script;
        }

        /// <summary>
        /// The condition evaluate.
        /// </summary>
        /// <param name="condition">
        /// The condition.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        /// <exception cref="Exception">
        /// </exception>
        public bool ConditionEvaluate(string condition)
        {
            // Evaluates a bare call such as great-than(${.count}, 3), whose arguments Parse has
            // already consolidated. Only boolean functions are accepted, and the value they push
            // is returned as bool.
            FunctionSignature signature = FunctionSignature.Parse(condition, this);

            if (FunctionTable.Instance.IsExist(signature.FunctionName))
            {
                IFunction function = FunctionTable.Instance[signature.FunctionName.ToLower()];
                if (function is BooleanFunction)
                {
                    function.Run(signature.ParameterStack, this);

                    if (signature.ParameterStack.Count > 0)
                    {
                        return (bool)signature.ParameterStack.Pop();
                    }

                    throw new Exception(string.Format("Function:{0} has no return value.", signature.FunctionName));
                }
                
                throw new Exception(string.Format("Function:{0} is not a boolean function.", signature.FunctionName));
            }

            throw new Exception(string.Format("Function:{0} is not exist.", signature.FunctionName));
        }

        /// <summary>
        /// The assign.
        /// </summary>
        /// <param name="parameterName">
        /// The parameter name.
        /// </param>
        /// <param name="expression">
        /// The expression.
        /// </param>
        /// <exception cref="Exception">
        /// </exception>
        public void Assign(string parameterName, string expression)
        {
            // Plain text is consolidated and stored. A parsed call runs whatever function is
            // named, boolean or not, and the value left on top of its stack is stored as text.
            FunctionSignature signature = FunctionSignature.Parse(expression, this);

            if (signature == null)
            {
                var result = this.ConsolidateParameter(expression);
                // The target is spliced into name=value text for PaserScriptAssign, so
                // parameterName must be in ${...} form; a bare name does not match and nothing is
                // stored. A null name only evaluates.
                if (parameterName != null) this.PaserScriptAssign(string.Format("{0}={1}", parameterName, result));
            }
            else
            {
                if (FunctionTable.Instance.IsExist(signature.FunctionName))
                {
                     IFunction function = FunctionTable.Instance[signature.FunctionName.ToLower()];
                    
                    function.Run(signature.ParameterStack, this);

                    // Functions that store their own results, such as GetLastSessions, leave the
                    // stack empty, so nothing is assigned and no error is raised.
                    if (signature.ParameterStack.Count > 0)
                    {
                        if (parameterName != null)
                        {
                            this.PaserScriptAssign(string.Format("{0}={1}", parameterName, signature.ParameterStack.Pop().ToString()));
                        }
                    }
                }
                else
                {
                    throw new Exception(string.Format("Function:{0} is not exist.", signature.FunctionName));
                }
            }
        }

        /// <summary>
        /// Gets the parameter manager.
        /// </summary>
        public ParameterManager ParameterManager
        {
            // Fetched from AgentController.Current on each access, so every context shares one
            // parameter store.
            get
            {
                return AgentController.Current.ParameterManager;
            }
        }

        /// <summary>
        /// Gets the current task.
        /// </summary>
        public Task CurrentTask
        {
            get
            {
                return this.currentTask;
            }
        }

        /// <summary>
        /// The paser script read.
        /// </summary>
        /// <param name="script">
        /// The script.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        private string PaserScriptRead(string script)
        {
            // Matches ${name}, ${.name}, ${taskid.name}, ${name[2]} or ${name[key]}. The closing
            // lookahead skips a reference followed by a single '=', leaving assignment targets to
            // PaserScriptAssign, while ${x}==... is still read.
            string pattern = @"\${                           # { mark starting point 
                                (((?<ID>[\w]+)\.)|(?<ID>\.))? #.XXX or .
                                (?<PNAME>[\w]+)                    
                                (\[
                                    (
                                        (?<INDEX_ID>\d+)    #Array Index
                                    |
                                        (?<INDEX_NAME>[\w,\s,-]+)  #Array Map
                                    )
                                \])?                         
                                }
                   ((?!=)|(?===)) # not followed by '=', or followed by '=='
                   ";            

            MatchCollection mc = Regex.Matches(script, pattern, RegexOptions.IgnorePatternWhitespace);
            if (mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    Group taskID = m.Groups["ID"];  
                    Group parameterName = m.Groups["PNAME"];
                    Group indexID = m.Groups["INDEX_ID"];
                    Group indexName = m.Groups["INDEX_NAME"];
   
                    string paraName = parameterName.Value;
                    // An index or key stays part of the name, so ${list[2]} looks up the parameter
                    // named list[2].
                    if (indexID.Value != "" || indexName.Value != "")
                    {
                        paraName = string.Format("{0}[{1}{2}]", paraName, indexID.Value, indexName.Value);
                    }

                    // A '.' prefix passes the current task's Guid as the id, and that id then goes
                    // through the same length split in GetParameterValue. No prefix passes an
                    // empty id, which selects the current task's Guid and session key.
                    if (taskID.Value == ".")
                    {
                        script = script.Replace(m.Value,this.GetParameterValue(currentTask.Guid, paraName));
                    }
                    else
                    {
                        script = script.Replace(m.Value, this.GetParameterValue(taskID.Value,paraName));
                    }
                }

                // The method reruns on the substituted text until no reference remains, so a value
                // that itself holds a reference is expanded too.
                return this.PaserScriptRead(script);
            }

            return script;
        }

        /// <summary>
        /// The get parameter value.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <param name="paraName">
        /// The para name.
        /// </param>
        /// <returns>
        /// The System.String.
        /// </returns>
        /// <exception cref="Exception">
        /// </exception>
        private string GetParameterValue(string id, string paraName)
        {  
            // Derives a task guid and session key from the id, asks the ParameterManager for the
            // name's kind under that task, and reads through the indexer that kind uses.
            string taskGuid = null;
            string taskSessionKey = null;

            if (id != null && !id.Equals(""))
            {
                // An id over ten characters is split: the first ten characters become the task
                // guid and the full id becomes the session key. A shorter id is the guid alone,
                // which leaves the session key null.
                if (id.Length > 10)
                {
                    taskGuid = id.Substring(0, 10);
                    taskSessionKey = id;
                } 
                else
                {
                    taskGuid = id;
                }  
            }
            else
            {
                taskGuid = currentTask.Guid;
                taskSessionKey = currentTask.Session.SessionKey;
            }

            ParameterKind parameterKind = ParameterManager.GetParameterKind(taskGuid, paraName);
           
            if (parameterKind == ParameterKind.SystemRuntime)
            {
                // System runtime parameters are addressed by enum name, so paraName must spell a
                // SystemRuntimeProperty member or Enum.Parse throws.
                return ParameterManager[(SystemRuntimeProperty)Enum.Parse(typeof(SystemRuntimeProperty), paraName)];
            }
            
            if (parameterKind == ParameterKind.TaskRuntime)
            {
                return ParameterManager[paraName, taskGuid, 0];
            }
            
            if (parameterKind == ParameterKind.TaskState || parameterKind == ParameterKind.TaskStateless)
            {
                return ParameterManager[taskGuid, paraName];
            }
            
            if (parameterKind == ParameterKind.SessionState)
            {
                return ParameterManager[taskGuid, taskSessionKey, paraName];
            }

            throw new Exception("no such parameter");
        }

       /// <summary>
       /// The paser script assign.
       /// </summary>
       /// <param name="script">
       /// The script.
       /// </param>
       /// <returns>
       /// The System.String.
       /// </returns>
        private string PaserScriptAssign(string script)
        {
            // Matches ${name}=value or ${taskid.name[index]}=value up to the end of the line. '=='
            // is excluded so comparisons stay as text, and the '.' prefix that reads accept is not
            // accepted here.
            string pattern = @"\${                             # { mark starting point
                                    ((?<ID>[\w]+)\.)?          #.XXX.YYY
                                    (?<PNAME>[\w]+)            # parameter name  
                                    (\[
                                        (
                                            (?<INDEX_ID>\d+)            #Array Index
                                        |
                                            (?<INDEX_NAME>[\w,\s,-]+)   #Array Map
                                        )
                                \])?                         
                                }
                                =(?!=)(?<VALUE>.*)$";

            MatchCollection mc = Regex.Matches(script, pattern, RegexOptions.Multiline | RegexOptions.IgnorePatternWhitespace);

            if(mc.Count > 0)
            {
                foreach (Match m in mc)
                {
                    Group taskID = m.Groups["ID"];
                    Group parameterName = m.Groups["PNAME"];
                    Group indexID = m.Groups["INDEX_ID"];
                    Group indexName = m.Groups["INDEX_NAME"];
                    Group value = m.Groups["VALUE"];

                    string paraName = parameterName.Value;
                    if (indexID.Value != "" || indexName.Value != "")
                    {
                        paraName = string.Format("{0}[{1}{2}]", paraName, indexID.Value, indexName.Value);
                    }

                    // An empty value stores nothing, yet the text still counts as an assignment.
                    if (!string.IsNullOrEmpty(value.Value)) //Check accurate script
                    {
                        this.SetParameterValue(taskID.Value, paraName, value.Value.Trim());
                    }
                }
                // Any match makes the whole input vanish from the output, including text outside
                // the match.
                return "";
            }

            return script;
        }

       /// <summary>
       /// The set parameter value.
       /// </summary>
       /// <param name="id">
       /// The id.
       /// </param>
       /// <param name="paraName">
       /// The para name.
       /// </param>
       /// <param name="value">
       /// The value.
       /// </param>
       /// <exception cref="Exception">
       /// </exception>
        private void SetParameterValue(string id,string paraName, string value)
        {
            // Uses the same id split and the same kind-to-indexer mapping as GetParameterValue,
            // but writes instead of reading. A kind outside the four branches raises 'no such
            // parameter'.
            string taskGuid = null;
            string taskSessionKey = null;

            if (!string.IsNullOrEmpty(id))
            {
                if (id.Length > 10)
                {
                    taskGuid = id.Substring(0, 10);
                    taskSessionKey = id;
                }
                else
                {
                    taskGuid = id;
                }
            }
            else
            {
                taskGuid = currentTask.Guid;
                taskSessionKey = currentTask.Session.SessionKey;
            }

            ParameterKind parameterKind = ParameterManager.GetParameterKind(taskGuid, paraName);

            if (parameterKind == ParameterKind.SystemRuntime)
            {
                ParameterManager[(SystemRuntimeProperty)Enum.Parse(typeof(SystemRuntimeProperty), paraName)] = value;
            }
            else
                if (parameterKind == ParameterKind.TaskRuntime)
                {
                    ParameterManager[paraName, taskGuid, 0] = value;
                }
                else
                    if (parameterKind == ParameterKind.TaskState || parameterKind == ParameterKind.TaskStateless)
                    {
                        ParameterManager[taskGuid, paraName] = value;
                    }
                    else
                        if (parameterKind == ParameterKind.SessionState)
                        {
                            ParameterManager[taskGuid, taskSessionKey, paraName] = value;
                        }
                        else
                        {
                            throw new Exception("no such parameter");
                        }
        }
    }
}
