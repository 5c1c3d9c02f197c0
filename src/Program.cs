/*
 * Converts an existing part file to a STEP AP214 file through NX's StepCreator, taking the input,
 * output and settings paths from the command line in that order, then deletes the .log file named
 * after the output.
 */
using System;
using System.IO;

using NXOpen;
using NXOpen.Utilities;

public class Program
{
    public static int Main(string[] args)
    {
        Int32 rc = 0;
        try
        {
            string inputPath;
            string exportPath;
            string settingsPath;

            inputPath = args[0];
            exportPath = args[1];
            settingsPath = args[2];

            var theSession = Session.GetSession();
            var dexManager = theSession.DexManager;
            var stepCreator = dexManager.CreateStepCreator();
            try
            {
                stepCreator.ExportAs = StepCreator.ExportAsOption.Ap214;
                stepCreator.ExportFrom = StepCreator.ExportFromOption.ExistingPart;
                stepCreator.SettingsFile = settingsPath;

                stepCreator.InputFile = inputPath;
                stepCreator.OutputFile = exportPath;
                stepCreator.ProcessHoldFlag = true;

                stepCreator.Commit();
            }
            finally
            {
                // Runs even when Commit throws, so the builder is released either way.
                stepCreator.Destroy();
            }

            // For example, out/part.stp gives out/part.log.
            string LogFile = Path.ChangeExtension(exportPath, ".log");
            File.Delete(LogFile);
        }
        catch (Exception ex)
        {
            ex._PrintException();
        }
        // rc never changes, so even failures, such as fewer than three arguments, exit with 0.
        return rc;
    }
}
