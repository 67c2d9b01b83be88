/*
 * Starts the studio by setting up logging, then scans the command-line arguments before any UI
 * appears. A /i switch sets VersionDeterminator.CanImport, while a /c switch republishes the named
 * task file without the editor: it loads the task, stamps the current time as its publish date,
 * saves it back over the same path and exits. Only when no /c argument succeeds does the program
 * enable visual styles and run the WPF editor.
 */
using System;
using System.Windows.Forms;
using System.IO;
using BELTARIA.Agent.Common.Logging;
using BELTARIA.Studio.Class.Help;

namespace BELTARIA.Studio.Class
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Logging must come first because the /c branch reports its failures only through
            // LogManager.Logger; if setup fails, the error is shown and the program exits.
            try
            {
                LogManager.Initialize();
            }
            catch (Exception ex)
            {
                MessageHelper.ShowError("Logging manager initialization failed:\n" + ex.Message);
                return;
            }

            string[] args = Environment.GetCommandLineArgs();
            foreach (string arg in args)
            {
                if (arg.StartsWith("/i", StringComparison.CurrentCultureIgnoreCase))
                {
                    // Substring(3) drops the switch and one separator character, so "/i:yes" gives
                    // "yes" and sets CanImport true, while "/i:no" sets it false; a later /i
                    // argument overwrites an earlier one.
                    VersionDeterminator.CanImport = "Yes".Equals(arg.Substring(3).Trim(), StringComparison.CurrentCultureIgnoreCase);
                }
                else if (arg.StartsWith("/c", StringComparison.CurrentCultureIgnoreCase))
                {
                    try
                    {
                        string path = arg.Substring(3).Trim();
                        // Clearing attributes such as read-only lets the save below overwrite the
                        // file in place.
                        File.SetAttributes(path, FileAttributes.Normal);
                        TaskHelper.Instance.CreateTask();
                        TaskHelper.Instance.LoadTask(path);
                        TaskHelper.Instance.Task.PublishDate = DateTime.Now;
                        // A content-upload task is saved encrypted again, under the key of its .key file.
                        if (TaskHelper.Instance.Task.Category == Agent.Common.Entities.TaskCategory.ContentUploadRequest)
                        {
                            // The key file sits beside the task file under the same name, so
                            // C:\t\job.xml reads C:\t\job.key.
                            TaskHelper.Instance.SecurityKey = File.ReadAllText(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), Path.GetFileNameWithoutExtension(path) + ".key"));
                            TaskHelper.Instance.SaveTaskContentUpload(path);
                        }
                        else
                            TaskHelper.Instance.SaveTask(path);
                    }
                    catch (Exception e)
                    {
                        LogManager.Logger.Error(e);
                        // A failed republish moves on to the next argument, and the editor opens
                        // if no later /c succeeds.
                        continue;
                    }
                    // A successful republish ends the program without showing any UI.
                    return;
                }
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            RunMainForm();
        }

        /// <summary>
        /// The editor is the WPF MainForm, hosted by a WPF application. Kept out of Main so the
        /// /c republish runs where WPF cannot load.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void RunMainForm()
        {
            new System.Windows.Application().Run(BELTARIA.Studio.WPF.MainForm.Instance);
        }
    }
}
