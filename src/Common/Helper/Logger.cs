/*
 * Writes log entries, each built from a message or an exception plus the caller's location and
 * time, to the Windows event log, with a size-capped text file as fallback. Every public method
 * captures its caller through compiler-filled parameters, wraps them in a Trace and hands
 * everything to log. The Debug and Verbose methods first return unless the level set through
 * SetLogLevel reaches theirs. Error entries also pass through manageErrorHashTable, which mails
 * them through MailHelper when mailing is on. Entries too long for the event log, or that fail to
 * write there, go to Log.txt under a lock that also trims the file.
 */
using System;
using System.Collections.Concurrent;
using System.Data.Entity.Validation;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using StandardHelper.Enum;

namespace Common.Helper
{
	public static class Logger
	{
		#region Variables

		/// <summary>
		/// Threshold for the Debug and Verbose methods; it starts at Debug, so Debug entries are
		/// written until SetLogLevel lowers it, and Verbose entries only if Verbose compares no
		/// higher than it.
		/// </summary>
		private static LoggerLevel _eventLevel = LoggerLevel.Debug;
		/// <summary>
		/// Destination chosen by log; set here to the event log, which sends entries to the file
		/// only when they are oversized or fail to write there.
		/// </summary>
		private static readonly LoggerDest _eventLogDest = LoggerDest.EventLog;
		/// <summary>
		/// Event source name, taken from the application domain's friendly name in the static
		/// constructor.
		/// </summary>
		private static readonly string _appName;
		/// <summary>
		/// Full path of Log.txt; it is also quoted in truncated event-log entries.
		/// </summary>
		private static readonly string _fileName;
		/// <summary>
		/// Size limit in bytes past which logOnFile trims the file from its start.
		/// </summary>
		private static readonly long _maxDimensionFile;
		/// <summary>
		/// Maps a hash of an error's stack trace or text to the time it was last mailed; concurrent
		/// because entries arrive from several threads, including MailHelper's send loop.
		/// </summary>
		private static readonly ConcurrentDictionary<int, DateTime> _errorHashTable;
		/// <summary>
		/// Off until SetLogLevel turns it on; while off, no error is mailed and the hash table
		/// stays empty.
		/// </summary>
		private static bool _sendMail = false;
		/// <summary>
		/// Guards the append-then-trim sequence on the log file.
		/// </summary>
		private static readonly object _fileLock = new object();

		#endregion

		#region Constructor

