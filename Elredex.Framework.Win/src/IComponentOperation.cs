using System.Reflection;

namespace Elredex.Framework.Win
{
    /// <summary>
    /// Loads a plug-in assembly and creates a type from it; both give null on failure.
    /// </summary>
    public interface IComponentOperation
    {
        Assembly LoadAssembly(string assemblyFile);
        object CreateInstance(Assembly assembly, string typeName);
    }
}
