/*
 * Keeps process-wide static settings: the last check kind, used by a shortcut key, and table names
 * grouped by type.
 */
using System.Collections.Generic;
using System.Data.OleDb;

using System.Windows.Forms;

namespace Elredex.Pipe.PipeCheck.BusinessModules
{
  public  class SysConfig
    {
      /// <summary>
      /// 为了相应快捷键处理上次的【附属物或管点质量检查】还是【管线质量检查】
      /// </summary>
      public static string LastMarkStr
      {
          get { return SysConfig.m_LastMarkStr; }
          set { SysConfig.m_LastMarkStr = value; }
      }

      /// <summary>
      /// Stays "Point" until a caller assigns another value.
      /// </summary>
      private static string m_LastMarkStr = "Point";

      /// <summary>
      /// 存储
      /// 类型， 数据表
      /// </summary>
      public static Dictionary<string, List<string>> TableNameList = new Dictionary<string, List<string>>();
    }
}
