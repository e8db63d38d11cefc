// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Geodatabase.ICodedValueDomain): a domain of code/name pairs.
namespace ESRI.ArcGIS.Geodatabase
{
    public interface ICodedValueDomain : IDomain
    {
        int CodeCount { get; }
        object get_Value(int index);
        string get_Name(int index);
    }
}
