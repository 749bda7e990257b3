/*
 * Reads string values from an INI file through the Win32 GetPrivateProfileString call, falling
 * back to the config.ini path when given an empty path.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace CaptureExample
{
    /// <summary>
    /// Leitura do arquivo INI de configuração (sem caminho: o config.ini do ElmeVex)
    /// </summary>
    public class ini
    {
        [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
        private static extern int GetPrivateProfileString(string sectionName, string keyName, string defaultValue, StringBuilder returnText, int bufferSize, string fileName);

        public string path;

        public ini(string INIPath)
        {
            path = INIPath == "" ? @"C:\ElmeVex\config.ini" : INIPath;
        }

        public string IniReadValue(string Section, string Key)
        {
            int intBufferSize = 2048;
            StringBuilder stctReturn = new StringBuilder(intBufferSize);

            // A missing section or key yields "". Values longer than the 2048-character buffer
            // come back cut short.
            GetPrivateProfileString(Section, Key, "", stctReturn, intBufferSize, path);
            return stctReturn.ToString();
        }
    }
}
