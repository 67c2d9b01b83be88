using System;
using System.Runtime.InteropServices;
using G2ACCustomer;
using System.Threading;

namespace GTAUSTART {
    /// <summary>
    /// Joins the session named by the first argument, polls until joining ends, then blanks the
    /// screen briefly on success or prints the error on failure.
    /// </summary>
    class Program {
        static IScreenBlank screenBlank;

        static void Main(string[] args) {
            //create a customer COM object    
            var clsid = new System.Guid("211CED34-64C6-45DE-912C-DE189A3CF9D3");
            Type customerType;
            try { customerType = Marshal.GetTypeFromCLSID(clsid); }
            // No COM here (Mono): take the class of the program that carries this CLSID.
            catch (PlatformNotSupportedException) { customerType = Array.Find(typeof(Program).Assembly.GetTypes(), t => t.IsClass && t.GUID == clsid); }
            var customer = (Customer)Activator.CreateInstance(customerType);

            //try to connect to gaming service by using GSID as parameter
            var progress = customer.join(args[0], "", "", false);

            // The body runs once before Joining is checked, so at least one progress line always
            // prints.
            do {
                Console.WriteLine("JoinPhase=" + progress.Phase +
                    " progress.Value=" + progress.Value);
                // Polls every 400 ms; a join that never stops reporting Joining keeps this loop
                // running.
                System.Threading.Thread.Sleep(400);
            } while (progress.Joining);


            //print out result.
            //for join success or failure.
            if (progress.Session != null) { //join success
                Console.WriteLine("\nJoin succeeded.");
                Session session = progress.Session;
                // The session is cast to IScreenBlank, which throws InvalidCastException if it
                // does not support that interface.
                screenBlank = (IScreenBlank)session;
                bool is_avail = screenBlank.IsScreenBlankingAvailable;
                bool is_blanked = screenBlank.isScreenBlanked;
                screenBlank.isScreenBlanked = true;
                // The screen stays blanked for two seconds before being restored.
                Thread.Sleep(2000);
                screenBlank.isScreenBlanked = false;
            }
            else {
                Console.WriteLine("\nJoin failed.");
                // Error can be null, in which case only the bare failure line prints.
                if (progress.Error != null) {
                    Console.WriteLine("\nJoin failed, error=" + progress.Error.Code);
                    Console.WriteLine(" Error Text=" + progress.Error.Text);
                }
            }
        }
    }
}
