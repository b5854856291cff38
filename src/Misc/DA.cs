/*
 * Maps database rows onto instances of a model type T by reflection and writes instances back,
 * opening a fresh connection from the constructor's string on every call. Queries and saves run
 * stored procedures named by a prefix plus T's class name, while deletes build a text statement
 * against a table named after T. Every result, read straight from a reader or first loaded into a
 * DataTable, becomes objects by matching column names to public property names without regard to
 * case, converting a fixed set of value types on the way. save, the procedure-name get overload
 * and UserDA all end in datatableToObjects.
 */
using GravityModel.Models;
using Microsoft.Data.SqlClient;
using System.Collections.ObjectModel;
using System.Data;
using System.Reflection;

namespace GravityModel.Misc
{
    // Generic Data Access class to handle CRUD operations
    public class DA<T>
    {
        // Connection string
        private readonly string _connectionString;

        // Constructor to initialize the connection string
        public DA(string connectionString)
        {
            // Only stored here, not opened; a malformed string surfaces when the first method
            // creates a SqlConnection from it.
            _connectionString = connectionString;
        }

        /// <summary>
        /// Runs spQ_ plus T's name, so for T = Users it calls spQ_Users; an id of 0 or below sends
        /// no parameter at all, while a positive id is sent as Id. Returns an empty collection when
        /// the procedure yields no rows, and T needs a public parameterless constructor for
        /// Activator.CreateInstance.
        /// </summary>
        public ObservableCollection<T> get(int id = 0)
        {
            ObservableCollection<T> collection = new();

            using (SqlConnection sqlConnection = new(_connectionString))
            {
                using SqlCommand sqlCommand = new("spQ_" + typeof(T).Name, sqlConnection);
                sqlCommand.CommandType = CommandType.StoredProcedure;

                if (id > 0)
                    sqlCommand.Parameters.Add(new SqlParameter("Id", id));

                sqlConnection.Open();
                SqlDataReader dataReader = sqlCommand.ExecuteReader();
                // One new T per row; properties with no matching column keep whatever the
                // constructor gave them.
                while (dataReader.Read())
                {
                    T model = (T)Activator.CreateInstance(typeof(T))!; // Dynamic Model Making
                    foreach (var col in dataReader.GetColumnSchema()) // Get Column Name
                    {
                        // Case-insensitive name match, so a column USERID fills a property userid;
                        // columns with no matching property are skipped.
                        PropertyInfo? prop = typeof(T)
                            .GetProperties()
                            .FirstOrDefault(p => p.Name.Equals(col.ColumnName, StringComparison.OrdinalIgnoreCase));
                        if (prop != null)
                        {
                            var value = dataReader.GetValue(col.ColumnOrdinal!.Value);
                            // DBNull leaves the property untouched instead of writing null, which
                            // a non-nullable value type could not accept.
                            if (value != DBNull.Value)
                            {
                                // Each branch covers both the plain and the nullable property
                                // type. DayOfWeek goes through Enum.Parse on the text, so either a
                                // name such as Monday or a number works, with 3 giving Wednesday.
                                // A type not listed gets the provider value as is, so it must
                                // already match the property type or SetValue throws.
                                if (prop.PropertyType == typeof(bool) || prop.PropertyType == typeof(bool?))
                                    prop.SetValue(model, Convert.ToBoolean(value));
                                else if (prop.PropertyType == typeof(DateTime) || prop.PropertyType == typeof(DateTime?))
                                    prop.SetValue(model, Convert.ToDateTime(value));
                                else if (prop.PropertyType == typeof(DateOnly) || prop.PropertyType == typeof(DateOnly?))
                                {
                                    // Drops the time part: a value holding a date at 14:30 keeps
                                    // only the date.
                                    var dateTimeValue = Convert.ToDateTime(value);
                                    prop.SetValue(model, DateOnly.FromDateTime(dateTimeValue));
                                }
                                else if (prop.PropertyType == typeof(TimeOnly) || prop.PropertyType == typeof(TimeOnly?))
                                {
                                    // Keeps only the time of day of the converted DateTime, so any
                                    // date at 14:30 gives 14:30:00.
                                    var timeOnlyValue = Convert.ToDateTime(value);
                                    prop.SetValue(model, TimeOnly.FromDateTime(timeOnlyValue));
                                }
                                else if (prop.PropertyType == typeof(int) || prop.PropertyType == typeof(int?))
                                    prop.SetValue(model, Convert.ToInt32(value));
                                else if (prop.PropertyType == typeof(DayOfWeek) || prop.PropertyType == typeof(DayOfWeek?))
                                    prop.SetValue(model, Enum.Parse(typeof(DayOfWeek), value.ToString()!));
                                else if (prop.PropertyType == typeof(double) || prop.PropertyType == typeof(double?))
                                    prop.SetValue(model, Convert.ToDouble(value));
                                else if (prop.PropertyType == typeof(float) || prop.PropertyType == typeof(float?))
                                    prop.SetValue(model, Convert.ToSingle(value));
                                else
                                    prop.SetValue(model, value);
                            }
                        }
                    }

                    // Adding Object Model To Collection
                    collection.Add(model);
                }

                sqlConnection.Close();
            }

            return collection;
        }

