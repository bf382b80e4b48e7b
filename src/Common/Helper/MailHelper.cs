/*
 * Queues outgoing mail and sends it from a background loop over SMTP with SSL. Init builds two
 * SMTP clients from the static settings and starts the loop; the SendEmail overloads enqueue into
 * one queue and SendEmailLog into a second, each drained by its own client. Messages queued before
 * Init stay queued until it runs. Build and send failures are caught and reported through
 * Logger.Error, which can itself queue a mail when Logger's mailing is on.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Common.Helper
{
	public static class MailHelper
	{
		#region Properties

		/// <summary>
		/// Default sender and recipient whenever from or to is null, and the SMTP user name.
		/// </summary>
		public static string Mail { get; set; }
		public static string Password { get; set; }
		public static string MailLog { get; set; }
		public static string PasswordLog { get; set; }
		/// <summary>
		/// Read only in Init, so server and port must be set before calling it.
		/// </summary>
		public static string ServerSMTP { get; set; } = "smtp.gmail.com";
		public static int ServerPortSMTP { get; set; } = 587;

		#endregion

		#region Private properties

		/// <summary>
		/// Cleared by Dispose to end the send loop.
		/// </summary>
		private static bool _continue = true;
		private static ConcurrentQueue<MailMessage> _queue = new ConcurrentQueue<MailMessage>();
		private static ConcurrentQueue<MailMessage> _queueLog = new ConcurrentQueue<MailMessage>();
		/// <summary>
		/// Created in Init; Send is called on these clients only from the loop.
		/// </summary>
		private static SmtpClient _smtp;
		private static SmtpClient _smtpLog;

		#endregion

		#region Methods

		/// <summary>
		/// Call once after setting credentials and server; each call starts another send loop over
		/// the same queues.
		/// </summary>
		public static void Init()
		{
			// No UseDefaultCredentials = true: the credentials set next replace the default ones
			// anyway, and Mono's SmtpClient throws NotImplementedException on it.
			_smtp = new SmtpClient(ServerSMTP, ServerPortSMTP);
			_smtp.Credentials = new NetworkCredential(Mail, Password);
			_smtp.EnableSsl = true;

			_smtpLog = new SmtpClient(ServerSMTP, ServerPortSMTP);
			_smtpLog.Credentials = new NetworkCredential(Mail, Password);
			_smtpLog.EnableSsl = true;

			run();
		}

		/// <summary>
		/// Queued on the log queue and sent through _smtpLog; an address error is caught and
		/// logged, and nothing is queued.
		/// </summary>
		public static void SendEmailLog(string subject, string body, string from = null, string to = null, string cc = null)
		{
			try
			{
				MailMessage message = new MailMessage();
				message.From = new MailAddress(from ?? Mail);
				message.To.Add(to ?? Mail);
				if (!string.IsNullOrEmpty(cc))
					message.CC.Add(new MailAddress(cc));
				message.Subject = subject;
				message.Body = body;
				message.IsBodyHtml = false;

				_queueLog.Enqueue(message);
			}
			catch (Exception exception)
			{
				Logger.Error(exception);
			}
		}

		/// <summary>
		/// Plain-text message to one recipient with an optional single CC; an invalid address
		/// throws inside the try, so the message is dropped and the error logged.
		/// </summary>
		public static void SendEmail(string subject, string body, string from = null, string to = null, string cc = null)
		{
			try
			{
				MailMessage message = new MailMessage();
				message.From = new MailAddress(from ?? Mail);
				message.To.Add(to ?? Mail);
				if (!string.IsNullOrEmpty(cc))
					message.CC.Add(new MailAddress(cc));
				message.Subject = subject;
				message.Body = body;
				message.IsBodyHtml = false;

				_queue.Enqueue(message);
			}
			catch (Exception exception)
			{
				Logger.Error(exception);
			}
		}

		/// <summary>
		/// File-attachment overload in which to and cc may each hold several addresses.
		/// </summary>
		public static void SendEmail(string subject, string body, string fileName, string contentType = "text/plain", string from = null, string to = null, string cc = null)
		{
			try
			{
				MailMessage message = new MailMessage();
				message.From = new MailAddress(from ?? Mail);

				if (to != null)
				{
					// Commas and semicolons both separate recipients; empty entries, such as the one
					// after a trailing separator, are skipped.
					foreach (string s in to.Replace(",", ";").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
					{
						message.To.Add(s);
					}
				}
				else
				{
					// to is null here, so this adds Mail.
					message.To.Add(to ?? Mail);
				}

				if (!string.IsNullOrEmpty(cc))
				{
					foreach (string s in cc.Replace(",", ";").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
					{
						message.CC.Add(new MailAddress(s));
					}
				}

				message.Subject = subject;
				message.Body = body;
				message.IsBodyHtml = false;

				// The file is read fully at enqueue time, so later changes to it do not affect the
				// mail; a missing file throws and the message is not queued.
				MemoryStream memoryStream = new MemoryStream(System.IO.File.ReadAllBytes(fileName));
				Attachment attachment = new Attachment(memoryStream, new ContentType(contentType));
				// The attachment is named after the file, without its folder.
				attachment.ContentDisposition.FileName = Path.GetFileName(fileName);
				message.Attachments.Add(attachment);

				_queue.Enqueue(message);
			}
			catch (Exception exception)
			{
				Logger.Error(exception);
			}
		}

		/// <summary>
		/// Attachment from bytes; fileName is only the name shown and is used as is.
		/// </summary>
		public static void SendEmail(string subject, string body, string fileName, byte[] attachByteArray, string contentType = "text/plain", string from = null, string to = null, string cc = null)
		{
			try
			{
				MailMessage message = new MailMessage();
				message.From = new MailAddress(from ?? Mail);
				message.To.Add(to ?? Mail);
				if (!string.IsNullOrEmpty(cc))
					message.CC.Add(new MailAddress(cc));
				message.Subject = subject;
				message.Body = body;
				message.IsBodyHtml = false;

				MemoryStream memoryStream = new MemoryStream(attachByteArray);
				Attachment attachment = new Attachment(memoryStream, new ContentType(contentType));
				attachment.ContentDisposition.FileName = fileName;
				message.Attachments.Add(attachment);

				_queue.Enqueue(message);
			}
			catch (Exception exception)
			{
				Logger.Error(exception);
			}
		}

		public static void SendEmail(string subject, string body, string fileName, string attachContent, string contentType = "text/plain", string from = null, string to = null, string cc = null)
		{
			try
			{
				MailMessage message = new MailMessage();
				message.From = new MailAddress(from ?? Mail);
				message.To.Add(to ?? Mail);
				if (!string.IsNullOrEmpty(cc))
					message.CC.Add(new MailAddress(cc));
				message.Subject = subject;
				message.Body = body;
				message.IsBodyHtml = false;

				// The content is encoded as UTF-8, so accented characters in the log arrive whole.
				MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(attachContent));
				Attachment attachment = new Attachment(memoryStream, new ContentType(contentType));
				attachment.ContentDisposition.FileName = fileName;
				message.Attachments.Add(attachment);

				_queue.Enqueue(message);
			}
			catch (Exception exception)
			{
				Logger.Error(exception);
			}
		}

		private static void run()
		{
			// Each pass tries one message from each queue and then sleeps five seconds, so each
			// queue sends at most one message per pass; e.g. 12 queued mails take about a minute.
			Task.Run(() =>
			{
				while (_continue)
				{
					try
					{
						MailMessage message = null;
						if ((_queue?.TryDequeue(out message) ?? false))
						{
							// A message that fails to send is already dequeued and is not retried.
							_smtp.Send(message);
						}

						MailMessage messageLog = null;
						// Checked whether or not the main queue had a message; an exception from
						// the main send skips the log send for this pass.
						if ((_queueLog?.TryDequeue(out messageLog) ?? false))
						{
							_smtpLog.Send(messageLog);
						}
					}
					catch (Exception exception)
					{
						Logger.Error(exception);
					}
					finally
					{
						// In finally, so the delay also follows a failure and a failing server is
						// not retried in a tight loop.
						Thread.Sleep(5000);
					}
				}
			});
		}

		public static void Dispose()
		{
			// The loop sees this at its next check, after up to five seconds of sleep; messages
			// still queued are left unsent.
			_continue = false;
		}

		#endregion
	}
}
