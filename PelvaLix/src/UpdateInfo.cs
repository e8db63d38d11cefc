using System.Collections.Generic;

namespace PelvaLix
{
    /// <summary>
    /// What an update import changed in one pipe layer: counts per update state and lengths per
    /// update state (lines), shown and recorded by frmInsetInfo.
    /// </summary>
    public class UpdateInfo
    {
        public string PipeKind;
        /// <summary>"L" line, "P" point.</summary>
        public string PipeType;
        public Dictionary<string, int> UpdateNum;
        public Dictionary<string, double> UpdateLength;
    }
}
