// Stand-in for ArcGIS Engine (ESRI.ArcGIS.RuntimeManager): binds the process to a runtime. The only
// runtime here is this stand-in, an Engine runtime; binding is not licensing (AoInitialize refuses
// every product).
namespace ESRI.ArcGIS
{
    public static class RuntimeManager
    {
        private static ProductCode? s_active;

        /// <summary>The runtime bound by Bind, or null before a successful Bind.</summary>
        public static ProductCode? ActiveRuntime
        {
            get { return s_active; }
        }

        /// <summary>Binds to the Engine runtime when the product asked for can be served by it.</summary>
        public static bool Bind(ProductCode product)
        {
            if (product != ProductCode.Engine && product != ProductCode.EngineOrDesktop)
                return false;
            if (s_active == null)
                s_active = ProductCode.Engine;
            return true;
        }
    }
}
