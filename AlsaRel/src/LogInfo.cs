namespace AlsaRel
{
    /// <summary>
    /// One operation log record, posted as JSON by ManageModul.WriteLog (fields as 023 MDBImport
    /// fills them).
    /// </summary>
    public class LogInfo
    {
        public string ID { get; set; }
        public string USERNAME { get; set; }
        public string TYPE { get; set; }
        public string SUBSYSTEM { get; set; }
        public string IP { get; set; }
        public string DATELOG { get; set; }
        public string EVENTLOG { get; set; }
    }
}