        /// <summary>
        /// Same row-to-object mapping as get, but through spS_ plus T's name with a single NVarChar
        /// parameter named keyword; which rows match is decided by the procedure. Returns a List
        /// rather than an ObservableCollection.
        /// </summary>
        public List<T> search(string keyword)
        {
            List<T> collection = new();

            using (SqlConnection sqlConnection = new(_connectionString))
            {
                using SqlCommand sqlCommand = new("spS_" + typeof(T).Name, sqlConnection);
                sqlCommand.CommandType = CommandType.StoredProcedure;

                var param = new SqlParameter("keyword", SqlDbType.NVarChar) { Value = keyword };
                sqlCommand.Parameters.Add(param);

                sqlConnection.Open();
                SqlDataReader dataReader = sqlCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    T model = (T)Activator.CreateInstance(typeof(T))!; // Dynamic Model Making
                    foreach (var col in dataReader.GetColumnSchema()) // Get Column Name
                    {
                        PropertyInfo? prop = typeof(T)
                            .GetProperties()
                            .FirstOrDefault(p => p.Name.Equals(col.ColumnName, StringComparison.OrdinalIgnoreCase));
                        if (prop != null)
                        {
                            var value = dataReader.GetValue(col.ColumnOrdinal!.Value);
                            if (value != DBNull.Value)
                            {
                                // These conversions are identical to those in get and
                                // datatableToObjects; a change to one chain must be mirrored in
                                // the other two, or the same column will load differently
                                // depending on the method used.
                                if (prop.PropertyType == typeof(bool) || prop.PropertyType == typeof(bool?))
                                    prop.SetValue(model, Convert.ToBoolean(value));
                                else if (prop.PropertyType == typeof(DateTime) || prop.PropertyType == typeof(DateTime?))
                                    prop.SetValue(model, Convert.ToDateTime(value));
                                else if (prop.PropertyType == typeof(DateOnly) || prop.PropertyType == typeof(DateOnly?))
                                {
                                    var dateTimeValue = Convert.ToDateTime(value);
                                    prop.SetValue(model, DateOnly.FromDateTime(dateTimeValue));
                                }
                                else if (prop.PropertyType == typeof(TimeOnly) || prop.PropertyType == typeof(TimeOnly?))
                                {
                                    var timeOnlyValue = Convert.ToDateTime(value);
                                    prop.SetValue(model, TimeOnly.FromDateTime(timeOnlyValue));
                                }
                                else if (prop.PropertyType == typeof(int) || prop.PropertyType == typeof(int?))
                                    prop.SetValue(model, Convert.ToInt32(value));
                                else if (prop.PropertyType == typeof(DayOfWeek) || prop.PropertyType == typeof(DayOfWeek?))
                                    prop.SetValue(model, Enum.Parse(typeof(DayOfWeek), value.ToString()!));
                                else if (prop.PropertyType == typeof(double) || prop.PropertyType == typeof(double?))
                                    prop.SetValue(model, Convert.ToDouble(value));
                                else if (prop.PropertyType == typeof(float) || prop.PropertyType == typeof(float?))
                                    prop.SetValue(model, Convert.ToSingle(value));
                                else
                                    prop.SetValue(model, value);
                            }
                        }
                    }

                    // Adding Object Model To Collection
                    collection.Add(model);
                }

                sqlConnection.Close();
            }

