// Stand-in for ArcGIS Engine (ESRI.ArcGIS.SystemUI.ICommandSubType): a command class that stands for several commands, picked by subtype number.
namespace ESRI.ArcGIS.SystemUI
{
    public interface ICommandSubType
    {
        int GetCount();
        void SetSubType(int SubType);
    }
}
