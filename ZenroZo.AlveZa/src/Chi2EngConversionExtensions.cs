using ZenroZo.Utility;

namespace ZenroZo.AlveZa
{
    /// <summary>
    /// Chi2EngConversion.GetS2UserDataFieldName(标准字段名) without a layer, as FormInportField calls it; 015's class
    /// offers it only per layer: the first pipe layer that renames the standard field gives the name.
    /// </summary>
    internal static class Chi2EngConversionExtensions
    {
        public static string GetS2UserDataFieldName(this Chi2EngConversion conversion, string stdFieldName)
        {
            foreach (string layer in conversion.GetPipeCheckLayerName())
            {
                string field = conversion.GetS2UserDataFieldName(stdFieldName, layer);
                if (field != stdFieldName)
                    return field;
            }
            return stdFieldName;
        }
    }
}
