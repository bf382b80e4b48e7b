// Stand-in for the till's HTTP endpoint, the one PosRevHelper talks to. A POST carries the SQL text as
// its body and checksum=<MD5 of the text's ASCII bytes followed by "cyneren", lower-case hex> in its
// URL. A wrong checksum is refused with 403. Otherwise the text runs on the till's database and the
// answer is {"Error":"None"}, with "Result":[{column:value,...}] when the statements returned rows,
// or {"Error":"<database message>"} when they failed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using MySqlConnector;
using ServiceStack.Text;

namespace Till
{
    public class TillEndpoint : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _connectionString;

        public TillEndpoint(int port, string connectionString)
        {
            _connectionString = connectionString;
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        }

        public class Answer
        {
            public string Error { get; set; }
            public List<Dictionary<string, string>> Result { get; set; }
        }

        public void Start()
        {
            TillTables.Create(_connectionString);
            _listener.Start();
            Task.Run(listen);
        }

        private async Task listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return; // stopped
                }
                _ = Task.Run(() => reply(context));
            }
        }

        private void reply(HttpListenerContext context)
        {
            string text;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                text = reader.ReadToEnd();

            var answer = new Answer();
            if (context.Request.QueryString["checksum"] != Checksum(text))
            {
                context.Response.StatusCode = 403;
                answer.Error = "Wrong checksum";
            }
            else
            {
                try
                {
                    answer.Result = run(text);
                    answer.Error = "None";
                }
                catch (MySqlException e)
                {
                    answer.Error = e.Message;
                }
            }

            var body = Encoding.UTF8.GetBytes(JsonSerializer.SerializeToString(answer));
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static string Checksum(string text)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.ASCII.GetBytes(text + "cyneren")).Select(b => b.ToString("x2")));
        }

        /// <summary>
        /// Runs all the statements of the text in order; the rows of every statement that returns
        /// rows are gathered, each value as text. Null when no statement returns rows.
        /// </summary>
        private List<Dictionary<string, string>> run(string text)
        {
            List<Dictionary<string, string>> rows = null;
            using (var connection = new MySqlConnection(_connectionString))
            {
                connection.Open();
                using (var command = new MySqlCommand(text, connection))
                using (var reader = command.ExecuteReader())
                {
                    do
                    {
                        if (reader.FieldCount == 0) continue;
                        rows = rows ?? new List<Dictionary<string, string>>();
                        while (reader.Read())
                        {
                            var row = new Dictionary<string, string>();
                            for (int i = 0; i < reader.FieldCount; i++)
                                row[reader.GetName(i)] = reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
                            rows.Add(row);
                        }
                    } while (reader.NextResult());
                }
            }
            return rows;
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
