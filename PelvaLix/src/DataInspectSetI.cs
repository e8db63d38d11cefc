namespace PelvaLix
{
    /// <summary>
    /// The settings of an import run, pushed in by the settings dialogs (GXDataSet, DXDataSet), and
    /// the run's progress events.
    /// </summary>
    public interface DataInspectSetI
    {
        event ChangeStateMsgEventHandler ChangeStateMsg;
        event ChangeStateMsgEventHandler ChangeTitleMsg;
        event ChangeProgressEventHandler ChangeProgressValue;
        event ChangeProgressEventHandler ChangeWholeProgressValue;
        void SetCadPaths(string[] files);
        void SetDataInspect(bool need);
        void SetJointData(bool need);
        void SetNeedUseIndex(bool need);
        void SetErrorLog(bool need);
        void SetOldData2History(bool need);
        void SetCad2Database(bool need);
        void SetVersionTimeStr(string VersionTimeStr);
        void SetProjcetId(string pid);
        void SetDescribe(string str);
        void SetCadImpLayers(string[] ImpLayers);
        void SetImpsdelayer(string Impsdelayer);
        void SetImpKind(ImpKind kind);
        void SetImpDatabaseID(string DatabaseID);
        void SetHisCon(bool need);
    }
}
