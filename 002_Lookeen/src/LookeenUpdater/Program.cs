/*
 * Loads vendor data from vdr.bin next to the executable, then branches on the executable's own
 * path. When that path contains "ghost" in any case, it opens the main form with the command-line
 * arguments. Otherwise it copies itself to LookeenUpdaterGHOST.exe in the same folder, starts that
 * copy and ends. The copy's name passes the path check, so the second run opens the form.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Lookeen;
namespace LookeenUpdater
{
    static class Program
    {
        /// <summary>
        /// Holds a default instance until InitVendor replaces it with the one read from vdr.bin.
        /// </summary>
        static private VendorInfo _vendorInfo = new VendorInfo();

        public static VendorInfo VendorInfo
        {
            get { return _vendorInfo; }
        }

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main( string[] args)
        {
            InitVendor();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Log("Starting updater!");

            // With ToLower the check ignores case. "LookeenUpdaterGHOST.exe" lowercases to a path
            // containing "ghost", so the copy takes this branch and does not copy itself again.
            if (Application.ExecutablePath.ToLower().Contains("ghost"))
            {
                Log("GHOST.. run!");
                Application.Run(new Form1(args));
            }else
                MakeCopyAndStart();
        }

        private static void InitVendor()
        {
            FileInfo fi = new FileInfo(Application.ExecutablePath);
            _vendorInfo = VendorInfo.ReadFromFile(Path.Combine(fi.Directory.FullName, "vdr.bin"));
        }

        private static void MakeCopyAndStart()
        {
            // This name must contain "ghost" in some case, or each started copy would copy and
            // restart itself again.
            string f = "LookeenUpdaterGHOST.exe";
            try
            {
                Log("Start copy..");
                string dir = new FileInfo(Application.ExecutablePath).DirectoryName;
                // With overwrite set to true, a copy left from an earlier run is replaced rather
                // than causing an error.
                File.Copy(Application.ExecutablePath, Path.Combine(dir, f), true);
                // The copy starts with empty arguments, so the args given to this process do not
                // reach the form in the copy.
                Start(Path.Combine(dir, f), "",false);
                Log("Exit original application..");
                Application.Exit();
            }
            catch (Exception e)
            {
                // A failure in copying or starting ends here: the user sees the message and Main
                // returns without opening the form.
                Log("Exception: "+e.Message+" "+e.StackTrace);
                MessageBox.Show("Update failed: " + e.Message);
            }
        }

        private static void Log(string text)
        {
        }


        /// <summary>
        /// With wait false, the handle is closed straight after start and the child keeps running
        /// on its own; a start failure is passed on to the caller.
        /// </summary>
        public static void Start(string cmd, string args, bool wait)
        {
            try
            {
                Log("Starting "+cmd);
                System.Diagnostics.Process p = System.Diagnostics.Process.Start(cmd, args);
                // With wait set to true, the caller blocks until the child process exits.
                if (wait) p.WaitForExit();
                p.Close();
            }catch (Exception e)
            {
                Log("Exception: " + e.Message + " " + e.StackTrace);
                // A bare throw rethrows the same exception with its original stack trace.
                throw;
            }
        }
    }
}
