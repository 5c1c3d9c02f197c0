/*
 * Reports an exception to both the NX system log and the Snap info window, framed by separator
 * lines. The one-argument overload passes a null user message, so its report simply omits the
 * UserMessage line. Lines appear in this order: user message, message, exception type, error code,
 * stack trace.
 */
using System;
using System.Runtime.CompilerServices;


public static class Extensions_Exception
{
    public static void _PrintException(this Exception ex)
    {
        ex._PrintException(null);
    }

    [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
    public static void _PrintException(this Exception ex, string userMessage)
    {
        NXOpen.UF.UFSession theUFSession = NXOpen.UF.UFSession.GetUFSession();

        theUFSession.UF.PrintSyslog("///////////////////////////////////////////", false);
        Snap.InfoWindow.WriteLine("///////////////////////////////////////////");

        // A null or empty user message prints nothing here, so both overloads share one path.
        if (!string.IsNullOrEmpty(userMessage))
        {
            theUFSession.UF.PrintSyslog($"UserMessage: {userMessage}", false);
            Snap.InfoWindow.WriteLine($"UserMessage: {userMessage}");
        }

        theUFSession.UF.PrintSyslog($"Message: {ex.Message}", false);
        Snap.InfoWindow.WriteLine($"Message: {ex.Message}");

        theUFSession.UF.PrintSyslog($"Exception: {ex.GetType()}", false);
        Snap.InfoWindow.WriteLine($"Exception: {ex.GetType()}");

        // Only the info window gets the error code; the system log never receives it.
        if (ex is NXOpen.NXException ne) Snap.InfoWindow.WriteLine($"Error Code: {ne.ErrorCode}");

        theUFSession.UF.PrintSyslog(ex.StackTrace, false);
        Snap.InfoWindow.WriteLine(ex.StackTrace);

        theUFSession.UF.PrintSyslog("///////////////////////////////////////////", false);
        Snap.InfoWindow.WriteLine("///////////////////////////////////////////");
    }
}
