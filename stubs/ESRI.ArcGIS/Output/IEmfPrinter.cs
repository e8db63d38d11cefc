// Stand-in for ArcGIS Engine (ESRI.ArcGIS.Output.IEmfPrinter): the printer that prints through the
// operating system's print driver (EmfPrinterClass).
namespace ESRI.ArcGIS.Output
{
    public interface IEmfPrinter : IPrinter
    {
    }
}
