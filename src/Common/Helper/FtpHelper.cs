/*
 * Downloads over FTP with FtpWebRequest: either one file given as host plus path, or a whole
 * remote directory tree, which is walked by recursing through its detailed listing. AdjHost and
 * AdjFilePath normalise the two pieces so that simply joining them leaves one slash between host
 * and path. IsInsideFolder confines each listed entry's local target to the chosen folder.
 * DownloadFile catches and logs every exception and returns a bool, while DownloadFtpDirectory
 * lets exceptions reach its caller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Common.Helper
{
    public static class FtpHelper
    {
        private static string AdjHost(this string host)
        {
            if (!host.ToLower().StartsWith("ftp://"))
            {
                host = "ftp://" + host;
            }
            if (!host.EndsWith("/")) host += "/";

            return host;
        }

        private static bool IsInsideFolder(string basePath, string candidate)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." : basePath);
            // Both paths are made absolute before comparing. The separator appended to root keeps
            // a sibling such as "out2" from passing as inside "out", and also rejects a candidate
            // equal to the folder itself. An empty basePath means the current directory.
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString())) root += Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(candidate);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        private static string AdjFilePath(this string filePath)
        {
            if (filePath.StartsWith("/")) filePath = filePath.Substring(1);

            return filePath;
        }

        /// <summary>
        /// Saves the file under its own name in directoryOutput. Returns false and logs on any
        /// failure.
        /// </summary>
        public static bool DownloadFile(string host, string user, string password, string filePath, string directoryOutput)
        {
            try
            {
                host = AdjHost(host);
                filePath = AdjFilePath(filePath);

                FtpWebRequest reqFTP = (FtpWebRequest)FtpWebRequest.Create(host + filePath);
                reqFTP.Method = WebRequestMethods.Ftp.DownloadFile;
                reqFTP.Credentials = new NetworkCredential(user, password);

                // File.Create replaces an existing file of the same name. A missing
                // directoryOutput throws here and ends in the catch, which returns false.
                using (FtpWebResponse response = (FtpWebResponse)reqFTP.GetResponse())
                using (Stream responseStream = response.GetResponseStream())
                using (Stream fileStream = File.Create(Path.Combine(directoryOutput, Path.GetFileName(filePath))))
                {
                    responseStream.CopyTo(fileStream);

                    Console.WriteLine($"Download Complete, status {response.StatusDescription}");

                    response.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine($"Error [DownloadFile]: {ex.Message}");
                Logger.Error(ex);

                return false;
            }
        }

        /// <summary>
        /// Nothing is caught here, so the first failing request or write stops the walk and leaves
        /// the remaining entries unfetched. The same credentials are used for every listing and
        /// download down the tree.
        /// </summary>
        public static void DownloadFtpDirectory(string url, NetworkCredential credentials, string localPath)
        {
            FtpWebRequest listRequest = (FtpWebRequest)WebRequest.Create(url);
            listRequest.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
            listRequest.Credentials = credentials;

            List<string> lines = new List<string>();

            // The whole listing is read and its response disposed before any entry is fetched, so
            // the listing connection is closed before the downloads and the recursion start.
            using (FtpWebResponse listResponse = (FtpWebResponse)listRequest.GetResponse())
            using (Stream listStream = listResponse.GetResponseStream())
            using (StreamReader listReader = new StreamReader(listStream))
            {
                while (!listReader.EndOfStream)
                {
                    lines.Add(listReader.ReadLine());
                }
            }

            foreach (string line in lines)
            {
                // The split is capped at 9 parts, so a name containing spaces stays whole in
                // tokens[8]. A line with fewer fields, such as the leading "total 8", is no entry.
                string[] tokens = line.Split(new[] { ' ' }, 9, StringSplitOptions.RemoveEmptyEntries);
                if (tokens.Length < 9) continue;
                string name = tokens[8];
                // Each line is read as a Unix-style detailed listing; a leading 'd' in the
                // permission field marks a directory.
                string permissions = tokens[0];

                string localFilePath = Path.Combine(localPath, name);

                // ".." resolves outside localPath and "." resolves to localPath itself; both are
                // skipped, which also keeps the recursion from re-entering the same folder.
                if (!IsInsideFolder(localPath, localFilePath)) continue;

                // File.Exists is false for directories, so existing local subfolders are still
                // descended into, while files already present are not downloaded again.
                if (!File.Exists(localFilePath))
                {
                    string fileUrl = url.TrimEnd('/') + "/" + name;
                    if (permissions[0] == 'd')
                    {
                        if (!Directory.Exists(localFilePath))
                        {
                            Directory.CreateDirectory(localFilePath);
                        }

                        // The trailing slash makes the nested request list the subdirectory's
                        // contents.
                        DownloadFtpDirectory(fileUrl + "/", credentials, localFilePath);
                    }
                    else
                    {
                        FtpWebRequest downloadRequest = (FtpWebRequest)WebRequest.Create(fileUrl);
                        downloadRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                        downloadRequest.Credentials = credentials;

                        using (FtpWebResponse downloadResponse = (FtpWebResponse)downloadRequest.GetResponse())
                        using (Stream sourceStream = downloadResponse.GetResponseStream())
                        using (Stream targetStream = File.Create(localFilePath))
                        {
                            byte[] buffer = new byte[10240];
                            int read;
                            while ((read = sourceStream.Read(buffer, 0, buffer.Length)) > 0)
                            {
                                targetStream.Write(buffer, 0, read);
                            }
                        }
                    }
                }
            }
        }
    }
}
