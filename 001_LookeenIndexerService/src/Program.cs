using System;

namespace LookeenIndexerService
{
    [global::System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
    internal class Program
    {
        private static MyApplicationBase _base = new MyApplicationBase();

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread()]
        static void Main(string[] args)
        {
            //Windows Form Edit has to be put after these two lines !
            System.Windows.Forms.Application.EnableVisualStyles();
            // Must run before any Windows Forms control is created, or it throws.
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            WriteCopyright();
            _base.StartService(args);
        }

        private static void WriteCopyright()
        {
            Log(global::Lookeen.MajorSettings.LOOKEEN_SE + " 3.0.1.1830");
            Log("© Copyright 2010 Melridor GmbH. All rights reserved.");
            Log("");
        }

        public static void Log(String text)
        {
            Console.WriteLine(text);
            WriteLog(text);
        }

        public static void WriteLog(string text)
        {
            try
            {
                // Relative path: the log lands in the current working directory and is appended
                // to, never truncated.
                using (System.IO.StreamWriter sw = System.IO.File.AppendText("lookeenservice_log.txt"))
                {
                    DateTime dt = DateTime.Now;
                    // Each line gets local date, long time and the version, e.g. "3.0.1.1830 Indexing
                    // started".
                    sw.WriteLine(dt.ToShortDateString() + " " + dt.ToLongTimeString() + " 3.0.1.1830 " + text);
                }
            }
            catch (Exception)
            {
               // Logging failures are swallowed so a locked or unwritable log never stops the
               // service; the writer is closed even then.
               //whatever happens, keep going!
            }
        }
    }
}
