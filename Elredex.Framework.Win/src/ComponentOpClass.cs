using System;
using System.Reflection;

namespace Elredex.Framework.Win
{
    /// <summary>
    /// Loads plug-in assemblies by file and creates their types by full name; a failure gives null.
    /// </summary>
    internal class ComponentOpClass : IComponentOperation
    {
        public Assembly LoadAssembly(string assemblyFile)
        {
            try
            {
                return Assembly.LoadFrom(assemblyFile);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public object CreateInstance(Assembly assembly, string typeName)
        {
            if (assembly == null)
                return null;
            try
            {
                return assembly.CreateInstance(typeName);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
