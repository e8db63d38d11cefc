using System.Data;
using ESRI.ArcGIS.Controls;

namespace PelvaLix
{
    /// <summary>Message from an import run (state line or title).</summary>
    public delegate void ChangeStateMsgEventHandler(string msg);
    /// <summary>Progress of an import run: current out of total.</summary>
    public delegate void ChangeProgressEventHandler(int total, int current);
    /// <summary>End of an import run, with its error table.</summary>
    public delegate void CompleteDataInspectEventHandler(DataTable ErrResult);

    /// <summary>
    /// An import-and-check run (DataInspectGX, NewDataInspectGX, DataInspectDX): given the map control,
    /// it runs over the settings it was given through DataInspectSetI and reports its errors at the end.
    /// </summary>
    public interface DataInspectI : DataInspectSetI
    {
        void SetMapCtl(AxMapControl axMapCtl);
        void SetMapCtl();
        void DoInspect();
        void OutputResult(string SavePath);
        void ReleaseCadObject(bool isCloseApp);
        void flashZooto(object pGeometry, string SdeLayerName, string CadFileName, string EntHandle);
        void DeleteJZEntitys();
        void ImpCadFile2DB();
        event CompleteDataInspectEventHandler CompleteDataInspect;
    }
}
