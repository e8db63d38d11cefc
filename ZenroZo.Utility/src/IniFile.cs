using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections;

namespace ZenroZo.Utility
{
    /// <summary>
    /// Thin wrapper over the Win32 private-profile API. Every call goes to the file named in the
    /// constructor, and each read or write opens that file again.
    /// </summary>
    public partial class IniFile
    {
        private string m_FileName;
        public struct SectionCollection
        {
            public string Name;
            public string Value;
        }

        // The Win32 profile calls (GetPrivateProfileInt/String/Section, WritePrivateProfileString)
        // are in IniFile.Profile.cs: kernel32 does not exist under Mono.

        public IniFile(string FileName)
        {
            m_FileName = FileName;
        }

        /// <summary>
        /// Retrieves an integer associated with a key in the specified section of an initialization file
        /// (or from the Registry if operating Win32 under Windows NT).
        /// </summary>
        /// <param name="section">Section name.</param>
        /// <param name="key">Key whose associated integer is to be retrieved.</param>
        /// <param name="def">Return value if the key name cannot be found in the initialization file.</param>
        /// <returns></returns>
        public int ReadInt(string section, string key, int def)
        {
            return GetPrivateProfileInt(section, key, def, m_FileName);
        }

        public string ReadString(string section, string key, string def)
        {
            StringBuilder temp = new StringBuilder(1024);
            // Values longer than 1023 characters are cut short, because the buffer holds 1024
            // characters including the terminator.
            GetPrivateProfileString(section, key, def, temp, 1024, m_FileName);
            return temp.ToString();
        }

        /// <summary>
        /// Returns one SectionCollection per "key=value" line of the section, in file order. A
        /// missing section or file gives an empty list.
        /// </summary>
        public IList ReadSection(string section)
        {
            // 32767 bytes is the most the section read will return; anything past that is left
            // out.
            byte[] result = new byte[32767];
            string stringResult, strKey, strValue, strSection;
            char[] itemDelimiter = { '\0' };

            char[] itemDelimiter2 = { '=' };
            int length = 0;

            GetPrivateProfileSection(section, result, 32767, m_FileName);

            // The buffer holds NUL-separated entries followed by an extra NUL, and the unused tail
            // stays zero-filled. Splitting on '\0' therefore yields the entries and then empty
            // strings.
            stringResult = Encoding.Default.GetString(result);
            IList aList = new ArrayList();
            int i = 0;
            strSection = GetToken(stringResult, itemDelimiter, i);
            // The first empty token marks the end of the data, so the loop stops there.
            while (strSection.Length > 0)
            {
                length = length + 1;
                SectionCollection[] aCollection  =    new SectionCollection[length];

                // Key and value are returned with &, ", < and > escaped, ready for XML output.
                strKey   = GetToken(strSection, itemDelimiter2, 0);
                strValue = XMLEncode(strSection.Substring(strKey.Length + 1));
                strKey   = XMLEncode(strKey);

                aCollection[length - 1].Name = strKey;
                aCollection[length - 1].Value = strValue;
                aList.Add(aCollection[length - 1]);
                i++;
                strSection = GetToken(stringResult, itemDelimiter, i);
            }
            return aList;
        }

        /// <summary>
        /// Copies a string into the specified section of an initialization file. 
        /// </summary>
        /// <param name="section">Section name.</param>
        /// <param name="key">The key to be associated with a string. </param>
        /// <param name="iVal">integer</param>
        public void WriteInt(string section, string key, int iVal)
        {
            WritePrivateProfileString(section, key, iVal.ToString(), m_FileName);
        }

        /// <summary>
        /// Copies a string into the specified section of an initialization file.
        /// </summary>
        /// <param name="section">Section name.</param>
        /// <param name="key">The key to be associated with a string.</param>
        /// <param name="strVal">string</param>
        public void WriteString(string section, string key, string strVal)
        {
            WritePrivateProfileString(section, key, strVal, m_FileName);
        }

        /// <summary>
        /// Delete a key
        /// </summary>
        /// <param name="section">section</param>
        /// <param name="key">key</param>
        public void DelKey(string section, string key)
        {
            // A null value makes the API delete the key.
            WritePrivateProfileString(section, key, null, m_FileName);
        }

        /// <summary>
        /// Delete all keys in the specified section
        /// </summary>
        /// <param name="section">section</param>
        public void DelSection(string section)
        {
            // A null key makes the API delete the whole section.
            WritePrivateProfileString(section, null, null, m_FileName);
        }

        /// <summary>
        /// Returns "" when intIndex is past the last token, rather than throwing.
        /// </summary>
        private string GetToken(string strText, char[] delimiter, int intIndex)
        {
            string result = "";
            string[] aList = strText.Split(delimiter);
            if (aList.GetUpperBound(0) >= intIndex)
                result = aList[intIndex];

            return result;

        }
        private string XMLEncode(string strText)
        {
            string strResult = strText;
            // The ampersand is replaced first so that the entities added by the later replacements
            // are not escaped again.
            strResult =strResult.Replace("&", "&amp;");
            strResult= strResult.Replace("\"", "&quot;");
            strResult= strResult.Replace("<", "&lt;");
            strResult= strResult.Replace(">", "&gt;");
            return strResult;
        }
    }
}
