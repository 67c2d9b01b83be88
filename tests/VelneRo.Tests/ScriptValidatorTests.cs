using BELTARIA.Studio.Class.Help;
using Xunit;

namespace VelneRo.Tests
{
    /// <summary>
    /// The check the SQL and script step pages run on a script before they take it.
    /// </summary>
    public class ScriptValidatorTests
    {
        [Fact]
        public void ProceduresNamedByAListedPrefixAreFound()
        {
            Assert.Equal(" sp_addrolemember ", ScriptValidator.CheckValidation("SELECT 1; sp_addrolemember 'db_datareader', 'reporter'"));
            Assert.Equal(string.Empty, ScriptValidator.CheckValidation("SELECT name FROM sys.objects"));
        }
    }
}
