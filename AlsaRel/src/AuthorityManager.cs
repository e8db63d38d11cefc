using System.Collections;
using System.Collections.Generic;
using ZenroZo.FrameWork;
using ZenroZo.Security;
using AlsaRel.PublicModul;

namespace AlsaRel
{
    /// <summary>
    /// The layer rights of the user logged in (Global.CurUser); 010 and 023 compare the count of
    /// layers he may export with the map's layer count.
    /// </summary>
    public class AuthorityManager
    {
        private static AuthorityManager m_Instance;

        public static AuthorityManager GetInstance
        {
            get
            {
                if (m_Instance == null) m_Instance = new AuthorityManager();
                return m_Instance;
            }
        }

        /// <summary>Names of the user's layer export rights (SECURITY_RIGHT.RIGHT_NAME "database-layer").</summary>
        public List<string> layerAuthorityExport = new List<string>();

        private AuthorityManager()
        {
            ArrayList rights = ManageModul.GetUserRigthByType(Global.CurUser.UserID, (int)enumRightType.Layer_Export);
            if (rights != null)
                foreach (Right right in rights) layerAuthorityExport.Add(right.RightName);
        }
    }
}
