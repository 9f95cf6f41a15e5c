using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;

namespace DalroVan
{
    public static class FEFEntry
    {
        [DllImport("user32.dll", EntryPoint = "GetForegroundWindow", ExactSpelling = true, CharSet = CharSet.Auto)]
        private static extern IntPtr GetForegroundWindow();

        public static int Main(params String[] args)
        {
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1) return -2;

            if (String.Join(" ", args).Contains("-friends"))
            {
                while (true)
                {
                    Process[] processes = Process.GetProcessesByName("RelicCoH");
                    if ((processes.Length == 0)
                        || (!(ProcessHasWindow(processes[0].Id) && IsActive(processes[0].Id) ))) 
                        Thread.Sleep(100);
                    else break;
                }

                Process[] steam = Process.GetProcessesByName("Steam");
                if (steam.Length == 0)
                {
                    return 1;
                }
                else
                {
                    Thread.Sleep(100);
                    String path = steam[0].MainModule.FileName;
                    Process.Start(new ProcessStartInfo
                     {
                        UseShellExecute = false,
                        WindowStyle = ProcessWindowStyle.Hidden,
                        FileName = path,
                        Arguments = "-applaunch 547180 -watch",
                        CreateNoWindow = true
                    });
                }
            }
            return -1;
        }

        private static bool ProcessHasWindow(int pid)
        {
            return Process.GetProcessById(pid).MainWindowHandle.ToInt32() != 0;
        }

        private static bool IsActive(int pID)
        {
            return GetForegroundWindow() == Process.GetProcessById(pID).MainWindowHandle;
        }
    }
}
