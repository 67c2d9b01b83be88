/*
 * Picks one of three ways to run. With no arguments it opens the main window. With arguments it
 * parses each "/name:value" option into static fields and checks them. It then either packages
 * without showing the window, when a /p option or a leading /help is present, or opens the window
 * preloaded with the add-on name and source file. Failures become negative process exit codes, and
 * a message is written to a console that is attached or allocated for that purpose.
 */
namespace ARDGenerator
{
    using System.Windows;
    using System;
    using System.IO;
    using ARDGenerator.ARD.FileOperation;
    using ARDGenerator.FormWindow;
    using ARDGenerator.ViewModel;
    using System.Runtime.InteropServices;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.Text.RegularExpressions;
    using ARDGenerator.Tools;
    using ARDGenerator.ARDViewModel;

    public partial class App : System.Windows.Application
    {

    }

    class ParseException : Exception
    {
        string p;

        public ParseException(string p) : base(p)
        {
        }
    }

    class AppMain
    {
        public static readonly string StrFileX86 = "X86Client";
        public static readonly string StrFileX64 = "X64Client";
        public static readonly string StrFileXAPP = "SAP_ExtremeApps";

        public static string SaveFileName = string.Empty;
        public static readonly string ARDSavedAs = "ard.ard";

        /// <summary>
        /// Exit codes: 0 is success and each failure has its own negative value, which is also
        /// embedded in the message, as in "Error:-4.x86AddonExePath is not correct.".
        /// </summary>
        private static readonly int NoErr = 0;
        private static readonly int PackagePathNotCorrect = -1;
        private static readonly int NoX86OrX64Path = -2;
        private static readonly int X64PathNotCorrect = -3;
        private static readonly int X86PathNotCorrect = -4;
        private static readonly int SourceFilePathNotCorrect = -5;
        private static readonly int InfoNotComplete = -6;
        private static readonly int InvalidCommand = -7;
        private static readonly int InvalidVersion = -8;
        /// <summary>
        /// GUIonCommand is set only when arguments exist, so with no arguments both flags stay
        /// false and the window opens with nothing preloaded.
        /// </summary>
        public static bool isOnCommandMode = false;
        public static bool GUIonCommand = false;
        /// <summary>
        /// Filled by parseArgs, one per option; an empty string means the option was not given.
        /// </summary>
        public static string PackagePath = string.Empty;
        public static string FileFolderX86 = string.Empty;
        public static string FileFolderX64 = string.Empty;
        public static string SourceFilePath = string.Empty;
        public static string FileFolderXAPP = string.Empty;
        public static string ExtVer = string.Empty;
        public static string ExFilter = string.Empty;
        public static string Command_AddonName = string.Empty;
        /// <summary>
        /// Suffixes from /ex split on '|'; null until that option is seen.
        /// </summary>
        public static string[] exfilelist;
        /// <summary>
        /// One or more dot-separated digit groups: "930.120.00" and "9" match, while "9." and
        /// "v9.1" do not.
        /// </summary>
        public static Regex verReg = new Regex(@"^[0-9]+(\.[0-9]+)*$");
        public static string ErrorMessage = null;

        /// <summary>
        /// A windowed process has no console, so these calls attach to one or create one for
        /// command-line output, and release it before returning.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool AllocConsole();
        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool FreeConsole();
        
        [DllImport("kernel32", SetLastError = true)]
        static extern bool AttachConsole(int dwProcessId);
        
