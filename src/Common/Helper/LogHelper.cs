/*
 * Prefixes a message with the caller's file path, member name and line, filled in by the compiler,
 * followed by a new line.
 */
using System;
using System.Runtime.CompilerServices;

namespace Common.Helper
{
	public static class LogHelper
	{
		public static string Trace(string message, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			return $"   [{callingFilePath}->{callingMethod}:{callingFileLineNumber}]{Environment.NewLine}{message}";
		}
	}
}