		/// <summary>
		/// This runs on first use of Logger. Creating an event source needs administrative rights;
		/// without them the source stays missing and the entries go to the file.
		/// </summary>
		static Logger()
		{
			// FolderHelper.Current.Path decides the folder; the file itself is created by the
			// first append.
			_fileName = Path.Combine(FolderHelper.Current.Path, "Log.txt");
			// 1024 * 1024 * 10 = 10,485,760 bytes.
			_maxDimensionFile = 1024 * 1024 * 10; // 10 MB
			_appName = AppDomain.CurrentDomain.FriendlyName;
			try
			{
				// Exceptions from the check or the creation are swallowed so the static
				// constructor cannot fail, since a throwing type initialiser would leave Logger
				// unusable for the rest of the process.
				if (!EventLog.SourceExists(_appName))
					EventLog.CreateEventSource(_appName, "Application");
			}
			catch (Exception)
			{
			}
			_errorHashTable = new ConcurrentDictionary<int, DateTime>();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Sets the threshold checked by the Debug and Verbose methods and whether Error entries
		/// are mailed; Error, Warning and Info write regardless of the threshold.
		/// </summary>
		public static void SetLogLevel(LoggerLevel eventLevel, bool sendMail = false)
		{
			_eventLevel = eventLevel;
			_sendMail = sendMail;
		}

		#region Error

		/// <summary>
		/// Release-level entry with no threshold check, so it is written at every level setting;
		/// default event IDs are 1000 for errors, 2000 for warnings and 3000 for info.
		/// </summary>
		public static void Error(string message, int idEvent = 1000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			log(null, message, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Error, LoggerLevel.Release);
		}

		public static void Warning(string message, int idEvent = 2000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			log(null, message, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Warning, LoggerLevel.Release);
		}

		public static void Info(string message, int idEvent = 3000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			log(null, message, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Info, LoggerLevel.Release);
		}

		/// <summary>
		/// Exception overloads pass a null message, so the entry is built from the exception and
		/// its inner chain instead.
		/// </summary>
		public static void Error(Exception ex, int idEvent = 1000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			log(ex, null, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Error, LoggerLevel.Release);
		}

		public static void Warning(Exception ex, int idEvent = 2000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			log(ex, null, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Warning, LoggerLevel.Release);
		}

		public static void Info(Exception ex, int idEvent = 3000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			log(ex, null, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Info, LoggerLevel.Release);
		}

		#endregion

		#region DebugError

		/// <summary>
		/// Returns before building a Trace when the threshold is below Debug, so a suppressed call
		/// costs only the comparison.
		/// </summary>
		public static void DebugError(string message, int idEvent = 1000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			if (_eventLevel < LoggerLevel.Debug) return;

			log(null, message, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Error, LoggerLevel.Debug);
		}

		public static void DebugWarning(string message, int idEvent = 2000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			if (_eventLevel < LoggerLevel.Debug) return;
			log(null, message, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Warning, LoggerLevel.Debug);
		}

		public static void DebugInfo(string message, int idEvent = 3000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			if (_eventLevel < LoggerLevel.Debug) return;

			log(null, message, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Info, LoggerLevel.Debug);
		}

		public static void DebugError(Exception ex, int idEvent = 1000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			if (_eventLevel < LoggerLevel.Debug) return;

			log(ex, null, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Error, LoggerLevel.Debug);
		}

		public static void DebugWarning(Exception ex, int idEvent = 2000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			if (_eventLevel < LoggerLevel.Debug) return;
			log(ex, null, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Warning, LoggerLevel.Debug);
		}

		public static void DebugInfo(Exception ex, int idEvent = 3000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			if (_eventLevel < LoggerLevel.Debug) return;

			log(ex, null, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Info, LoggerLevel.Debug);
		}

		/// <summary>
		/// Extension on string that puts the caller's file, member and line, as in "
		/// [C:\src\A.cs-&gt;Run:42]", on a line before the message; it returns the text and writes
		/// nothing itself.
		/// </summary>
		public static string Trace(this string message, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			return $"   [{callingFilePath}->{callingMethod}:{callingFileLineNumber}]{Environment.NewLine}{message}";
		}

		#endregion

		#region VerboseError

		/// <summary>
		/// Same pattern as the Debug methods, but gated on Verbose.
		/// </summary>
		public static void VerboseError(string message, int idEvent = 1000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			if (_eventLevel < LoggerLevel.Verbose) return;

			log(null, message, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Error, LoggerLevel.Verbose);
		}

		public static void VerboseWarning(string message, int idEvent = 2000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			if (_eventLevel < LoggerLevel.Verbose) return;
			log(null, message, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Warning, LoggerLevel.Verbose);
		}

		public static void VerboseInfo(string message, int idEvent = 3000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			if (_eventLevel < LoggerLevel.Verbose) return;

			log(null, message, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Info, LoggerLevel.Verbose);
		}

		public static void VerboseError(Exception ex, int idEvent = 1000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			if (_eventLevel < LoggerLevel.Verbose) return;

			log(ex, null, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Error, LoggerLevel.Verbose);
		}

		public static void VerboseWarning(Exception ex, int idEvent = 2000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			if (_eventLevel < LoggerLevel.Verbose) return;
			log(ex, null, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Warning, LoggerLevel.Verbose);
		}

		public static void VerboseInfo(Exception ex, int idEvent = 3000, [CallerMemberName] string callingMethod = "", [CallerFilePath] string callingFilePath = "", [CallerLineNumber] int callingFileLineNumber = 0)
		{
			if (_eventLevel < LoggerLevel.Verbose) return;

			log(ex, null, idEvent, new Trace(callingMethod, callingFilePath, callingFileLineNumber), LoggerType.Info, LoggerLevel.Verbose);
		}

		#endregion

		/// <summary>
		/// Funnel for every public method: builds the text, applies error mailing and writes to the
		/// configured destination.
		/// </summary>
		private static void log(
			Exception ex,
			string message,
			int idEvent,
			Trace trace,
			LoggerType type,
			LoggerLevel level)
		{
			// The event-log destination delegates the whole job, including building the text, to
			// logOnEventViewer.
			if (_eventLogDest == LoggerDest.EventLog)
			{
				logOnEventViewer(ex, message, idEvent, trace, type, level);
			}
			else
			{
				// The file destination does the same building and mailing steps, then writes
				// straight to the file.
				string logMessage = ex == null ? messageBuilder(message, trace, level) : messageBuilder(ex, trace, level);
				if (type == LoggerType.Error) manageErrorHashTable(ex, logMessage);
				logOnFile(logMessage, idEvent, type, level);
			}
		}

		private static void logOnEventViewer(
			Exception ex,
			string message,
			int idEvent,
			Trace trace,
			LoggerType type,
			LoggerLevel level)
		{
			// ex decides the format; when an exception is given, the message argument is ignored.
			string logMessage = ex == null ? messageBuilder(message, trace, level) : messageBuilder(ex, trace, level);
			// Only Error entries reach the mailing step; Warning and Info entries never do.
			if (type == LoggerType.Error) manageErrorHashTable(ex, logMessage);
			// Text over 409,600 characters goes whole to the file first; the event entry is
			// replaced by a pointer to that file plus its first 350 characters and a [...] marker.
			if (logMessage.Length > 409600)
			{
				logOnFile(logMessage, idEvent, type, level);
				logMessage = $"Please see file {_fileName} for the complete log entry.{Environment.NewLine}{logMessage.Substring(0, 350)}{Environment.NewLine}[...]"; //400*1024
			}
			try
			{
				// Error is the default, so any type other than Warning or Info is recorded as an
				// error.
				EventLogEntryType eventType = EventLogEntryType.Error;

				if (type == LoggerType.Warning)
					eventType = EventLogEntryType.Warning;
				else if (type == LoggerType.Info)
					eventType = EventLogEntryType.Information;

				// idEvent becomes the event ID shown with the entry.
				EventLog.WriteEntry(_appName, logMessage, eventType, idEvent);
			}
			catch
			{
				// Any failure while writing the event sends the same text to the file instead.
				logOnFile(logMessage, idEvent, type, level);
			}
		}

		private static void logOnFile(string logMessage, int idEvent, LoggerType type, LoggerLevel level)
		{
			// Each file entry gets a header of level, event ID and type, then the text and a
			// separator of 14 dashes.
			StringBuilder sb = new StringBuilder();

			sb.AppendLine($"Level: [{level}]");
			sb.AppendLine($"ID   : [{idEvent}]");
			sb.AppendLine($"Event: [{type}]");
			sb.AppendLine(logMessage);
			sb.AppendLine("-".PadRight(14, '-'));

			// Writers take turns, so one thread's cut cannot overwrite another's entry.
			lock (_fileLock)
			{
				// The append comes before the size check, so the new entry counts toward the
				// limit.
				File.AppendAllText(_fileName, sb.ToString());

				FileInfo fileInfo = new FileInfo(_fileName);

				// Trimming drops the oldest text at the start so the newest entries stay; e.g. a
				// file of 10,485,860 bytes is 100 over the limit, so 101 characters are removed
				// from the front.
				if (fileInfo.Length > _maxDimensionFile)
				{
					int eliminaCaratteri = Convert.ToInt32(fileInfo.Length - _maxDimensionFile) + 1;

					// The whole file is read and rewritten, so each trim is a full pass over about
					// 10 MB while the lock is held.
					string text = File.ReadAllText(_fileName);
					text = text.Substring(eliminaCaratteri);

					File.WriteAllText(_fileName, text);
				}
			}
		}

		/// <summary>
		/// Exception format: a header with timestamp and type, the caller's location, the
		/// exception's message and stack trace, then validation details and one block per inner
		/// exception.
		/// </summary>
		private static string messageBuilder(Exception ex, Trace trace, LoggerLevel level)
		{
			StringBuilder sb = new StringBuilder();

			// "G" is the current culture's general date with long time pattern.
			string timetamp = trace.Timestamp.ToString("G");

			sb.AppendLine("* [" + timetamp + "] *** Exception type: '" + ex.GetType().Name + "' - Begin ***");
			sb.AppendLine();
			sb.AppendLine($"Level : [{level}]");
			sb.AppendLine("File  : '" + trace.CallingFilePath + "'");
			sb.AppendLine("Method: '" + trace.CallingMethod + "'");
			sb.AppendLine($"Line  : '{trace.CallingFileLineNumber}'");
			sb.AppendLine();
			sb.AppendLine(">Message: " + ex.Message);
			sb.AppendLine(">Trace:   " + ex.StackTrace);
			sb.AppendLine();
			sb.AppendLine("*** Exception type: '" + ex.GetType().Name + "' - End *****");
			sb.AppendLine();

			string stars = string.Empty;
			string spaces = string.Empty;

			// For an Entity Framework validation failure, each entity result in
			// EntityValidationErrors gets a block listing every property name and error message.
			DbEntityValidationException exDbEntityValidationException = ex as DbEntityValidationException;

			if (exDbEntityValidationException != null)
			{
				foreach (DbEntityValidationResult result in exDbEntityValidationException.EntityValidationErrors)
				{
					sb.AppendLine("*" + stars + "*** Inner exception type: '" + ex.GetType().Name + "' - Begin ***");
					sb.AppendLine();

					foreach (DbValidationError error in result.ValidationErrors)
					{
						sb.AppendLine(spaces + ">Entity: " + error.PropertyName);
						sb.AppendLine(spaces + ">ValidationErrors: " + error.ErrorMessage);
					}

					sb.AppendLine();
					sb.AppendLine("***" + stars + " Inner exception type: '" + ex.GetType().Name + "' - End *****");
					sb.AppendLine();
				}
			}

			// Walks the whole InnerException chain, nesting each level by two more stars in its
			// markers and two more spaces on its lines; e.g. the first inner block starts "****
			// Inner", the second "****** Inner" with two-space indents.
			Exception innerException = ex.InnerException;

			while (innerException != null)
			{
				DbEntityValidationException innerDbEntityValidationException = innerException as DbEntityValidationException;

				// An inner validation exception is shown by its validation errors instead of its
				// message and stack trace.
				if (innerDbEntityValidationException != null)
				{
					foreach (DbEntityValidationResult result in innerDbEntityValidationException.EntityValidationErrors)
					{
						sb.AppendLine("*" + stars + "*** Inner exception type: '" + innerException.GetType().Name + "' - Begin ***");
						sb.AppendLine();

						foreach (DbValidationError error in result.ValidationErrors)
						{
							sb.AppendLine(spaces + ">Entity: " + error.PropertyName);
							sb.AppendLine(spaces + ">ValidationErrors: " + error.ErrorMessage);
						}

						sb.AppendLine();
						sb.AppendLine("***" + stars + " Inner exception type: '" + innerException.GetType().Name + "' - End *****");
						sb.AppendLine();
					}
				}
				else
				{
					sb.AppendLine("*" + stars + "*** Inner exception type: '" + innerException.GetType().Name + "' - Begin ***");
					sb.AppendLine();
					sb.AppendLine(spaces + ">Message: " + innerException.Message);
					sb.AppendLine(spaces + ">Trace:   " + innerException.StackTrace);
					sb.AppendLine();
					sb.AppendLine("***" + stars + " Inner exception type: '" + innerException.GetType().Name + "' - End *****");
					sb.AppendLine();
				}

				stars += "**";
				spaces += "  ";
				innerException = innerException.InnerException;
			}

			return sb.ToString();
		}

		/// <summary>
		/// Message format: the same header and caller location as the exception format, with the
		/// message text in place of exception details.
		/// </summary>
		private static string messageBuilder(string message, Trace trace, LoggerLevel level)
		{
			StringBuilder sb = new StringBuilder();

			string timetamp = trace.Timestamp.ToString("G");

			sb.AppendLine("* [" + timetamp + "] *** Message - Begin ***");
			sb.AppendLine();
			sb.AppendLine($"Level : [{level}]");
			sb.AppendLine("File  : '" + trace.CallingFilePath + "'");
			sb.AppendLine("Method: '" + trace.CallingMethod + "'");
			sb.AppendLine($"Line  : '{trace.CallingFileLineNumber}'");
			sb.AppendLine();
			sb.AppendLine(">Message: " + message);
			sb.AppendLine();
			sb.AppendLine("*** Message - End *****");

			return sb.ToString();
		}

		/// <summary>
		/// Called for Error entries only; any failure here is logged through Error instead of being
		/// thrown back into the logging call.
		/// </summary>
		private static void manageErrorHashTable(Exception ex, string logMessage)
		{
			try
			{
				if (_sendMail)
				{
					// Repeats are keyed on the stack trace's hash (an error without exception on
					// its text), so the same failure from the same place mails at most once per day.
					int hashCode = (ex?.StackTrace ?? logMessage).GetHashCode();
					DateTime lastMail;
					if (_errorHashTable.TryGetValue(hashCode, out lastMail))
					{
						// A known hash within 24 hours of its last mail returns before mailing.
						if (DateTime.Now - lastMail < new TimeSpan(1, 0, 0, 0)) return;
					}
					// The time is recorded before sending, so a repeat within the day is
					// suppressed even while this mail still waits in MailHelper's queue.
					_errorHashTable[hashCode] = DateTime.Now;

					// Bodies under 409,600 characters go inline; longer ones go as an Error.txt
					// attachment, the overload being picked by the attachContent named argument.
					if (logMessage.Length < 409600)
						MailHelper.SendEmail("Error " + _appName, logMessage);
					else
						MailHelper.SendEmail("Error " + _appName, "See attachment", "Error.txt", attachContent: logMessage);
				}
			}
			catch (Exception exception)
			{
				Error(exception);
			}
		}
		#endregion
	}

	/// <summary>
	/// The caller's location and the local time the entry was created, read by both message
	/// builders.
	/// </summary>
	internal class Trace
	{
		public string CallingMethod { get; private set; }
		public string CallingFilePath { get; private set; }
		public int CallingFileLineNumber { get; private set; }
		public DateTime Timestamp { get; private set; }

		public Trace(string callingMethod, string callingFilePath, int callingFileLineNumber)
		{
			this.CallingMethod = callingMethod;
			this.CallingFilePath = callingFilePath;
			this.CallingFileLineNumber = callingFileLineNumber;
			// The timestamp is taken at the logging call, not when the entry is written or mailed.
			this.Timestamp = DateTime.Now;
		}
	}
}
