using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

namespace Lookeen
{
    /// <summary>
    /// The indexer core: one indexing pass over a folder, reported to an IndexViewer.
    /// </summary>
    [System.Reflection.Obfuscation(Exclude = true, StripAfterObfuscation = false)]
    public class ApplicationBase
    {
        /// <summary>
        /// Switches: -path folder to index, -index file to write (default index.txt), -debug.
        /// </summary>
        public void StartService(IndexViewer viewer, string[] args)
        {
            Arguments commandLine = new Arguments(args);
            string path = commandLine["path"];
            if (path == null || !Directory.Exists(path))
            {
                viewer.ShowStatusCT("Folder to index not found: " + path);
                return;
            }
            string indexFile = commandLine["index"] ?? "index.txt";
            bool debug = commandLine["debug"] != null;

            viewer.ShowStatusCT("Indexing started");
            viewer.SetNotifyIconStateIndexing(true);
            TaskMessage tm = viewer.AddTaskMessageCT("Indexing " + path, MessageState.Running, "0%");

            string[] files = Directory.GetFiles(path, "*", SearchOption.AllDirectories);
            // word -> ArrayList of the files that hold it, in the order they were read
            Hashtable words = new Hashtable();
            for (int i = 0; i < files.Length; i++)
            {
                foreach (string word in Regex.Split(File.ReadAllText(files[i]).ToLower(), @"\W+"))
                {
                    if (word.Length == 0)
                        continue;
                    ArrayList holders = (ArrayList)words[word];
                    if (holders == null)
                        words[word] = holders = new ArrayList();
                    // Files are read one after another, so a file already listed is the last one.
                    if (holders.Count == 0 || (string)holders[holders.Count - 1] != files[i])
                        holders.Add(files[i]);
                }
                viewer.ShowProgressCT(files.Length, i + 1);
                if (debug)
                    viewer.Debug("Indexed " + files[i]);
            }

            ArrayList sorted = new ArrayList(words.Keys);
            sorted.Sort();
            using (StreamWriter sw = new StreamWriter(indexFile))
            {
                foreach (string word in sorted)
                    sw.WriteLine(word + "\t" + string.Join("\t", (string[])((ArrayList)words[word]).ToArray(typeof(string))));
            }

            tm.State = MessageState.Finished;
            tm.Progress = "100%";
            viewer.RefreshTaskMessageCT(tm);
            viewer.SetNotifyIconStateIndexing(false);
            viewer.ShowJobFinishedCT("Indexing finished: " + files.Length + " files, " + words.Count + " words");
        }
    }
}