            return collection;
        }

        /// <summary>
        /// Deletes T's rows that refer to one parent and returns the affected row count from
        /// ExecuteNonQuery, 0 when nothing matched. The column compared is named after the parent
        /// type's key property, so T's table must carry a column with exactly that name.
        /// </summary>
        public int deleteByParentId(Type parentType, int parentId)
        {
            // First throws InvalidOperationException when the type has no property with an
            // attribute named KeyAttribute; the attribute is matched by class name only, whatever
            // its namespace.
            PropertyInfo pk =
                parentType
                .GetProperties()
                .First(k => k.CustomAttributes
                .Any(ca => ca.AttributeType.Name == "KeyAttribute"));
            int AffectedRow = 0;
            // The 1 = 1 lets every condition start with and. With T named Item, a parent key
            // property GroupId and parentId 7, the text becomes delete from Item where 1 = 1  and
            // GroupId  = '7'.
            string query = "delete from " + typeof(T).Name + " where 1 = 1 ";
            query += " and " + pk.Name + "  = '" + parentId + "'";

            using (SqlConnection sqlConnection = new SqlConnection(_connectionString))
            {
                using (SqlCommand sqlCommand = new SqlCommand(query, sqlConnection))
                {
                    sqlCommand.CommandType = CommandType.Text;
                    sqlConnection.Open();

                    AffectedRow = sqlCommand.ExecuteNonQuery();
                    sqlConnection.Close();
                }
            }
            return AffectedRow;
        }

        /// <summary>
        /// Same statement shape as deleteByParentId but keyed on T's own KeyAttribute property: id
        /// 4 on T named Item with key ItemId gives delete from Item where 1 = 1  and ItemId  = '4'.
        /// The affected count is discarded, so deleting an id that does not exist raises nothing.
        /// </summary>
        public void delete(int id)
        {
            PropertyInfo pk =
                typeof(T)
                .GetProperties()
                .First(k => k.CustomAttributes
                .Any(ca => ca.AttributeType.Name == "KeyAttribute"));
            string query = "delete from " + typeof(T).Name + " where 1 = 1 ";
            query += " and " + pk.Name + "  = '" + id + "'";

            using (SqlConnection sqlConnection = new SqlConnection(_connectionString))
            {
                using (SqlCommand sqlCommand = new SqlCommand(query, sqlConnection))
                {
                    sqlCommand.CommandType = CommandType.Text;
                    sqlConnection.Open();

                    sqlCommand.ExecuteNonQuery();
                    sqlConnection.Close();
                }
            }
        }

        /// <summary>
        /// Calls spI_ plus T's name with one parameter per eligible property, then returns the
        /// first row the procedure sends back, mapped into a new T; when it returns no rows the
        /// result is default(T), which is null for a class.
        /// </summary>
        public T? save(T model)
        {
            DataTable dataTable = new();
            using (SqlConnection sqlConnection = new SqlConnection(_connectionString))
            {
                using (SqlCommand sqlCommand = new SqlCommand("spI_" + typeof(T).Name, sqlConnection))
                {
                    sqlCommand.CommandType = CommandType.StoredProcedure;
                    // A property is skipped when any of its attributes has a type name containing
                    // Not, as NotMappedAttribute does; all others become parameters named after
                    // the property, with null sent as DBNull.
                    foreach (PropertyInfo prop in typeof(T)
                        .GetProperties()
                        .Where(p => !p.CustomAttributes
                                .Any(ca =>
                                    ca.AttributeType.Name.Contains("Not")
                                    )
                            )
                        )
                    {
                        sqlCommand.Parameters.Add(new SqlParameter(prop.Name, prop.GetValue(model) ?? DBNull.Value));
                        // The DataTable gets one typed column per parameter before loading, so
                        // returned columns with those names load into them; DateOnly is held as
                        // DateTime here and turned back into DateOnly by datatableToObjects.
                        if (prop.PropertyType.Equals(typeof(DateOnly)))
                            dataTable.Columns.Add(prop.Name, typeof(DateTime));
                        else
                            dataTable.Columns.Add(prop.Name, prop.PropertyType);
                    }

                    sqlConnection.Open();
                    var SqlDataReader = sqlCommand.ExecuteReader();
                    try
                    {
                        dataTable.Load(SqlDataReader);
                    }
                    catch (Exception)
                    {

                    }

                    sqlConnection.Close();
                }
            }

            return datatableToObjects(dataTable).FirstOrDefault();
        }

