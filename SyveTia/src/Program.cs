using System;
using System.Linq;

namespace SyveTia
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // On Windows the tray window starts the service (App). Elsewhere (Mono has no WPF) the
            // console mode starts it and stops it when a line is entered.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                RunTrayApp();
                return;
            }
            ReportingServiceController.Current.Start();
            Console.ReadLine();
            ReportingServiceController.Current.Stop();
        }

        /// <summary>
        /// WPF stays out of Main's body, so the console mode runs where WPF is missing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void RunTrayApp()
        {
            var app = new App();
            app.InitializeComponent();
            app.Run();
        }

        /// <summary>
        /// get result xml by databaseID
        /// </summary>
        public static string GetResultXml(string databaseID, string taskGuid, string date)
        {
            using (var reportingDBContext = ReportingServiceController.Current.CreateReportingDBContext())
            {
                if(string.IsNullOrEmpty(date))
                {
                    // With no date given, the current time is used. It is formatted with a fixed
                    // en-US pattern, so the string does not depend on the user's culture.
                    date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", new System.Globalization.CultureInfo("en-US", false).DateTimeFormat);
                }

                string sqlSentence = @"select top 1 t0.XmlData from T_RawResult as t0
left join S_TaskMasterData as t1 on t1.ID = t0.TaskID
where t0.timestamp<={0} and t0.DatabaseID={1} and t1.TaskGuid={2}";

                // The {0}..{2} placeholders are bound as store parameters from date, databaseID
                // and taskGuid, in that order.
                return reportingDBContext.ExecuteStoreQuery<string>(sqlSentence, date, databaseID, taskGuid).FirstOrDefault();
            }
        }

    }
}
