/*
 * Runs the indexer as a windowless service: StartService hands this object to
 * Lookeen.ApplicationBase, which then reports through the callbacks below. Status, job-finished
 * and debug text go to Program.Log. Pause, resume, progress and systray callbacks do nothing, so
 * the service keeps no display state.
 */
using System;

namespace LookeenIndexerService
{
    /// <summary>
    /// Implementation of Lookeen's indexer that runs as service. 
    /// This class handles all UI errors caused by implementing the service without a GUI -> everything that may cause an UI error goes here!
    /// </summary>
    [global::System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
    public class MyApplicationBase : Lookeen.IndexViewer
    {
        public void StartService(string[] args)
        {
            Lookeen.ApplicationBase AppBase = new Lookeen.ApplicationBase();
            // Passes this instance, so the indexer's status callbacks land here instead of on a
            // window; args are forwarded unchanged.
            AppBase.StartService(this, args);
        }

        private void TestParsing(string[] args)
        {
            Lookeen.Arguments CommandLine = new Lookeen.Arguments(args);

            // Each probe logs the named argument's value, or "not defined" when the lookup returns
            // null; Console.Read then waits for input.
            CheckArg(CommandLine, "height");
            CheckArg(CommandLine, "size");
            CheckArg(CommandLine, "debug");
            CheckArg(CommandLine, "x");
            CheckArg(CommandLine, "xx");
            CheckArg(CommandLine, "y");
            CheckArg(CommandLine, "param1");
            Console.Out.WriteLine("Arguments parsed. Press a key");
            Console.Read();
        }

        private void CheckArg(Lookeen.Arguments CommandLine, string name)
        {
            if (CommandLine[name] != null)
                Debug(name + " value: " + CommandLine[name]);
            else
                Debug(name + " not defined!");
        }

        public void ShowJobFinishedCT(string status)
        {
            Log(status);
        }

        public Lookeen.TaskMessage AddTaskMessageCT(string text, Lookeen.MessageState messageState, string progress)
        {
            // Returns a new, empty message so callers get a non-null object; nothing is shown or
            // kept.
            return new Lookeen.TaskMessage();
        }

        public void RefreshTaskMessageCT(Lookeen.TaskMessage tm)
        {
        }

        public void ShowIndexingPausedCT()
        {

        }

        public void ShowIndexingResumedCT()
        {

        }

        public void ShowStatusCT(string status)
        {
            Log(status);
        }

        private void Log(string text)
        {
            // Program.Log writes to the console and appends a timestamped line to the log file, so
            // every message ends up in both.
            Program.Log(text);
        }

        public void ShowProgressCT(int max, int count)
        {
        }

        public void ShowProgressInSystray(string progress)
        {

        }

        public void SetNotifyIconStateIndexing(bool indexing)
        {

        }

        public void Debug(string text)
        {
            Log(text);
            // Processes pending Windows Forms messages after every debug line.
            System.Windows.Forms.Application.DoEvents();
        }
    }
}
