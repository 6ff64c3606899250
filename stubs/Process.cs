/*
 * STAND-IN for the Windows shell's "open this document" (Process.Start of a .txt file, which opens it
 * in the user's text viewer). Debian's Mono 6.8 fails every such call on Linux ("Access denied": its
 * shell-execute code finds xdg-open, then gives up), so the document is handed on to xdg-open
 * (xdg-utils), which opens it in the desktop's viewer. Only the member that TorteRix calls is written.
 */
using System.IO;

namespace System.Diagnostics
{
    internal class Process
    {
        internal static void Start(string fileName)
        {
            var info = new ProcessStartInfo("xdg-open", "\"" + Path.GetFullPath(fileName.Replace('\\', '/')) + "\"");
            info.UseShellExecute = false;
            // The framework's own Process class, which this one hides from TorteRix's code.
            Type shell = typeof(ProcessStartInfo).Assembly.GetType("System.Diagnostics.Process");
            shell.GetMethod("Start", new[] { typeof(ProcessStartInfo) }).Invoke(null, new object[] { info });
        }
    }
}
