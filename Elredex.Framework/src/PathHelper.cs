using System;
using System.IO;

namespace Elredex.Framework
{
    public static class PathHelper
    {
        /// <summary>A path relative to the program folder made absolute; an absolute path is returned as is.</summary>
        public static string GetAbsolutePath(string path)
        {
            if (Path.IsPathRooted(path))
                return path;
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }
    }
}
