/*
 * Runs raw SQL against the connection string of MySession.CurrentCompany, so that company must be
 * set before any method here is called; the type parameter T is never used. It fills DataSets and
 * DataTables, reads a seven-column project table from SQL or from TAZ2.csv, writes single cells
 * into OD_Matrix, builds OD_iteration with one decimal column per destination, and compares column
 * sums of OD_iteration with target values. Company, Users and the static MySession defined
 * alongside carry the current user and company between calls.
 */
using Microsoft.Data.SqlClient;
using System.Collections;
using System.Data;
using System.Diagnostics;

namespace GravityModel.Models
{
    // Generic Data Access class to handle CRUD operations
    public class DA<T>
    {
        // ------ WE NEED [CONNECTIONSTRING, COMMAND, READER] ------

        public DataSet SelectSet(string SQLSyntx, string tableName)
        {
            // "WHEN WE USE [IDisposable] IMPL. (LIKE SQL CONNECTIONS), WE USE [using] KEYWORD
            // AUTOMATICALLITY CALLS [Dispose] AT THE END OF THE CODE"

            // WORSE DOING: connection.Open(); _ AND IF AN ERROR EVENT, THE CONNECTION WILL BE OPEN [NEVER CLOSED]
            SqlConnection sqlConnection;
            // The using block disposes the connection; the adapter opens and closes it itself
            // during Fill, so no explicit Open is needed.
            using (sqlConnection = new SqlConnection())
            {
                DataSet DSet = new DataSet();
                // we need a connection string + sql command + load data into a data set

                sqlConnection.ConnectionString = MySession.CurrentCompany.ConnectionString;

                using (SqlCommand sqlCommand = new SqlCommand(SQLSyntx, sqlConnection))
                {
                    // create a data adaptor
                    using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand))
                    {
                        // Fill adds a table with the given name to the new DataSet; TestError
                        // reads it back through Tables[0].
                        sqlDataAdapter.Fill(DSet, tableName);
                    }
                }
                return DSet;
            }
        }

        /// <summary>
        /// Returns a table with seven string columns: a null SQLSyntx reads TAZ2.csv from the
        /// application's startup folder, and any other value is run as a query. On any exception
        /// the user sees a message box and the rows read so far are still returned.
        /// </summary>
        public DataTable Basictable(string SQLSyntx)
        {
            DataTable dt = new DataTable();

            SqlConnection sqlConnection = new SqlConnection();
            sqlConnection.ConnectionString = MySession.CurrentCompany.ConnectionString;

            // The columns exist before either source loads, so every CSV field stays text.
            dt.Columns.Add("Project_ID", typeof(string));
            dt.Columns.Add("Project_Name", typeof(string));
            dt.Columns.Add("District_Name", typeof(string));
            dt.Columns.Add("zone_Number", typeof(string));
            dt.Columns.Add("Origin_Value", typeof(string));
            dt.Columns.Add("Destination_Value", typeof(string));
            dt.Columns.Add("Station_No", typeof(string));

            try
            {
                if (SQLSyntx == null)
                {
                    DataRow dr;

                    string datasetpath = Application.StartupPath;
                    // Check whether the directory already exists
                    if (!Directory.Exists(datasetpath))
                    {
                        // Create the directory
                        Directory.CreateDirectory(datasetpath);
                    }

                    string tazfile = Path.Combine(datasetpath, "TAZ2.csv");
                    using (StreamReader sr = new StreamReader(tazfile))
                    {
                        string line;
                        while ((line = sr.ReadLine()) != null)
                        {
                            dr = dt.NewRow();
                            // A line whose first field is Project_ID is treated as the header and
                            // skipped; every other line needs at least seven comma-separated
                            // fields or the index throws and ends the read.
                            if (line.Split(',')[0] != "Project_ID")
                            {
                                dr["Project_ID"] = line.Split(',')[0];
                                dr["Project_Name"] = line.Split(',')[1];
                                dr["District_Name"] = line.Split(',')[2];
                                dr["zone_Number"] = line.Split(',')[3];
                                dr["Origin_Value"] = line.Split(',')[4];
                                dr["Destination_Value"] = line.Split(',')[5];
                                dr["Station_No"] = line.Split(',')[6];
                                dt.Rows.Add(dr); //add other rows
                            }
                        }
                    }
                }
                else if (SQLSyntx != null)
                {
                    using (SqlCommand sqlCommand = new SqlCommand(SQLSyntx, sqlConnection))
                    {
                        using (SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sqlCommand))
                        {
                            // Fill opens and closes the connection itself; result columns named
                            // like the seven fill them, and columns with other names are added
                            // beside them.
                            sqlDataAdapter.Fill(dt);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("CSV table or Database has unverified format !! please check data inside table. Please check data schema!! \nerror:" + ex.Message);
            }
            return dt;
        }

        public void Inserttable(int ProjectID, string PrjctNme, string DstrctNme, int ZoneNo, int OriginNo, int destNo, double OD_Trips)
        {
            using SqlConnection sqlConnection = new SqlConnection();
            sqlConnection.ConnectionString = MySession.CurrentCompany.ConnectionString;
            sqlConnection.Open();

            string queryString = "INSERT INTO OD_Matrix (Project_ID, Project_Name, District_Name, Origin_Number,"
           + "Destination" + destNo + ") VALUES (@Project_ID, @ProjectName, @DistrictName, @OriginNumber, @Destination" + destNo + ")";

            SqlCommand command = new SqlCommand();

            SqlParameter Project_ID = new SqlParameter("@Project_ID", SqlDbType.Int);
            Project_ID.Value = ProjectID;
            command.Parameters.Add(Project_ID);

            SqlParameter ProjectName = new SqlParameter("@ProjectName", SqlDbType.NVarChar);
            ProjectName.Value = PrjctNme;
            command.Parameters.Add(ProjectName);

            SqlParameter DistrictName = new SqlParameter("@DistrictName", SqlDbType.NVarChar);
            DistrictName.Value = DstrctNme;
            command.Parameters.Add(DistrictName);

            SqlParameter OriginNumber = new SqlParameter("@OriginNumber", SqlDbType.Int);
            OriginNumber.Value = OriginNo;
            command.Parameters.Add(OriginNumber);

            // Typed Decimal, so the double is sent as a decimal value.
            SqlParameter Destination = new SqlParameter("@Destination" + destNo, SqlDbType.Decimal);
            Destination.Value = OD_Trips;
            command.Parameters.Add(Destination);

            command.CommandText = queryString;
            command.Connection = sqlConnection;
            command.CommandType = CommandType.Text;
            Debug.WriteLine("Command =" + command.CommandText);
            // ExecuteReader runs the insert; the reader is closed at once because an INSERT
            // returns no rows.
            SqlDataReader sqlDataReader = command.ExecuteReader();
            sqlDataReader.Close();
            sqlConnection.Close();
        }

        /// <summary>
        /// Builds OD_iteration with Origin_Number plus DestsNo decimal(18,3) columns numbered from
        /// 1: DestsNo 2 gives CREATE TABLE OD_iteration (Origin_Number int NOT NULL  , Destination1
        /// decimal(18,3), Destination2 decimal(18,3) ); while 0 or less gives only Origin_Number.
        /// </summary>
        public void CreateTable(int DestsNo)
        {
            using SqlConnection sqlConnection = new SqlConnection();
            SqlCommand sqlCommand = new SqlCommand();
            string Flds = "";

            sqlConnection.ConnectionString = MySession.CurrentCompany.ConnectionString;
            sqlConnection.Open();

            string SQLSyntx = "CREATE TABLE OD_iteration (Origin_Number int NOT NULL  ";
            for (int i = 1; i <= DestsNo; i++)
            {
                Flds = Flds + ", Destination" + i + " decimal(18,3)";
            }
            SQLSyntx = SQLSyntx + Flds + " );";

            Debug.WriteLine("SQLSyntx =" + SQLSyntx);

            sqlCommand.CommandText = SQLSyntx;
            sqlCommand.Connection = sqlConnection;
            sqlCommand.CommandType = CommandType.Text;

            sqlCommand.ExecuteReader();
            sqlConnection.Close();
        }

        /// <summary>
        /// Returns a single cell rather than a total: the value at row OriginNo and column index
        /// DestNo of Column's table, or 0 when the cell is empty or the column's name does not
        /// start with DestSum in any case. Column only supplies the table and the name test, so
        /// OriginNo 0 with DestNo 2 reads the third column of the first row whatever Column is.
        /// </summary>
        public double GetRowSum(int OriginNo, int DestNo, DataColumn Column)
        {
            double D1Sumonly = 0;

            Debug.WriteLine("OriginNo =" + OriginNo.ToString() + " DestNo=" + DestNo.ToString() + " ColumnName=" + Column.ColumnName);
            if (!string.IsNullOrEmpty(Column.ColumnName) && !string.IsNullOrEmpty(Column.Table.Rows[OriginNo][DestNo].ToString())
                && Column.ColumnName.StartsWith("DestSum", StringComparison.OrdinalIgnoreCase))
            {
                D1Sumonly += Convert.ToDouble(Column.Table.Rows[OriginNo][DestNo].ToString()); //Destiny Sum per origin D+n for n <= Dest Count
            }

            return D1Sumonly;
        }

        /// <summary>
        /// Same result as GetRowSum, without the debug output or the empty-name test.
        /// </summary>
        public double GetRowSumLop(int OriginNo, int DestNo, DataColumn Column)
        {
            double D1Sumonly = 0;

            if (!string.IsNullOrEmpty(Column.Table.Rows[OriginNo][DestNo].ToString())
                && Column.ColumnName.StartsWith("DestSum", StringComparison.OrdinalIgnoreCase))
            {
                D1Sumonly += Convert.ToDouble(Column.Table.Rows[OriginNo][DestNo].ToString()); //Destiny Sum per origin D+n for n <= Dest Count
            }

            return D1Sumonly;
        }

        /// <summary>
        /// Executes the given text as a non-query after writing it to debug output; nothing limits
        /// which statement it runs.
        /// </summary>
        public void InsertTripsValue(string SQLSyntx)
        {
            using SqlConnection sqlConnection = new SqlConnection();
            sqlConnection.ConnectionString = MySession.CurrentCompany.ConnectionString;

            using (SqlCommand cmd = new SqlCommand(SQLSyntx, sqlConnection))
            {
                sqlConnection.Open();
                Debug.Write(SQLSyntx);
                cmd.ExecuteNonQuery();
            }
            sqlConnection.Close();
        }

        /// <summary>
        /// Drops OD_iteration, so that CreateTable can create it again, and empties OD_Matrix in one
        /// batch.
        /// </summary>
        public void ResetData()
        {
            using SqlConnection sqlConnection = new SqlConnection();
            sqlConnection.ConnectionString = MySession.CurrentCompany.ConnectionString;

            using (SqlCommand cmd = new SqlCommand("drop table OD_iteration; delete from OD_Matrix", sqlConnection))
            {
                sqlConnection.Open();
                cmd.ExecuteNonQuery();
            }
            sqlConnection.Close();
        }

        /// <summary>
        /// Sums Destination1 to Destination5 of OD_iteration, so those five columns must exist, and
        /// returns the average signed relative error of the sums against DestsArray. Only the first
        /// OrgnArray.Count sums are compared, so that count must not exceed five or the length of
        /// DestsArray.
        /// </summary>
        public double TestError(ArrayList OrgnArray, ArrayList DestsArray)
        {
            string SQLSyntx = "select sum(Destination1) as DestSum1, sum(Destination2) as DestSum2, " +
           "sum(Destination3) as DestSum3, sum(Destination4) as DestSum4, " +
            "sum(Destination5) as DestSum5 from OD_iteration";

            DataTable selectedSet = SelectSet(SQLSyntx, "OD_iteration").Tables[0];

            //Variables for Calculation
            double Diff = 0, ErrorPrcntg = 0;

            for (int line = 0; line < OrgnArray.Count; line++)
            {
                Debug.WriteLine("next dset sum.Count=" + Convert.ToDouble(selectedSet.Rows[0][line].ToString()));
                // Sums of 110 and 90 against targets of 100 and 100 give +0.1 and -0.1, which
                // average to 0, so overshoots and undershoots cancel out; a target of 0 makes the
                // term infinite or NaN.
                Diff = (Convert.ToDouble(selectedSet.Rows[0][line].ToString()) - Convert.ToDouble(DestsArray[line].ToString())) / Convert.ToDouble(DestsArray[line].ToString());
                ErrorPrcntg += Diff;
            }

            // An empty OrgnArray gives 0 divided by 0, which returns NaN.
            ErrorPrcntg = ErrorPrcntg / OrgnArray.Count;

            return ErrorPrcntg;
        }
    }

    /// <summary>
    /// The ConnectionString here is the one every Models.DA method opens.
    /// </summary>
    public class Company
    {
        public int CompanyId { get; set; }
        public string CompanyName { get; set; }
        public bool Gravity { get; set; }
        public bool TrafficCount { get; set; }
        public bool Trip { get; set; }
        public bool QMS { get; set; }
        public bool Translate { get; set; }

        public string ConnectionString { get; set; }
    }

    /// <summary>
    /// Static state shared by every caller in the process: CurrentCompany must be assigned before
    /// any Models.DA call, because each call reads its connection string, and it stays until it is
    /// replaced.
    /// </summary>
    public static class MySession    {
        public const int TRIALS = 3;

        public static string MainConnectionString
        {
            // Read from the application configuration on every access; a missing
            // MainConnectionString entry makes the lookup return null, and this access then throws
            // NullReferenceException.
            get { return System.Configuration.ConfigurationManager.ConnectionStrings["MainConnectionString"].ConnectionString; }
        }

        public static Users CurrentUser { get; set; }
        public static Company CurrentCompany { get; set; }
    }

    /// <summary>
    /// Filled by the Misc.DA mapper, which matches column names to these properties without regard
    /// to case; mobile and pass share their names with the parameters UserDA.DoLogin sends.
    /// </summary>
    public class Users
    {
        public int userid { get; set; }
        public string username { get; set; }

        public string dbserver { get; set; }

        public string dbname { get; set; }

        public string dbuser { get; set; }

        public string dbpass { get; set; }

        public string nots { get; set; }

        public string email { get; set; }

        public int CompanyID { get; set; }

        public string mobile { get; set; }

        public string pass { get; set; }

        public int GravityTrials { get; set; }
    }
}
