/*
 * Runs the built indexer service and updater under Mono, each in a fresh temp folder set as
 * working directory so that relative output files land there, and checks their console output and
 * files. The last test checks the update window in-process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class ProgramTests
{
    static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;

    static string NewFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    static Process Mono(string exe, string args, string dir)
    {
        ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + args);
        info.WorkingDirectory = dir;
        info.UseShellExecute = false;
        info.RedirectStandardOutput = true;
        // MONO_IOMAP=all makes Mono ignore letter case and Windows path separators when it opens
        // files.
        info.EnvironmentVariables["MONO_IOMAP"] = "all";
        return Process.Start(info);
    }

    static string RunService(string args, string dir)
    {
        Process p = Mono(Path.Combine(Bin, "LookeenIndexerService.exe"), args, dir);
        // Stdout is read to the end before WaitForExit, so a full output pipe cannot stall the
        // child process.
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        Assert.Equal(0, p.ExitCode);
        return output;
    }

    [Fact]
    public void ServiceIndexesFolderAndSubfolders()
    {
        string dir = NewFolder();
        string a = Path.Combine(dir, "docs", "a.txt"), b = Path.Combine(dir, "docs", "sub", "b.txt");
        Directory.CreateDirectory(Path.GetDirectoryName(b));
        File.WriteAllText(a, "Hello world, hello!");
        File.WriteAllText(b, "HELLO bar");

        // a.txt gives hello, world, hello, so hello lists it once, and b.txt gives hello and bar.
        // Sorted, that is bar, hello, world, three words, and -debug prints one Indexed line per
        // file.
        string output = RunService("-path \"" + Path.Combine(dir, "docs") + "\" -index idx.txt -debug", dir);

        Assert.StartsWith("Lookeen SE 3.0.1.1830", output);
        Assert.Contains("Copyright 2010", output);
        Assert.Contains("Indexing finished: 2 files, 3 words", output);
        Assert.Equal(2, output.Split('\n').Count(line => line.StartsWith("Indexed ")));
        Assert.Contains(" 3.0.1.1830 Indexing started", File.ReadAllText(Path.Combine(dir, "lookeenservice_log.txt")));
        Assert.Equal(new[] { "bar\t" + b, "hello\t" + a + "\t" + b, "world\t" + a }, File.ReadAllLines(Path.Combine(dir, "idx.txt")));
    }

    [Fact]
    public void ServiceReportsMissingFolderAndWritesNoIndex()
    {
        string dir = NewFolder();
        string output = RunService("-path \"" + Path.Combine(dir, "none") + "\" -index idx.txt", dir);
        Assert.Contains("Folder to index not found", output);
        Assert.DoesNotContain("Indexing started", output);
        // StartService returns before the index writer opens, so no index exists, yet the exit
        // code is still 0.
        Assert.False(File.Exists(Path.Combine(dir, "idx.txt")));
    }

    [Fact]
    public void UpdaterCopiesItselfAndTheCopyRunsTheDownloadedSetup()
    {
        string dir = NewFolder();
        foreach (string file in new[] { "LookeenUpdater.exe", "Lookeen.dll" })
            File.Copy(Path.Combine(Bin, file), Path.Combine(dir, file));
        // The address is a file URI to the built setup, so the download needs no network.
        File.WriteAllText(Path.Combine(dir, "vdr.bin"), "UpdateURL=" + new Uri(Path.Combine(Bin, "Setup.exe")).AbsoluteUri);
        string log = Path.Combine(dir, "setup_log.txt");
        try
        {
            Mono(Path.Combine(dir, "LookeenUpdater.exe"), "", dir).WaitForExit();
            Assert.True(File.Exists(Path.Combine(dir, "LookeenUpdaterGHOST.exe")));
            // Polls at most 600 times 100 ms, which is 60 seconds, since the setup may start after
            // the first process exits.
            for (int i = 0; i < 600 && !File.Exists(log); i++)
                Thread.Sleep(100);
            Assert.Contains("setup run with", File.ReadAllText(log));
        }
        finally
        {
            // Kills every process whose command line contains the folder, so no leftover copy
            // outlives the test.
            Process.Start("pkill", "-f " + dir).WaitForExit();
        }
    }

    [Fact]
    public void UpdateWindowWithoutAddressStaysOpenAndSaysSo()
    {
        using (LookeenUpdater.Form1 form = new LookeenUpdater.Form1(new string[0]))
        {
            form.Show();
            // DoEvents lets the queued Shown event run RunUpdate, and Controls[0] is the status
            // label.
            Application.DoEvents();
            Assert.Equal("No update address is set.", form.Controls[0].Text);
            Assert.True(form.Visible);
        }
    }
}
