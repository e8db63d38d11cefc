/*
 * Names two length units, metres and kilometres, as enum values.
 */
namespace Elredex.GIS.Desktop.Utility
{
    public enum enumUnits
    {
        Meters,
        Kilometers
    }
}
