/*
 * Creates objects by reflection from an assembly name and a type's full name. These can be given
 * separately, taken from a Type, or packed into one "Type, Assembly" string.
 */
using System;
using System.Reflection;

namespace Elredex.GIS.Desktop.Framework
{
    /// <summary>
    /// 实例帮助类
    /// </summary>
    public class InstantiationHelper
    {
        public static Object CreateInstance(String assemblyName,String className)
        {
            // Assembly.Load throws if the assembly cannot be found. Assembly.CreateInstance
            // returns null for a missing type and needs a public parameterless constructor.
            Assembly assembly = Assembly.Load(assemblyName);
            return assembly.CreateInstance(className);
        }
        public static Object CreateInstance(Type classType)
        {
            return CreateInstance(classType.Assembly.FullName, classType.FullName);
        }
        public static Object CreateInstance(String class_assembly_Name)
        {
            // Splits at the first comma, so "A.B.Tool, A.B" gives the class "A.B.Tool" and the
            // assembly "A.B". With no comma the result is null.
            int commaIndex=class_assembly_Name.IndexOf(",");
            if (commaIndex < 0) return null; ;
            string className = class_assembly_Name.Substring(0, commaIndex).Trim();
            string assembyName = class_assembly_Name.Substring(commaIndex + 1).Trim();
            return CreateInstance(assembyName, className);
        }
    }
}
