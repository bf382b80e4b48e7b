/*
 * Wraps a SQLite database file behind SQL built from strings. Each query or statement method opens
 * its own connection from the stored connection string, runs the text and closes the connection,
 * so no connection is held between calls. Insert, Update, Delete and the bulk and clear methods
 * only assemble SQL text and pass it to ExecuteNonQuery or GetDataTable. Column values are written
 * as single-quoted literals escaped by EscapeValue, while table names, column names and where
 * clauses go into the text as given.
 */
namespace Common.Helper
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.IO;
    using System.Text;

    public class SqlLiteHelper
    {
        #region Filed
        /// <summary>
        /// _dbConnection is the connection string used for every call; _dbFileName is set only by
        /// the file-name constructor and is used by Create.
        /// </summary>
        private string _dbConnection;
        private string _dbFileName;
        #endregion

        #region Constructor
        public SqlLiteHelper(string inputFile)
        {
            _dbFileName = inputFile;
            // A file name of "data.db" becomes "Data Source=data.db;".
            _dbConnection = string.Format("Data Source={0};", inputFile);
        }

        public SqlLiteHelper(Dictionary<String, String> connectionOpts)
        {
            string dataSource = "";
            foreach (KeyValuePair<string, string> items in connectionOpts)
            {
                dataSource += String.Format("{0}={1}; ", items.Key, items.Value);
            }
            // The options {"Data Source": "x.db", "Version": "3"} build "Data Source=x.db;
            // Version=3; ", and cutting one character drops the trailing space and keeps the final
            // semicolon. An empty dictionary makes the length −1, and Substring throws.
            dataSource = dataSource.Trim().Substring(0, dataSource.Length - 1);
            _dbConnection = dataSource;
        }
        #endregion

        #region Method
        public void Create()
        {
            // The file is looked for and created under the application base directory; an existing
            // file is left untouched.
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + _dbFileName))
            {
                SQLiteConnection.CreateFile(AppDomain.CurrentDomain.BaseDirectory + _dbFileName);
            }

        }

        /// <summary> Get datatable from Query string
        /// 
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable GetDataTable(string sql)
        {
            DataTable dt = new DataTable();

            try
            {
                using (SQLiteConnection cnn = new SQLiteConnection(_dbConnection))
                using (SQLiteCommand mycommand = new SQLiteCommand(cnn))
                {
                    cnn.Open();
                    mycommand.CommandText = sql;
                    using (SQLiteDataReader reader = mycommand.ExecuteReader())
                    {
                        dt.Load(reader);
                        reader.Close();
                    }
                    cnn.Close();
                }
            }
            catch (Exception e)
            {
                // Any failure reaches the caller as a plain Exception carrying only the original
                // message.
                throw new Exception(e.Message);
            }

            return dt;
        }

        public int ExecuteNonQuery(string sql)
        {
            // The usings close the connection when a statement fails too, so a failed
            // "BEGIN TRANSACTION; ..." does not keep the file locked against later writes.
            using (SQLiteConnection cnn = new SQLiteConnection(_dbConnection))
            using (SQLiteCommand mycommand = new SQLiteCommand(cnn))
            {
                cnn.Open();
                mycommand.CommandText = sql;
                int rowsUpdated = mycommand.ExecuteNonQuery();

                cnn.Close();

                return rowsUpdated;
            }
        }

        public string ExecuteScalar(string sql)
        {
            object value;
            using (var cnn = new SQLiteConnection(_dbConnection))
            using (SQLiteCommand mycommand = new SQLiteCommand(cnn))
            {
                cnn.Open();
                mycommand.CommandText = sql;
                value = mycommand.ExecuteScalar();
                cnn.Close();
            }

            // A NULL result arrives as DBNull, whose ToString is also empty, so an empty string
            // stands both for no row and for a NULL value.
            if (value != null)
            {
                return value.ToString();
            }
            return "";
        }

        public bool ColumnExists(string table, string column)
        {
            using (var cnn = new SQLiteConnection(_dbConnection))
            using (SQLiteCommand mycommand = new SQLiteCommand(cnn))
            {
                cnn.Open();
                mycommand.CommandText = "PRAGMA table_info(" + table + ");";

                using (var dr = mycommand.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        if (dr["name"].ToString().Equals(column, StringComparison.OrdinalIgnoreCase)) return true;
                    }

                    return false;
                }
            }
        }

        public void Update(String tableName, Dictionary<String, String> data, String where)
        {
            String vals = "";
            if (data.Count >= 1)
            {
                foreach (KeyValuePair<String, String> val in data)
                {
                    // For {"name": "O'Brien"} this builds " name = 'O''Brien'", and the Substring
                    // below removes the trailing comma. With an empty dictionary the set clause
                    // stays empty and SQLite rejects the statement.
                    vals += String.Format(" {0} = '{1}',", val.Key.ToString(), EscapeValue(val.Value));
                }
                vals = vals.Substring(0, vals.Length - 1);
            }
            this.ExecuteNonQuery(String.Format("update {0} set {1} where {2};", tableName, vals, where));
        }

        public void Delete(String tableName, String where)
        {
            this.ExecuteNonQuery(String.Format("delete from {0} where {1};", tableName, where));
        }

        public void Insert(String tableName, Dictionary<String, String> data)
        {
            String columns = "";
            String values = "";
            foreach (KeyValuePair<String, String> val in data)
            {
                columns += String.Format(" {0},", val.Key.ToString());
                values += String.Format(" '{0}',", EscapeValue(val.Value));
            }

            // An empty dictionary leaves both strings empty, and Substring with a length of −1
            // throws.
            columns = columns.Substring(0, columns.Length - 1);
            values = values.Substring(0, values.Length - 1);

            this.ExecuteNonQuery(String.Format("insert into {0}({1}) values({2});", tableName, columns, values));
        }

        public void Insert(String tableName, Dictionary<String, String>[] data)
        {
            StringBuilder sb = new StringBuilder();

            String columns = "";
            String values = "";

            // Each dictionary gives its own insert statement with its own column list, and all the
            // statements go to a single ExecuteNonQuery call with no enclosing transaction.
            foreach (var dic in data)
            {
                columns = "";
                values = "";

                foreach (KeyValuePair<String, String> val in dic)
                {
                    columns += String.Format(" {0},", val.Key.ToString());
                    values += String.Format(" '{0}',", EscapeValue(val.Value));
                }

                columns = columns.Substring(0, columns.Length - 1);
                values = values.Substring(0, values.Length - 1);

                sb.AppendFormat("insert into {0}({1}) values({2});", tableName, columns, values);
            }




            this.ExecuteNonQuery(sb.ToString());
        }

        public void InsertBulk(Dictionary<String, List<Dictionary<String, String>>> dics)
        {
            StringBuilder sb = new StringBuilder();
            // The outer key is the table name; the rows of every table sit inside one transaction,
            // so END TRANSACTION commits them together.
            sb.AppendLine("BEGIN TRANSACTION;");

            foreach (var items in dics)
            {
                var tableName = items.Key;
                foreach (var dic in items.Value)
                {
                    String columns = "";
                    String values = "";
                    foreach (KeyValuePair<String, String> val in dic)
                    {
                        columns += String.Format(" {0},", val.Key.ToString());
                        values += String.Format(" '{0}',", EscapeValue(val.Value));
                    }

                    columns = columns.Substring(0, columns.Length - 1);
                    values = values.Substring(0, values.Length - 1);

                    sb.AppendLine("insert into " + tableName + "(" + columns + ") values(" + values + ");");

                }
            }

            sb.AppendLine("END TRANSACTION;");

            this.ExecuteNonQuery(sb.ToString());
        }

        public bool ClearDB(bool removeTable = false)
        {
            try
            {
                // Tables are handled in name order. The first table that cannot be cleared stops
                // the loop with false, and the earlier tables stay cleared or dropped. A failing
                // DROP throws into the catch below and also gives false.
                DataTable tables = this.GetDataTable("select NAME from SQLITE_MASTER where type='table' order by NAME;");
                foreach (DataRow table in tables.Rows)
                {
                    string tableName = table["NAME"].ToString();
                    if (!this.ClearTable(tableName)) return false;

                    // Rows are deleted before the optional drop. SQLite's own tables, such as
                    // sqlite_sequence, cannot be dropped and are only cleared.
                    if (removeTable && !tableName.StartsWith("sqlite_", StringComparison.OrdinalIgnoreCase)) this.ExecuteNonQuery("DROP TABLE " + tableName);
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool ClearTable(string table)
        {
            try
            {
                // Any failure, such as a missing table, is reported as false instead of being
                // thrown.
                this.ExecuteNonQuery(string.Format("delete from {0};", table));
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static string EscapeValue(string value)
        {
            // Doubling each quote keeps a value inside its literal, so it's becomes it''s; null is
            // written as an empty string, not as SQL NULL.
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion

    }

}
