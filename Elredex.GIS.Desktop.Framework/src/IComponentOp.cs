/*
 * Declares loading an assembly from a file and instantiating a type by name.
 */
using System.Reflection;

namespace Elredex.GIS.Desktop.Framework
{
    public interface IComponentOp
    {
        Assembly LoadAssembly(string assemblyFile);
        object CreateInstance(Assembly assembly, string typeName);
    }
}