        [DllImport("user32.dll")]
        static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll", SetLastError = true)]
        static extern uint GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);
        [STAThread]
        public static void Main(string[] args)
        {
            // With no arguments, control goes straight to the GUI below.
            if (args.Length > 0)
            {
                Environment.ExitCode = NoErr;
                //To check is the operation on command line or on GUI
                foreach (string item in args)
                {
                    // Since the /help test reads args[0], it gives the same answer on every pass.
                    if (item.StartsWith("/p") || args[0] == "/help")
                    {
                        isOnCommandMode = true;
                    }
                }
                GUIonCommand = isOnCommandMode ? false : true;

                // parseArgs returns the current exit code and overwrites it only on error. The
                // last failing argument therefore decides the code and the message, and later
                // valid arguments do not clear an earlier error.
                foreach (string item in args)
                {
                    Environment.ExitCode = parseArgs(item);
                }
                //check validity
                if (Environment.ExitCode == NoErr)
                {
                    // These cross-argument checks run only when every argument parsed. In command
                    // mode a missing /s is checked second, so its code replaces the missing-path
                    // code.
                    if (FileFolderX64 == string.Empty && FileFolderX86 == string.Empty)
                    {
                        Environment.ExitCode = NoX86OrX64Path;
                        ErrorMessage = "Error:" + Environment.ExitCode + ".At least one AddonExePath is required.";
                    }
                    if (SourceFilePath == string.Empty && isOnCommandMode == true)
                    {
                        Environment.ExitCode = SourceFilePathNotCorrect;
                        ErrorMessage = "Error:" + Environment.ExitCode + ".SourceFilePath is required.";
                    }
                }

                // A console is needed both for command-mode output and for reporting an argument
                // error before the GUI would open.
                if ((isOnCommandMode == true) || Environment.ExitCode != NoErr)
                {
                    IntPtr handle = GetForegroundWindow();
                    int pid;
                    GetWindowThreadProcessId(handle, out pid);
                    Process p = Process.GetProcessById(pid);
                    
                    // If the foreground window belongs to cmd, output goes to that existing
                    // console; any other owner gets a new console.
                    if (p.ProcessName == "cmd")
                        AttachConsole(p.Id);
                    else
                     AllocConsole();

                    // /help has no colon, so parseArgs has already set InvalidCommand, which stays
                    // the exit code; the usage text is printed instead of the error message.
                    if (args[0] == "/help")
                    {
                        Usage();
                        SendKeys.SendWait("{ENTER}");
                        FreeConsole();
                        return;
                    }

                    Console.WriteLine("\n");
                    // On any error the message is printed, usage is added only for an unrecognized
                    // argument, and the window is never opened.
                    if (Environment.ExitCode != NoErr)
                    {
                        Console.WriteLine(ErrorMessage);
                        if (Environment.ExitCode == InvalidCommand)
                            Usage();
                        SendKeys.SendWait("{ENTER}");
                        FreeConsole();
                        return;
                    }
                }

            }


            // Both modes build the window and view model; in command mode the window is never
            // shown and is used only to load and package.
            MainWindow window = new MainWindow();
            MainWindowViewModel viewModel = new MainWindowViewModel();
            window.DataContext = viewModel;

            if (isOnCommandMode == true)
            {
                try
                {
                    if (File.Exists(PackagePath))
                    {
                        Console.WriteLine("Info:" + PackagePath + " already exists.The original file will be replaced.");
                    }

                    FileInfo info = new FileInfo(SourceFilePath);
                    // Load fills the state that Package reads, so it must come first; any
                    // exception during either call becomes InvalidCommand.
                    window.Load(SourceFilePath);
                    Console.WriteLine("Start packaging.");
                    window.Package(viewModel);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Error:Exception->" + e.Message + " catched when packaging.");
                    Environment.ExitCode = InvalidCommand;
                }

                SendKeys.SendWait("{ENTER}");
                FreeConsole();
            }
            else
            {
                try
                {
                    // Arguments without /p open the window prefilled with the name taken from the
                    // /86 or /64 file. The /s file is loaded only if it exists, because parseArgs
                    // accepts a missing one outside command mode.
                    if (GUIonCommand)
                    {
                        viewModel._addOnRegTag.ExtName = Command_AddonName;
                        window.sboBasicInfor.txtExtName.Text = Command_AddonName;
                        if (File.Exists(SourceFilePath))
                        {
                            FileInfo info = new FileInfo(SourceFilePath);
                            window.Load(SourceFilePath);
                        }
                    }
                    window.LoadSboInformation();
                    // Run blocks until the window closes; exceptions from setup or from the
                    // message loop are shown in a message box.
                    System.Windows.Application app = new System.Windows.Application();
                    app.Run(window);
                }
                catch (Exception e)
                {
                    ARDMessageBox.ShowError("Exception Raised: " + e.Message);
                    Environment.ExitCode = InvalidCommand;
                }
            }
        }

