/*
 * Holds a parsed function call, its name and its arguments as a stack, and builds one from a bare
 * call such as sub(${.total}, 3) for EvaluateContext.ConditionEvaluate and Assign. Parse evaluates
 * each argument through ConsolidateParameter before pushing it, so references and braced calls
 * inside arguments are resolved first.
 */
namespace BELTARIA.Agent.Service.Infrastructure.Function
{
   using System.Collections.Generic;
   using System.Text.RegularExpressions;

   /// <summary>
   /// The function signature.
   /// </summary>
   public class FunctionSignature
   {
       private string functionName;
       /// <summary>
       /// Arguments are pushed first to last, so a function pops its last argument first.
       /// </summary>
       private Stack<object> parameterStack = new Stack<object>();

       public FunctionSignature()
       {
       }

       /// <summary>
       /// Gets the parameter stack.
       /// </summary>
       public Stack<object> ParameterStack
       {
           get { return this.parameterStack; }
       }

       /// <summary>
       /// Gets or sets the function name.
       /// </summary>
       public string FunctionName
       {
           get { return this.functionName; }
           set { this.functionName = value; }
       }

       /// <summary>
       /// The parse.
       /// </summary>
       /// <param name="script">
       /// The script.
       /// </param>
       /// <param name="ctx">
       /// The ctx.
       /// </param>
       /// <returns>
       /// The RSP.Agent.Service.Infrastructure.Function.FunctionSignature.
       /// </returns>
       public static FunctionSignature Parse(string script, EvaluateContext ctx)
       {
           // Unlike the braced form in FunctionEvaluate, no braces are required. P2 needs a
           // trailing comma, so two arguments fill P1 and P3 and a single argument fills only P3.
           // With more than three arguments, the last group takes the rest: f(a, b, c, d) yields
           // a, b and 'c, d'.
           string pattern = @"[\s]*                                                 
                               \$?                                              
                               (?<FNAME>[\w,\-]+)                       # function name
                               [\s]*                                        # any key space                                
                               \(                                           # '('
                               [\s]*                                              
                               ((?<P1>.+?)([\s]*,))?                            # \b for boundary of parameter
                               [\s]*                                            # any keys space                        
                               ((?<P2>.+?)([\s]*,))?                               
                               [\s]*                                            # any keys space            
                               ((?<P3>.+?)[\s]*)?                               
                               \)";

           MatchCollection mc = Regex.Matches(script, pattern, RegexOptions.IgnorePatternWhitespace);
           // Only the first match is used. Text without a call gives null, which Assign treats as
           // plain script.
           if (mc.Count > 0)
           {
               FunctionSignature signature = new FunctionSignature();
               signature.FunctionName = mc[0].Groups["FNAME"].Value.Trim();

               for (int i = 1; i < 4; i++)
               {
                   string parameterString = mc[0].Groups[string.Format("P{0}", i)].Value;
                   if (parameterString != "")
                   {
                       var paraString = ctx.ConsolidateParameter(parameterString.Trim());
                       signature.ParameterStack.Push(paraString);
                   }
               }
               return signature;
           }
           return null;
       }
   }
}
