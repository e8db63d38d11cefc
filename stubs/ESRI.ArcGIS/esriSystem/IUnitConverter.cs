// Stand-in for ArcGIS Engine (ESRI.ArcGIS.esriSystem.IUnitConverter / UnitConverterClass): converts a value
// between units of length (through metres); a value in the same unit comes back unchanged.
using System;

namespace ESRI.ArcGIS.esriSystem
{
    public interface IUnitConverter
    {
        double ConvertUnits(double dValue, esriUnits inUnits, esriUnits outUnits);
    }

    public class UnitConverterClass : IUnitConverter
    {
        public double ConvertUnits(double dValue, esriUnits inUnits, esriUnits outUnits)
        {
            if (inUnits == outUnits)
                return dValue;
            return dValue * Metres(inUnits) / Metres(outUnits);
        }

        /// <summary>Metres in one of the unit.</summary>
        private static double Metres(esriUnits unit)
        {
            switch (unit)
            {
                case esriUnits.esriInches: return 0.0254;
                case esriUnits.esriPoints: return 0.0254 / 72.0;
                case esriUnits.esriFeet: return 0.3048;
                case esriUnits.esriYards: return 0.9144;
                case esriUnits.esriMiles: return 1609.344;
                case esriUnits.esriNauticalMiles: return 1852.0;
                case esriUnits.esriMillimeters: return 0.001;
                case esriUnits.esriCentimeters: return 0.01;
                case esriUnits.esriMeters: return 1.0;
                case esriUnits.esriKilometers: return 1000.0;
                case esriUnits.esriDecimeters: return 0.1;
                default:
                    throw new ArgumentException("No length conversion for " + unit);
            }
        }
    }
}
