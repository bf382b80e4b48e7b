/*
 * Sends one HTTP or HTTPS request with an optional Authorization header, content type and UTF-8
 * body, then returns the full response body as UTF-8 text through the out parameter. Success is
 * reported as a bool, and on failure the exception message takes the place of the body. Before
 * each request it installs a process-wide certificate callback. The callback accepts certificates
 * without policy errors and, for requests to the host "localhost", one certificate matched by its
 * thumbprint.
 */
using Common.Helper.Extention;
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Common.Helper
{
    public static class HttpsHelper
    {
        // Funzione per Chiamate HTTPS
        public static bool HttpsRequest(string urlString, string method, int timeout, string auth, string contentType, string content, out string response)
        {
            // The out parameter must be assigned on every path: the body replaces this value on
            // success and the exception message replaces it on failure.
            response = "";
            // This sets a process-wide static callback, so it affects every HttpWebRequest in the
            // process, not just this one. It is taken off first, so repeated calls add it once.
            ServicePointManager.ServerCertificateValidationCallback -= new System.Net.Security.RemoteCertificateValidationCallback(SelfSignedForLocalhost);
            ServicePointManager.ServerCertificateValidationCallback += new System.Net.Security.RemoteCertificateValidationCallback(SelfSignedForLocalhost);

            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urlString);
                request.Method = method; // oppure GET
                request.Timeout = timeout;

                // auth is sent as the whole header value, so the caller supplies the scheme along
                // with the credentials.
                if (!auth.IsNullOrEmpties()) request.Headers.Add(HttpRequestHeader.Authorization, auth);
                if (!contentType.IsNullOrEmpties()) request.ContentType = contentType;

                if (!content.IsNullOrEmpties()) // Content non vuoto, pertanto viene creato un body nella Request
                {
                    // ContentLength is the UTF-8 byte count, not the character count: "è" is one
                    // char but two bytes. It must be set before GetRequestStream sends the
                    // headers.
                    byte[] data = System.Text.Encoding.UTF8.GetBytes(content);
                    request.ContentLength = data.Length;

                    Stream reqStream = request.GetRequestStream();
                    reqStream.Write(data, 0, data.Length);
                    reqStream.Close();
                }

                using (HttpWebResponse resp = (HttpWebResponse)request.GetResponse())
                using (Stream stream = resp.GetResponseStream())
                {
                    // The body is collected in 255-byte chunks and decoded only once at the end,
                    // so a multi-byte character split across two chunks still decodes correctly.
                    // The response charset is ignored.
                    byte[] buf = new byte[255];
                    MemoryStream output = new MemoryStream();

                    while (true)
                    {
                        int read = stream.Read(buf, 0, buf.Length);
                        if (read > 0) output.Write(buf, 0, read);
                        else break;
                    }

                    response = System.Text.Encoding.UTF8.GetString(output.ToArray());
                    output.Close();
                    stream.Close();

                    resp.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                // GetResponse throws WebException for error status codes as well, so a 4xx or 5xx
                // reply also ends here with the message instead of the server's body.
                response = ex.Message;
                Console.WriteLine(ex.Message);

                return false;
            }
        }

        /// <summary>
        /// Any policy error is rejected unless the sender is an HttpWebRequest to exactly
        /// "localhost" and the certificate's thumbprint matches the fixed string. The errors must
        /// also equal RemoteCertificateChainErrors alone: since == is used, a name mismatch added
        /// to the chain error is refused.
        /// </summary>
        private static bool SelfSignedForLocalhost(object sender, X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
                return true;

            HttpWebRequest req = sender as HttpWebRequest;
            if (req != null && req.RequestUri.Host == "localhost")
            {
                X509Certificate2 cert2 = certificate as X509Certificate2; // Since .NET 4.0, you can use the Thumbprint property
                if (cert2 != null && cert2.Thumbprint == "AAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAAA" && // The thumbprint of self-signed certificate
                    sslPolicyErrors == System.Net.Security.SslPolicyErrors.RemoteCertificateChainErrors)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
