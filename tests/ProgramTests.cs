/*
 * Tests for Program.Main and the _PrintException extension, run with Console.Out and Console.Error
 * redirected, since the stubs send the information window to standard output and the system log to
 * standard error. Capture swaps both writers, runs the action, restores them and returns the
 * captured text. The tests expect a good conversion to write the STEP file, leave no log and print
 * nothing, and any failure to still return 0 while reporting to both outputs.
 */
using System;
using System.IO;
using Xunit;

public class ProgramTests
{
    /// <summary>
    /// Runs the action and returns what it wrote to the information window and the system log.
    /// </summary>
    static (string Info, string Syslog) Capture(Action action)
    {
        // The originals are restored in finally even if the action throws, so later tests don't
        // write into these StringWriters.
        var (oldInfo, oldSyslog) = (Console.Out, Console.Error);
        var info = new StringWriter();
        var syslog = new StringWriter();
        Console.SetOut(info);
        Console.SetError(syslog);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(oldInfo);
            Console.SetError(oldSyslog);
        }
        return (info.ToString(), syslog.ToString());
    }

    [Fact]
    public void ConvertsPartToStepAndDeletesLog()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        string part = Path.Combine(dir, "a.prt");
        string step = Path.Combine(dir, "a.stp");
        File.WriteAllText(part, "part");
        // rc starts at 1, so the later check for 0 shows that Main returned.
        int rc = 1;

        var (info, syslog) = Capture(() => rc = Program.Main(new[] { part, step, "s.def" }));

        Assert.Equal(0, rc);
        Assert.Contains("'a.prt'", File.ReadAllText(step));
        Assert.Contains("AUTOMOTIVE_DESIGN", File.ReadAllText(step));
        // Commit writes a.log beside a.stp through Path.ChangeExtension, and the test expects it
        // to be gone afterwards.
        Assert.False(File.Exists(Path.Combine(dir, "a.log")));
        Assert.Equal("", info + syslog);
    }

    [Fact]
    public void ReportsErrorsToBothOutputsAndReturnsZero()
    {
        // A GUID file name gives a path that doesn't exist, so Commit throws NXException with code
        // 1.
        string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prt");
        int rc = 1;

        var (info, syslog) = Capture(() => rc = Program.Main(new[] { "a.prt" }));
        Assert.Equal(0, rc);
        Assert.Contains("Exception: System.IndexOutOfRangeException", info);
        Assert.Contains("Exception: System.IndexOutOfRangeException", syslog);
        // The IndexOutOfRangeException is not an NXException, so no error code line is expected.
        Assert.DoesNotContain("Error Code:", info);

        (info, syslog) = Capture(() => rc = Program.Main(new[] { missing, "a.stp", "s.def" }));
        Assert.Equal(0, rc);
        foreach (var output in new[] { info, syslog })
        {
            Assert.StartsWith("///////////////////////////////////////////", output);
            Assert.Contains($"Message: Part file not found: {missing}", output);
            Assert.Contains("Exception: NXOpen.NXException", output);
            Assert.Contains("at Program.Main", output);
        }
        // Code 1 comes from Commit's NXException and is expected only in the information window.
        Assert.Contains("Error Code: 1", info);
        Assert.DoesNotContain("Error Code", syslog);
    }

    [Fact]
    public void PrintsUserMessageOnlyWhenGiven()
    {
        var (info, syslog) = Capture(() => new Exception("x")._PrintException("why"));
        Assert.Contains("UserMessage: why", info);
        Assert.Contains("UserMessage: why", syslog);

        (info, syslog) = Capture(() => new Exception("x")._PrintException(""));
        // An empty user message should leave out the UserMessage line.
        Assert.DoesNotContain("UserMessage", info + syslog);
    }
}
