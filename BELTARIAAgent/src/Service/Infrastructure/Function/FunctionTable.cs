namespace BELTARIA.Agent.Service.Infrastructure.Function
{
    using System.Collections.Generic;

    /// <summary>
    /// The function table.
    /// </summary>
    public class FunctionTable
    {
        private static FunctionTable fTable = new FunctionTable();
        private Dictionary<string, IFunction> table = new Dictionary<string, IFunction>();

        /// <summary>
        /// Prevents a default instance of the <see cref="FunctionTable"/> class from being created.
        /// </summary>
        private FunctionTable()
        {
            // Dictionary.Add throws on a duplicate alias, so a clash between two function names
            // fails the type initializer.
            this.AddFunction(new Equals());
            this.AddFunction(new Unequals());
            this.AddFunction(new Lessthan());
            this.AddFunction(new Greatthan());
            this.AddFunction(new Add());
            this.AddFunction(new Sub());
            this.AddFunction(new GetLastSession());
            this.AddFunction(new GetLastSessions());
            this.AddFunction(new GetSessionsBeforeDays());
            this.AddFunction(new Size());
            this.AddFunction(new GetLicensedUser());
            this.AddFunction(new GetFormatedVersionString());
        }

        /// <summary>
        /// The add function.
        /// </summary>
        /// <param name="function">
        /// The function.
        /// </param>
        private void AddFunction(IFunction function)
        {
            foreach (string s in function.Name)
            {
                // Aliases are stored in lowercase, so the "$" and plain names of each function
                // resolve to the same instance, whatever their case.
                this.table.Add(s.ToLower(),function);
            }
        }

        /// <summary>
        /// The is exist.
        /// </summary>
        /// <param name="functionName">
        /// The function name.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public bool IsExist(string functionName)
        {
            return this.table.ContainsKey(functionName.ToLower());
        }

        /// <summary>
        /// Gets the System.String.
        /// </summary>
        public IFunction this[string functionName]
        {
            // Lookup by exact key: callers must pass a lowercased name.
            get { return this.table[functionName]; }
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        public static FunctionTable Instance
        {
            get { return fTable; }
        }
    }
}
