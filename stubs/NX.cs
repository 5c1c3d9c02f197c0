// A plain stand-in for NX Open, the interface of the NX CAD system, which is not on these
// machines: only the members this program calls, so that it builds and runs here.
using System;
using System.IO;

namespace NXOpen
{
    public class NXException : Exception
    {
        public NXException(string message, int errorCode) : base(message)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }

    public class Session
    {
        public static Session GetSession() => new Session();

        public DexManager DexManager { get; } = new DexManager();
    }

    public class DexManager
    {
        public StepCreator CreateStepCreator() => new StepCreator();
    }

    /// <summary>
    /// The STEP translator: Commit writes the output and its log at once, so there is no
    /// process to hold.
    /// </summary>
    public class StepCreator
    {
        public enum ExportAsOption { Ap214 }
        public enum ExportFromOption { ExistingPart }

        public ExportAsOption ExportAs { get; set; }
        public ExportFromOption ExportFrom { get; set; }
        public string SettingsFile { get; set; }
        public string InputFile { get; set; }
        public string OutputFile { get; set; }
        public bool ProcessHoldFlag { get; set; }

        public void Commit()
        {
            if (!File.Exists(InputFile))
            {
                throw new NXException($"Part file not found: {InputFile}", 1);
            }
            // AUTOMOTIVE_DESIGN is the schema name of AP214.
            File.WriteAllText(OutputFile, "ISO-10303-21;\nHEADER;\n"
                + $"FILE_DESCRIPTION(('{Path.GetFileName(InputFile)}'),'2;1');\n"
                + $"FILE_NAME('{Path.GetFileName(OutputFile)}','',(''),(''),'','','');\n"
                + "FILE_SCHEMA(('AUTOMOTIVE_DESIGN'));\nENDSEC;\nDATA;\nENDSEC;\nEND-ISO-10303-21;\n");
            File.WriteAllText(Path.ChangeExtension(OutputFile, ".log"),
                $"{InputFile} -> {OutputFile} ({ExportAs}, settings {SettingsFile})\n");
        }

        public void Destroy()
        {
        }
    }
}

namespace NXOpen.Utilities
{
}

namespace NXOpen.UF
{
    public class UFSession
    {
        public static UFSession GetUFSession() => new UFSession();

        public UF UF { get; } = new UF();
    }

    /// <summary>
    /// The system log goes to standard error.
    /// </summary>
    public class UF
    {
        public void PrintSyslog(string message, bool isTimeStamped) => Console.Error.WriteLine(message);
    }
}

namespace Snap
{
    /// <summary>
    /// The information window goes to standard output.
    /// </summary>
    public static class InfoWindow
    {
        public static void WriteLine(string text) => Console.WriteLine(text);
    }
}
