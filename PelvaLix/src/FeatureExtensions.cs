using ESRI.ArcGIS.Geodatabase;
using Elredex.GIS.Desktop.Utility;

namespace PelvaLix
{
    /// <summary>
    /// The field helpers of 020's FeatureHelper as NewDataInspectGX calls them, on the feature
    /// (feature.GetFieldValue(name)).
    /// </summary>
    internal static class FeatureExtensions
    {
        public static string GetFieldValue(this IFeature pFeature, string pFieldName)
        {
            return FeatureHelper.GetFieldValue(pFeature, pFieldName);
        }

        public static bool SetFieldValue(this IFeature pFeature, string FieldName, object Value)
        {
            return FeatureHelper.SetFieldValue(pFeature, FieldName, Value);
        }

        public static void CopyFields(this IFeature sourceFeature, IFeature destFeature)
        {
            FeatureHelper.CopyFields((IObject)sourceFeature, (IObject)destFeature);
        }
    }
}
