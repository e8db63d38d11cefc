/*
 * Sends a caught exception to the shared "ComDll" NLog logger at Debug level, using the
 * exception's message as the log text.
 */
using System;

namespace ComDll
{
    /// <summary>
    /// 日志管理：把捕获的异常按调试级别写入NLog（NLog.config 决定写到哪里）。
    /// </summary>
    public static class NLogManage
    {
        private static readonly NLog.Logger m_logger = NLog.LogManager.GetLogger("ComDll");

        /// <summary>
        /// 记录调试日志
        /// </summary>
        public static void NLogDebug(Exception ex)
        {
            m_logger.Debug(ex, ex.Message);
        }
    }
}
