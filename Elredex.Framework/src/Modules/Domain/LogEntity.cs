/*
 * Plain data holder for one SYS_LOG row; every field but LogTime is a string that may stay null,
 * which LogDao.AddLog stores as NULL.
 */
using System;

namespace Elredex.Framework.Modules.Domain
{
    /// <summary>One entry of the operation log (SYS_LOG).</summary>
    public class LogEntity
    {
        public string UserName { get; set; }
        public string SystemID { get; set; }
        public string FunctionID { get; set; }
        public string Type { get; set; }
        public string OperationDesc { get; set; }
        public string CompuName { get; set; }
        public string IPAddress { get; set; }
        public DateTime LogTime { get; set; }
    }
}
