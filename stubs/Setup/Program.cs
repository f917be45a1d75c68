// Stand-in for the vendor's setup program, which the updater downloads and runs: it only
// appends a line with its arguments to setup_log.txt in its current folder.
using System;
using System.IO;

namespace Setup
{
    static class Program
    {
        static void Main(string[] args)
        {
            File.AppendAllText("setup_log.txt", DateTime.Now + " setup run with: " + string.Join(" ", args) + Environment.NewLine);
        }
    }
}
