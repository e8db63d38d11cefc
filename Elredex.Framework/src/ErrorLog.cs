using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Elredex.Framework
{
    /// <summary>
    /// The program's error log: one text file in the program folder, to which each error is
    /// appended with its time, user, message and exception.
    /// </summary>
    public static class ErrorLog
    {
        private static readonly object m_Lock = new object();

        /// <summary>Full path of the error log file (ErrorLog.txt in the program folder).</summary>
        public static string LogFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorLog.txt"); }
        }

        /// <summary>Appends one entry; <paramref name="ex"/> may be null when only a message is logged.</summary>
        public static void WriteErrorLog(string user, Exception ex, string msg)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            sb.AppendLine("用户：" + user);
            sb.AppendLine("信息：" + msg);
            if (ex != null)
            {
                sb.AppendLine("异常：" + ex.ToString());
            }
            sb.AppendLine(new string('-', 60));
            lock (m_Lock)
            {
                File.AppendAllText(LogFile, sb.ToString(), Encoding.UTF8);
            }
        }

        /// <summary>Opens the error log file with the program the system associates with it; where there is none
        /// (Mono without a desktop viewer refuses the file: "Access denied"), says where the file is.</summary>
        public static void OpenErrorLog()
        {
            try
            {
                Process.Start(LogFile);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                System.Windows.Forms.MessageBox.Show("错误日志：" + LogFile, "错误日志");
            }
        }
    }
}
