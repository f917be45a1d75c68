/*
 * Downloads the vendor's setup into the temp folder and starts it with this window's own
 * arguments, all from the Shown event on the UI thread, which the work blocks.
 */
using System;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace LookeenUpdater
{
    /// <summary>
    /// The update window: downloads the vendor's setup, runs it and waits, then closes. A failure
    /// is shown in the label and the window stays open.
    /// </summary>
    public class Form1 : Form
    {
        private Label _status = new Label();
        private string[] _args;

        public Form1(string[] args)
        {
            _args = args;
            Text = "Update";
            _status.Dock = DockStyle.Fill;
            Controls.Add(_status);
            // Shown comes after the first display, so the label is on screen before the blocking
            // work starts.
            Shown += delegate { RunUpdate(); };
        }

        private void SetStatus(string text)
        {
            _status.Text = text;
            // Refresh paints at once, because the blocking download would otherwise hold back the
            // new text.
            _status.Refresh();
        }

        private void RunUpdate()
        {
            string url = Program.VendorInfo.UpdateURL;
            if (url == "")
            {
                SetStatus("No update address is set.");
                return;
            }
            try
            {
                // A URL whose path ends in /dl/setup.exe saves as setup.exe in the temp folder,
                // and a malformed address throws here and lands in the catch.
                string file = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(url).LocalPath));
                SetStatus("Downloading " + url);
                using (WebClient client = new WebClient())
                    client.DownloadFile(url, file);
                SetStatus("Running " + file);
                Program.Start(file, string.Join(" ", _args), true);
                Close();
            }
            catch (Exception e)
            {
                SetStatus("Update failed: " + e.Message);
            }
        }
    }
}
