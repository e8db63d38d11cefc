/*
 * Finds another running process with the calling process's name and brings its main window
 * forward. GetRunningInstance returns the first such process, or null when there is none. Its
 * result can be passed to HandleRunningInstance, which needs a non-null process because it reads
 * MainWindowHandle.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Elredex.Pipe.BaseBusiness
{
    public class ProcessHandler
    {
        #region Private Methods
        [DllImport("User32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int cmdShow);

        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// These values are Win32 ShowWindow command codes.
        /// </summary>
        private const int SW_HIDE = 0;
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_SHOWMAXIMIZED = 3;
        private const int SW_SHOWNOACTIVATE = 4;
        private const int SW_RESTORE = 9;
        private const int SW_SHOWDEFAULT = 10;
        #endregion

        #region Public Static Methods
        public static void HandleRunningInstance(Process instance)
        {
            // SW_SHOWNOACTIVATE (4) shows the window without activating it; activation is left to
            // SetForegroundWindow on the next line.
            ShowWindowAsync(instance.MainWindowHandle, SW_SHOWNOACTIVATE);
            SetForegroundWindow(instance.MainWindowHandle);
        }

        public static Process GetRunningInstance(Process current)
        {
            //根据进程名找出相应的进程数组  
            Process[] processes = Process.GetProcessesByName(current.ProcessName);
            Process process;
            //遍历有关进程数组  
            foreach (Process p in processes)
            {
                process = p;
                //忽略当前进程   
                if (process.ProcessName == current.ProcessName && process.Id != current.Id)
                {
                    return process;
                }
            }
            //返回null   
            return null;
        }
        #endregion
    }
}
