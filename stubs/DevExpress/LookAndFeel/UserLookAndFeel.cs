// Stand-in for DevExpress WinForms (DevExpress.LookAndFeel.UserLookAndFeel): the chosen painting style and skin name (Default is the application-wide one).
using System;

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel();
        private string skinName = "";
        private LookAndFeelStyle style = LookAndFeelStyle.Skin;

        public static UserLookAndFeel Default { get { return defaultLookAndFeel; } }

        public string SkinName
        {
            get { return skinName; }
            set { skinName = value ?? ""; StyleChanged?.Invoke(this, EventArgs.Empty); }
        }

        public LookAndFeelStyle Style
        {
            get { return style; }
            set { style = value; StyleChanged?.Invoke(this, EventArgs.Empty); }
        }

        public bool UseDefaultLookAndFeel { get; set; } = true;
        public event EventHandler StyleChanged;

        /// <summary>Chooses the skin by name.</summary>
        public void SetSkinStyle(string skinName)
        {
            style = LookAndFeelStyle.Skin;
            SkinName = skinName;
        }
    }
}