        /// <summary>
        /// Prase the input argument
        /// </summary>
        /// <param name="item">item need to parse</param>
        public static int parseArgs(string item)
        {
            // The split happens only at the first colon, so "/s:C:\ELSTERLW.ard" yields "/s" and
            // "C:\ELSTERLW.ard". An argument with no colon is an invalid command, while an
            // unlisted name such as "/x:1" matches no case and is ignored.
            string[] splits = item.Split(new char[] { ':' }, 2);
            if (splits.Length == 2)
            {
                switch (splits[0])
                {
                    case "/p":
                        PackagePath = splits[1];
                        // Only the extension is checked; the file need not exist.
                        if (Path.GetExtension(PackagePath) != ".zip")
                        {
                            Environment.ExitCode = PackagePathNotCorrect;
                            ErrorMessage = "Error:" + Environment.ExitCode + ".PackagePath is not correct.";
                        }
                        break;
                    case "/s":
                        SourceFilePath = splits[1];
                        // A missing source file is an error only in command mode, which Main sets
                        // before any parsing.
                        if (!(File.Exists(SourceFilePath)))
                        {
                            if (isOnCommandMode == true)
                            {
                                Environment.ExitCode = SourceFilePathNotCorrect;
                                ErrorMessage = "Error:" + Environment.ExitCode + ".BaseFilePath is not correct.";
                            }
                        }
                        break;
                    case "/v":
                        ExtVer = splits[1];
                        if (!verReg.IsMatch(ExtVer))
                        {
                            LogInfo.WriteLogInfo("AddOn version is invalid");
                            Environment.ExitCode = InvalidVersion;
                            ErrorMessage = "Error:" + Environment.ExitCode + ".Addon version is invalid.";
                        }
                        break;
                    case "/ex":
                        // Takes everything after the four characters "/ex:", so "/ex:.chm|.pdb"
                        // gives ".chm|.pdb" and the list [".chm", ".pdb"]; an empty value is
                        // rejected.
                        ExFilter = item.Substring(4,item.Length - 4);
                        exfilelist = ExFilter.Split('|');
                        if (string.IsNullOrEmpty(ExFilter))
                        {
                            Environment.ExitCode = InfoNotComplete;
                            ErrorMessage = "Error:" + Environment.ExitCode + ".Exclusion list is not correct.";
                        }
                        break;
                    case "/86":
                        FileFolderX86 = splits[1];
                        // The add-on name is the file name without its extension, so
                        // "BEElster.exe" gives "BEElster"; when both /86 and /64 are given, the
                        // later argument sets it.
                        if (File.Exists(FileFolderX86))
                        {
                            FileInfo fInfo = new FileInfo(FileFolderX86);
                            Command_AddonName = fInfo.Name.Substring(0, fInfo.Name.Length - fInfo.Extension.Length);
                        }
                        else
                        {
                            Environment.ExitCode = X86PathNotCorrect;
                            ErrorMessage = "Error:" + Environment.ExitCode + ".x86AddonExePath is not correct.";
                        }
                        break;
                    case "/64":
                        FileFolderX64 = splits[1];
                        // Same as /86 for the 64-bit file, with its own error code.
                        if (File.Exists(FileFolderX64))
                        {
                            FileInfo fInfo = new FileInfo(FileFolderX64);
                            Command_AddonName = fInfo.Name.Substring(0, fInfo.Name.Length - fInfo.Extension.Length);
                        }
                        else
                        {
                            Environment.ExitCode = X64PathNotCorrect;
                            ErrorMessage = "Error:" + Environment.ExitCode + ".x64AddonExePath is not correct.";
                        }
                        break;
                }
            }
            else
            {
                // With no colon, splits[0] is the whole argument, so the message quotes it in
                // full.
                Environment.ExitCode = InvalidCommand;
                ErrorMessage = "Error: " + splits[0] + " is not recognized as an correct command.Command line Guide is as below.";
            }
            return Environment.ExitCode;
        }

        /// <summary>
        /// Display the "help" content.
        /// </summary>
        static private void Usage()
        {
            // Writes the help text to the attached console; the options it lists match those
            // parseArgs handles.
            Console.Write("\r\n\r\nUsage: ExtensionPackage.exe [options]\r\n\r\nOptions:\r\nPackagePath, SourceARDFile and at least one client AddonExePath must be provided.\r\n\r\n    /help\r\n    Display this help\r\n\r\n    /86:32bit-AddonExePath\r\n    /64:64bit-AddonExePath\r\n    32bit and 64bit add-on executable file path. At least one AddonExePath is required.\r\n\r\n    /p:FullPathToOutputDirectory/ExtensionName.zip\r\n    Full path to save the output package.\r\n    If specified file is already existed then application will replace the original file.\r\n\r\n    /s:SourceARDFile\r\n    Source ARD file which contains basic information and deployment steps.\r\n\r\n    /v:Version\r\n    Override version information.Add value for version validity with the current version if there's no value in the template.\r\n\r\n    /ex:\".suffix1|.suffix2\"\r\n    Exclude files with specified suffixes under the packaging directory.\r\n\r\nExamples\r\n\r\n    /86:C:\\Addons\\ELSTERLW\\X86\\BEElster.exe \r\n    /64:C:\\Addons\\ELSTERLW\\X64\\BEElster.exe  \r\n    /p:C:\\Addons\\ELSTERLW.zip \r\n    /s:C:\\ELSTERLW.ard  \r\n    /v:930.120.00  \r\n    /ex:\".chm|.csproj|.pdb\"   \r\n");
        }
    }
}
