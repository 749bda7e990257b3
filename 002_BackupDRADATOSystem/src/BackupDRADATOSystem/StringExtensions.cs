/*
 * Returns true for null, or for a string that Trim leaves empty.
 */
using System;
using System.Security.Cryptography;
using System.Security.Principal;
using System.ServiceProcess;

namespace BackupDRADATOSystem
{
	static class StringExtensions
	{
		internal static bool IsNullOrWhiteSpace(this string value)
		{
			return value == null || value.Trim().Length == 0;
		}
	}
}
