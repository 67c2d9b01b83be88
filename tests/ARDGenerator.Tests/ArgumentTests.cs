/*
 * Tests AppMain.parseArgs one argument at a time, checking the code it returns and the settings
 * and message it leaves in AppMain's static fields. Those fields outlive each test object, so the
 * constructor and Dispose both reset them, and Dispose also deletes the temporary file used as an
 * existing executable.
 */
using System;
using System.IO;
using Xunit;

namespace ARDGenerator.Tests
{
    /// <summary>
    /// AppMain.parseArgs, one argument at a time. The checks Main makes after parsing (-2 for no
    /// exe, -5 for no /s) sit in Main next to the console and window calls, which do not run here.
    /// </summary>
    public class ArgumentTests : IDisposable
    {
        /// <summary>
        /// GetTempFileName creates an empty file, so this path exists when it is passed after /86:.
        /// </summary>
        private readonly string exe = Path.GetTempFileName();

        public ArgumentTests()
        {
            Reset();
        }

        public void Dispose()
        {
            Reset();
            File.Delete(exe);
        }

        private static void Reset()
        {
            Environment.ExitCode = 0;
            AppMain.isOnCommandMode = false;
            AppMain.ErrorMessage = null;
            AppMain.ExtVer = string.Empty;
            AppMain.SourceFilePath = string.Empty;
            AppMain.exfilelist = null;
        }

        [Theory]
        [InlineData("/p:out.ZIP", -1)]
        [InlineData("/64:/no/such/app.exe", -3)]
        [InlineData("/86:/no/such/app.exe", -4)]
        [InlineData("/ex:", -6)]
        [InlineData("/help", -7)]
        [InlineData("/v:9.3a", -8)]
        [InlineData("/v:930.120.00", 0)]
        [InlineData(@"/p:C:\Addons\ELSTERLW.zip", 0)]
        [InlineData("/unknown:x", 0)]
        public void EachArgumentErrorHasItsExitCode(string argument, int exitCode)
        {
            Assert.Equal(exitCode, AppMain.parseArgs(argument));
            // A message is expected exactly when the code is nonzero; an unknown switch such as
            // /unknown:x is passed over with 0.
            Assert.Equal(exitCode == 0, AppMain.ErrorMessage == null);
        }

        [Fact]
        public void MissingTemplateIsAnErrorOnlyInCommandMode()
        {
            Assert.Equal(0, AppMain.parseArgs("/s:/no/such/template.ard"));
            AppMain.isOnCommandMode = true;
            Assert.Equal(-5, AppMain.parseArgs("/s:/no/such/template.ard"));
        }

        [Fact]
        public void ValidArgumentsAfterAnErrorKeepItAndFillTheSettings()
        {
            // Once -8 is returned, later valid arguments still return -8 but are applied: the
            // add-on name becomes the exe's name without extension, and /ex: is split on '|'.
            Assert.Equal(-8, AppMain.parseArgs("/v:x"));
            Assert.Equal(-8, AppMain.parseArgs("/86:" + exe));
            Assert.Equal(-8, AppMain.parseArgs("/ex:.pdb|.chm"));
            Assert.Equal(Path.GetFileNameWithoutExtension(exe), AppMain.Command_AddonName);
            Assert.Equal(new[] { ".pdb", ".chm" }, AppMain.exfilelist);
        }
    }
}
