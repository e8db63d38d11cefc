using System.Collections.Generic;

namespace ComStructEnumLib
{
    /// <summary>
    /// Settings shared by every part. The connection step (021 DB_SDE_ConnClass) fills the
    /// strings from the sysvalueset table (SDEPreStr, SDEDefault, STARTTIME, ENDTIME, RoadLayerName,
    /// RoadCodeField, RoadNameField, BelongUnit, SurveyUnit) once the SDE workspace opens.
    /// </summary>
    public static class ComClass
    {
        /// <summary>SDE owner prefix of the current data, e.g. "SDE.", removed from class names.</summary>
        public static string SdeSeverPre = "";
        /// <summary>Owner prefix of the history data, e.g. "SDE.".</summary>
        public static string SdeHisSeverPre = "";
        /// <summary>Prefix of the SDE version name; the version opened is SdeDefault + "DEFAULT".</summary>
        public static string SdeDefault = "";
        /// <summary>Field holding a feature's start time (yyyyMMddHHmmss).</summary>
        public static string p_starttime = "";
        /// <summary>Field holding a feature's end time; '99999999999999' marks the current feature.</summary>
        public static string p_endtime = "";

        /// <summary>Part of a line class name that names the line layer; swapped for PointLayerLag to get its point class (JSLINE -> JSPOINT).</summary>
        public static string LineLayerLag = "LINE";
        /// <summary>Part of a point class name that names the point layer.</summary>
        public static string PointLayerLag = "POINT";

        public static string RoadLayerName = "";
        public static string RoadCodeField = "";
        public static string RoadNameField = "";
        public static string BelongUnitField = "";
        public static string SurveyUnitField = "";

        public static CoornidateType XYCoornidateType = CoornidateType.独立坐标系;

        // Layer names of each pipe group (工业, 热力, 电信, 电力, 燃气, 给水, 排水, 综合, 未知, 基础数据),
        // filled by the connection step from the pipekind table (PARENTCODE + "List"); a name found in
        // none of them falls to the callers' "other" branch.
        public static List<string> GYList = new List<string>();
        public static List<string> RLList = new List<string>();
        public static List<string> DXList = new List<string>();
        public static List<string> DLList = new List<string>();
        public static List<string> RQList = new List<string>();
        public static List<string> JSList = new List<string>();
        public static List<string> PSList = new List<string>();
        public static List<string> ZHList = new List<string>();
        public static List<string> WZList = new List<string>();
        public static List<string> JCSJList = new List<string>();
    }
}
