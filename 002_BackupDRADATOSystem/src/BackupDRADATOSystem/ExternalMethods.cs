using System;
using System.ServiceProcess;
using System.Configuration.Install;
using System.Runtime.InteropServices;
using System.Text;

namespace BackupDRADATOSystem
{
	/// <summary>
	/// Flags for how the MoveFileEx function is to move the file.
	/// </summary>
	[Flags]
	internal enum MoveFileFlags
	{
		/// <summary>
		/// If a file named lpNewFileName exists, the function replaces its contents with the contents of the lpExistingFileName file, 
		/// provided that security requirements regarding access control lists (ACLs) are met.
		/// </summary>
		MOVEFILE_REPLACE_EXISTING = 1,
		/// <summary>
		/// If the file is to be moved to a different volume, the function simulates the move by using the CopyFile and DeleteFile 
		/// functions. This value cannot be used with MOVEFILE_DELAY_UNTIL_REBOOT.
		/// </summary>
		MOVEFILE_COPY_ALLOWED = 2,
		MOVEFILE_DELAY_UNTIL_REBOOT = 4,
		MOVEFILE_WRITE_THROUGH = 8
	}

    /// <summary>
    /// Thin wrappers over kernel32 calls; the MoveFileEx flags may be combined with bitwise OR.
    /// </summary>
    static class ExternalMethods
    {
		[DllImport("kernel32.dll")]
		internal static extern bool MoveFileEx(string lpExistingFileName, string lpNewFileName, MoveFileFlags dwFlags);

		[DllImport("kernel32")]
		static extern int GetPrivateProfileString(string sectionName, string keyName, string defaultValue, StringBuilder returnText, int bufferSize, string fileName);

		/// <summary>
		/// Retorna o valor da chave no arquivo INI; se não houver valor, retorna o valor padrão.
		/// </summary>
		internal static string INIGetKeyValue(string strSection, string strKeyName, string strFileName, string defaultValue = "")
		{
			// The buffer holds 2047 characters plus the terminator, so a longer INI value comes
			// back cut short.
			int nCount = 2048;
			StringBuilder sb = new StringBuilder(nCount);
			// An empty default is passed so that a missing key and a blank value both return zero
			// and fall back to defaultValue.
			if (GetPrivateProfileString(strSection, strKeyName, "", sb, nCount, strFileName) == 0)
			{
				return defaultValue;
			}
			string strValue = sb.ToString();
			if (String.IsNullOrEmpty(strValue))
			{
				strValue = defaultValue;
			}
			return strValue;
		}
	}
}
