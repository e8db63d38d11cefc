using System;

namespace Elredex.Framework.Win.Util
{
    /// <summary>
    /// Marks an edit panel's method as an action button: its caption and image file name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class ActionAttribute : Attribute
    {
        public ActionAttribute(string caption, string image)
        {
            Caption = caption;
            Image = image;
        }

        public string Caption { get; private set; }
        public string Image { get; private set; }
    }
}
