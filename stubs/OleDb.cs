// Stand-in for System.Data.OleDb over the Jet engine, which Mono does not have: the members the
// program calls, handing on to SQLite through Mono.Data.Sqlite. Compiled into the program, so these
// types win over System.Data's. The Data Source of the connection string names the SQLite file.
using System;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType { VarWChar, LongVarWChar }

    public class OleDbConnection : IDisposable
    {
        internal SqliteConnection Sqlite = new SqliteConnection();
        private string connectionString = "";

        public string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value;
                var builder = new DbConnectionStringBuilder { ConnectionString = value };
                // Only Data Source is kept; Provider and every other key are dropped, whereas
                // System.Data.OleDb loads the provider the string names. A string without Data
                // Source throws ArgumentException from the builder.
                Sqlite.ConnectionString = "Data Source=" + ((string)builder["Data Source"]).Replace('\\', '/');
            }
        }

        public ConnectionState State { get { return Sqlite.State; } }
        public void Open() { Sqlite.Open(); }
        public void Close() { Sqlite.Close(); }
        public void Dispose() { Sqlite.Dispose(); }
        public OleDbCommand CreateCommand() { return new OleDbCommand("", this); }
    }

    public class OleDbParameter
    {
        internal SqliteParameter Sqlite = new SqliteParameter();
        public object Value { get { return Sqlite.Value; } set { Sqlite.Value = value; } }
    }

    public class OleDbParameterCollection
    {
        private readonly SqliteParameterCollection parameters;
        internal OleDbParameterCollection(SqliteParameterCollection parameters) { this.parameters = parameters; }

        // ? markers bind in the order the parameters were added, whatever their names.
        public OleDbParameter AddWithValue(string name, object value)
        {
            var p = new OleDbParameter { Value = value };
            parameters.Add(p.Sqlite);
            return p;
        }

        public OleDbParameter Add(string name, OleDbType type)
        {
            // The type is ignored and the parameter starts with a null value, unlike
            // System.Data.OleDb, where Add sets the parameter's OleDbType.
            return AddWithValue(name, null);
        }

        public void Clear() { parameters.Clear(); }
    }

    public class OleDbCommand
    {
        private readonly SqliteCommand command;
        public OleDbParameterCollection Parameters { get; }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            command = new SqliteCommand(commandText, connection.Sqlite);
            Parameters = new OleDbParameterCollection(command.Parameters);
        }

        public string CommandText { get { return command.CommandText; } set { command.CommandText = value; } }
        public int ExecuteNonQuery() { return command.ExecuteNonQuery(); }
    }

    public class OleDbDataAdapter
    {
        private readonly SqliteDataAdapter adapter;
        public OleDbDataAdapter(string selectCommandText, OleDbConnection connection)
        {
            adapter = new SqliteDataAdapter(selectCommandText, connection.Sqlite);
        }
        public int Fill(DataTable dataTable) { return adapter.Fill(dataTable); }
    }
}
