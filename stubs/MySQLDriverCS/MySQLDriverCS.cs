// Replacement for the MySQLDriverCS driver (not served by any registry). Only the members that
// FENLETEC calls are here; each one hands the work on to MySql.Data.
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace MySQLDriverCS
{
    public class MySQLException : Exception
    {
        public MySQLException(string message, Exception inner) : base(message, inner) { }
    }

    public class MySQLConnection
    {
        private readonly string connectionString;
        internal readonly MySqlConnection Inner;

        /// <summary>
        /// Takes the driver's format: Data Source=db;Password=..;User ID=..;Location=server;Port=..;
        /// Extended Properties="";CharSet=..;[Connection Timeout=..;]
        /// </summary>
        public MySQLConnection(string connectionString)
        {
            this.connectionString = connectionString;
            MySqlConnectionStringBuilder b = new MySqlConnectionStringBuilder();
            foreach (string part in connectionString.Split(';'))
            {
                int eq = part.IndexOf('=');
                if (eq < 0) continue;
                string value = part.Substring(eq + 1);
                switch (part.Substring(0, eq).Trim().ToLowerInvariant())
                {
                    case "data source": b.Database = value; break;
                    case "password": b.Password = value; break;
                    case "user id": b.UserID = value; break;
                    case "location": b.Server = value; break;
                    case "port": b.Port = uint.Parse(value); break;
                    case "charset": b.CharacterSet = value; break;
                    case "connection timeout": b.ConnectionTimeout = uint.Parse(value); break;
                }
            }
            b.SslMode = MySqlSslMode.Disabled;
            b.AllowUserVariables = true;
            Inner = new MySqlConnection(b.ConnectionString);
        }

        public string ConnectionString { get { return connectionString; } }

        public ConnectionState State { get { return Inner.State; } }

        public void Open()
        {
            try { Inner.Open(); }
            catch (MySqlException ex) { throw new MySQLException(ex.Message, ex); }
        }

        public void Close() { Inner.Close(); }
    }

    public class MySQLCommand
    {
        private readonly MySqlCommand inner;

        public MySQLCommand(string sql, MySQLConnection connection)
        {
            inner = new MySqlCommand(sql, connection.Inner);
        }

        public MySqlParameterCollection Parameters { get { return inner.Parameters; } }

        public int ExecuteNonQuery() { return inner.ExecuteNonQuery(); }

        public object ExecuteScalar() { return inner.ExecuteScalar(); }

        /// <summary>
        /// The driver reads the whole result at once, so several readers may stay open on one
        /// connection; this copy keeps that.
        /// </summary>
        public MySQLDataReader ExecuteReaderEx()
        {
            DataTable table = new DataTable();
            using (MySqlDataReader reader = inner.ExecuteReader())
            {
                table.Load(reader);
            }
            return new MySQLDataReader(table.CreateDataReader());
        }
    }

    public class MySQLDataReader
    {
        private readonly DataTableReader inner;

        internal MySQLDataReader(DataTableReader inner) { this.inner = inner; }

        public bool Read() { return inner.Read(); }

        public object this[string name] { get { return inner[name]; } }

        public int GetOrdinal(string name) { return inner.GetOrdinal(name); }

        public int GetInt32(int i) { return Convert.ToInt32(inner.GetValue(i)); }

        public void Close() { inner.Close(); }
    }

    public class MySQLDataAdapter
    {
        private readonly MySqlDataAdapter inner;

        public MySQLDataAdapter(string sql, MySQLConnection connection)
        {
            inner = new MySqlDataAdapter(sql, connection.Inner);
        }

        public int Fill(DataTable table) { return inner.Fill(table); }

        public int Fill(DataSet set) { return inner.Fill(set); }
    }
}