        /// <summary>
        /// Runs any statement or procedure, defaulting to a stored procedure, and loads its result
        /// into a new DataTable; a null parameters array runs it without parameters.
        /// get(procedureName, parameters) and UserDA.DoLogin both go through here.
        /// </summary>
        public DataTable GetDataTable(string sqlStatement, SqlParameter[]? parameters, CommandType commandType = CommandType.StoredProcedure)
        {
            DataTable dataTable = new DataTable();
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                using (SqlCommand cmd = new SqlCommand(sqlStatement, conn))
                {
                    cmd.CommandType = commandType;
                    if (parameters != null)
                    {
                        // The parameters join this command's collection, so the same SqlParameter
                        // objects cannot be passed in again on a later call.
                        cmd.Parameters.AddRange(parameters);
                    }
                    conn.Open();
                    SqlDataReader reader = cmd.ExecuteReader();
                    dataTable.Load(reader);
                    conn.Close();
                }
            }

            return dataTable;
        }

        /// <summary>
        /// Turns each DataRow into a new T with the same name matching and conversions as get,
        /// reading values by column from the row instead of from a reader; an empty table yields an
        /// empty list.
        /// </summary>
        public List<T> datatableToObjects(DataTable dt)
        {
            List<T> collection = new();
            foreach (DataRow row in dt.Rows)
            {
                T model = (T)Activator.CreateInstance(typeof(T))!; // Dynamic Model Making
                foreach (DataColumn col in dt.Columns) // Get Column Name
                {
                    PropertyInfo? prop = typeof(T)
                        .GetProperties()
                        .FirstOrDefault(
                        p => p.Name.Equals(col.ColumnName, StringComparison.OrdinalIgnoreCase)
                        );

                    if (prop != null)
                    {
                        var value = row[col];
                        if (value != DBNull.Value)
                        {
                            if (prop.PropertyType == typeof(bool) || prop.PropertyType == typeof(bool?))
                                prop.SetValue(model, Convert.ToBoolean(value));
                            else if (prop.PropertyType == typeof(DateTime) || prop.PropertyType == typeof(DateTime?))
                                prop.SetValue(model, Convert.ToDateTime(value));
                            else if (prop.PropertyType == typeof(DateOnly) || prop.PropertyType == typeof(DateOnly?))
                            {
                                var dateTimeValue = Convert.ToDateTime(value);
                                prop.SetValue(model, DateOnly.FromDateTime(dateTimeValue));
                            }
                            else if (prop.PropertyType == typeof(TimeOnly) || prop.PropertyType == typeof(TimeOnly?))
                            {
                                var timeOnlyValue = Convert.ToDateTime(value);
                                prop.SetValue(model, TimeOnly.FromDateTime(timeOnlyValue));
                            }
                            else if (prop.PropertyType == typeof(int) || prop.PropertyType == typeof(int?))
                                prop.SetValue(model, Convert.ToInt32(value));
                            else if (prop.PropertyType == typeof(DayOfWeek) || prop.PropertyType == typeof(DayOfWeek?))
                                prop.SetValue(model, Enum.Parse(typeof(DayOfWeek), value.ToString()!));
                            else if (prop.PropertyType == typeof(double) || prop.PropertyType == typeof(double?))
                                prop.SetValue(model, Convert.ToDouble(value));
                            else if (prop.PropertyType == typeof(float) || prop.PropertyType == typeof(float?))
                                prop.SetValue(model, Convert.ToSingle(value));
                            else
                                prop.SetValue(model, value);
                        }
                    }
                }
                collection.Add(model);
            }
            return collection;
        }

        /// <summary>
        /// Runs a named procedure with caller-supplied parameters and maps the result; unlike
        /// get(int), the procedure name is not derived from T.
        /// </summary>
        public List<T> get(string procedureName, SqlParameter[] parameters)
        {
            DataTable dataTable = GetDataTable(procedureName, parameters, CommandType.StoredProcedure);
            return datatableToObjects(dataTable);
        }
    }
}
