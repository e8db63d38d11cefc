/*
 * Loads an assembly from a file path and creates objects from it by type name. Every exception
 * becomes a null result, so callers must check for null instead of catching.
 */
using System;
using System.Reflection;

namespace Elredex.GIS.Desktop.Framework
{
    internal class ComponentOpClass: IComponentOp
    {
        #region IComponentOp Members

        public Assembly LoadAssembly(string assemblyFile)
        {
            try
            {
                Assembly assembly = System.Reflection.Assembly.LoadFrom(assemblyFile);
                return assembly;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public object CreateInstance(Assembly assembly, string typeName)
        {

            if (assembly != null)
            {
                try
                {
                    // Assembly.CreateInstance returns null when the type name is not found, and a
                    // throwing constructor lands in the catch. A null here therefore covers a null
                    // assembly, a missing type and a failed construction alike.
                    object pObj = assembly.CreateInstance(typeName);
                    return pObj;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return null;
        }

        #endregion
    }
}
