// Stand-in for Microsoft.Data.SqlClient, which can't reach a SQL Server here nor run under Mono on
// Linux. It keeps the names and the members that the program calls and hands every call on to
// MySqlConnector, so the program talks to MariaDB. The connection string passes through unchanged.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Common;
using MySqlConnector;

namespace Microsoft.Data.SqlClient
{
    public sealed class SqlConnection : IDisposable
    {
        internal readonly MySqlConnection Inner = new MySqlConnection();

        public SqlConnection() { }

        public SqlConnection(string connectionString) => ConnectionString = connectionString;

        public string ConnectionString
        {
            get => Inner.ConnectionString;
            set => Inner.ConnectionString = value;
        }

        public void Open() => Inner.Open();

        public void Close() => Inner.Close();

        public void Dispose() => Inner.Dispose();
    }

    public sealed class SqlParameter
    {
        internal readonly MySqlParameter Inner;

        public SqlParameter(string parameterName, object value) => Inner = new MySqlParameter(parameterName, value);

        // The value is set afterwards; MySqlConnector takes the type from it.
        public SqlParameter(string parameterName, SqlDbType dbType) => Inner = new MySqlParameter { ParameterName = parameterName };

        public object Value
        {
            get => Inner.Value;
            set => Inner.Value = value;
        }
    }

    public sealed class SqlParameterCollection
    {
        private readonly MySqlParameterCollection _inner;

        internal SqlParameterCollection(MySqlParameterCollection inner) => _inner = inner;

        /// <summary>
        /// Unlike SqlClient, which throws ArgumentNullException for a null parameter, a null here
        /// fails with a NullReferenceException on value.Inner.
        /// </summary>
        public SqlParameter Add(SqlParameter value)
        {
            _inner.Add(value.Inner);
            return value;
        }

        public void AddRange(SqlParameter[] values)
        {
            foreach (SqlParameter value in values)
                Add(value);
        }
    }

    public sealed class SqlCommand : IDisposable
    {
        internal readonly MySqlCommand Inner = new MySqlCommand();
        private SqlConnection _connection;

        public SqlCommand() => Parameters = new SqlParameterCollection(Inner.Parameters);

        public SqlCommand(string cmdText, SqlConnection connection) : this()
        {
            CommandText = cmdText;
            Connection = connection;
        }

        public string CommandText
        {
            get => Inner.CommandText;
            set => Inner.CommandText = value;
        }

        public CommandType CommandType
        {
            get => Inner.CommandType;
            set => Inner.CommandType = value;
        }

        public SqlConnection Connection
        {
            get => _connection;
            set
            {
                _connection = value;
                Inner.Connection = value?.Inner;
            }
        }

        public SqlParameterCollection Parameters { get; }

        public SqlDataReader ExecuteReader() => new SqlDataReader(Inner.ExecuteReader());

        public int ExecuteNonQuery() => Inner.ExecuteNonQuery();

        public void Dispose() => Inner.Dispose();
    }

    public sealed class SqlDataReader : DbDataReader
    {
        private readonly MySqlDataReader _inner;

        internal SqlDataReader(MySqlDataReader inner) => _inner = inner;

        public ReadOnlyCollection<DbColumn> GetColumnSchema() => _inner.GetColumnSchema();

        public override DataTable GetSchemaTable() => _inner.GetSchemaTable();
        public override void Close() => _inner.Close();
        public override bool Read() => _inner.Read();
        public override bool NextResult() => _inner.NextResult();
        public override object GetValue(int ordinal) => _inner.GetValue(ordinal);
        public override int GetValues(object[] values) => _inner.GetValues(values);
        public override string GetName(int ordinal) => _inner.GetName(ordinal);
        public override int GetOrdinal(string name) => _inner.GetOrdinal(name);
        public override string GetDataTypeName(int ordinal) => _inner.GetDataTypeName(ordinal);
        public override Type GetFieldType(int ordinal) => _inner.GetFieldType(ordinal);
        public override bool IsDBNull(int ordinal) => _inner.IsDBNull(ordinal);
        public override bool GetBoolean(int ordinal) => _inner.GetBoolean(ordinal);
        public override byte GetByte(int ordinal) => _inner.GetByte(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => _inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => _inner.GetChar(ordinal);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => _inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override DateTime GetDateTime(int ordinal) => _inner.GetDateTime(ordinal);
        public override decimal GetDecimal(int ordinal) => _inner.GetDecimal(ordinal);
        public override double GetDouble(int ordinal) => _inner.GetDouble(ordinal);
        public override float GetFloat(int ordinal) => _inner.GetFloat(ordinal);
        public override Guid GetGuid(int ordinal) => _inner.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => _inner.GetInt16(ordinal);
        public override int GetInt32(int ordinal) => _inner.GetInt32(ordinal);
        public override long GetInt64(int ordinal) => _inner.GetInt64(ordinal);
        public override string GetString(int ordinal) => _inner.GetString(ordinal);
        public override IEnumerator GetEnumerator() => ((IEnumerable)_inner).GetEnumerator();
        public override object this[int ordinal] => _inner[ordinal];
        public override object this[string name] => _inner[name];
        public override int Depth => _inner.Depth;
        public override int FieldCount => _inner.FieldCount;
        public override bool HasRows => _inner.HasRows;
        public override bool IsClosed => _inner.IsClosed;
        public override int RecordsAffected => _inner.RecordsAffected;
    }

    public sealed class SqlDataAdapter : IDisposable
    {
        private readonly MySqlDataAdapter _inner;

        /// <summary>
        /// A null selectCommand throws NullReferenceException here, whereas SqlClient's constructor
        /// accepts null and leaves SelectCommand unset.
        /// </summary>
        public SqlDataAdapter(SqlCommand selectCommand) => _inner = new MySqlDataAdapter(selectCommand.Inner);

        public int Fill(DataSet dataSet, string srcTable) => _inner.Fill(dataSet, srcTable);

        public int Fill(DataTable dataTable) => _inner.Fill(dataTable);

        public void Dispose() => _inner.Dispose();
    }
}
