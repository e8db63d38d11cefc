using System;

namespace Elredex.Framework
{
    public static class EnumHelper
    {
        /// <summary>The member of <paramref name="enumType"/> named <paramref name="name"/>.</summary>
        public static object GetValueByName(Type enumType, string name)
        {
            return Enum.Parse(enumType, name);
        }
    }
}
