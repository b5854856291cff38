/*
 * Runs a gravity trip model in three stages that pass data to each other through database tables
 * and share one data-access field. ODMatrix_Assign scales each zone's origin and destination
 * values by the static KFactor. It then combines every origin–destination pair over the scaled
 * destination total and inserts each result into OD_Matrix. GravityIteration1 reads per-origin
 * column totals back from OD_Matrix, calls CreateTable, inserts off-diagonal trips into
 * OD_iteration and stores a rounded standard error in TrafficEntities.StandardErr.
 * GravityIteration2 rereads OD_iteration and rewrites its cells from the same formula. The stages
 * must run in that order, and the progress bar is sized by the first stage and advanced by the
 * first two.
 */
using System.Collections;
using System.Data;
using GravityModel.Models;
using System.Diagnostics;
using System.Windows.Forms;
using TrafficModel1.Models;

namespace GravityModel
{
    public class GravityModel
    {
        /// <summary>
        /// One instance serves every query, insert and error calculation made by the three methods
        /// below.
        /// </summary>
        readonly DA<TrafficEntities> DataAccess = new DA<TrafficEntities>();
        /// <summary>
        /// Gravity model for the transportation industry.
        /// The origin and destination values of every zone are weighted by the K-factor,
        /// combined into OD trips (origin value * destination value / sum of destination values)
        /// and stored in the OD_Matrix.
        /// </summary>
        /// <param name="DT">zone data with origin and destination values</param>
        /// <param name="progressBar">the growing bar</param>
        public void ODMatrix_Assign(DataTable DT, ProgressBar progressBar)
        {
            // Any exception raised while reading or inserting, such as a missing column or a
            // non-numeric cell, ends the method at that point and is shown in a message box
            // instead of reaching the caller.
            try
            {
                DataSet ds = new DataSet();

                // Values are kept as raw strings in row order and are converted and weighted only
                // in the pair loop, so blank cells are skipped and a value's list position becomes
                // its 1-based origin or destination number.
                ArrayList originCounts = new ArrayList();
                ArrayList DestinCounts = new ArrayList();
                double origSum = 0;
                double destSum = 0;
                double ODTrips = 0;
                int projectId = 0;
                string projectName = "", districtName = "";
                int zoneNumber = 0;


                // Add throws ArgumentException if DT already belongs to another DataSet, and the
                // catch below reports it.
                ds.Tables.Add(DT);

                // Because the columns are scanned instead of read by name, the order of
                // Origin_Value and Destination_Value in DT does not matter, and each of them walks
                // every row once.
                foreach (DataColumn column in ds.Tables[0].Columns)
                {
                    if (column.ColumnName == "Origin_Value")
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            if (!String.IsNullOrEmpty(row[column.ColumnName].ToString()))
                            {
                                // Each non-empty origin row overwrites these fields, so every
                                // insert below carries the project, district and zone of the last
                                // such row.
                                projectId = Convert.ToInt32(row["Project_ID"]);
                                projectName = row["Project_Name"].ToString();
                                districtName = row["District_Name"].ToString();
                                zoneNumber = Convert.ToInt32(row["Zone_Number"]);
                                Debug.WriteLine(" DistrictName: " + districtName +
                                                "\n ZoneNumber: " + zoneNumber);
                                originCounts.Add(row[column.ColumnName].ToString());
                                Debug.WriteLine($"KFactor set to here: {TrafficEntities.KFactor}");
                                origSum += Math.Round(Convert.ToDouble(row[column.ColumnName].ToString()) * TrafficEntities.KFactor, 3);
                            }
                        }
                    }
                    else if (column.ColumnName == "Destination_Value")
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            if (!String.IsNullOrEmpty(row[column.ColumnName].ToString()))
                            {
                                DestinCounts.Add(row[column.ColumnName].ToString());
                                // destSum is the shared denominator, built from each destination
                                // value times KFactor, rounded to three places. With KFactor 0.065
                                // and destinations 200 and 300, destSum is 13 + 19.5 = 32.5.
                                destSum += Math.Round(Convert.ToDouble(row[column.ColumnName].ToString()) * TrafficEntities.KFactor, 3);
                                Debug.WriteLine("DestSum row String: " + column.ColumnName);
                                Debug.WriteLine("row destin val: " + row[column.ColumnName].ToString());
                            }
                        }
                    }
                }
                // The range is twice the pair count, so GravityIteration1 can keep advancing the
                // same bar after the n*m steps taken here. Each run starts the bar at 0.
                progressBar.Maximum = originCounts.Count * DestinCounts.Count * 2;
                progressBar.Value = 0;
                for (int i = 1; i <= originCounts.Count; i++)
                {
                    for (int j = 1; j <= DestinCounts.Count; j++)
                    {
                        progressBar.Value += 1;
                        //To figure out the k, o, or any OD characteristic values relatively.
                        //Then Plug them into the gravity model to get ODTrips
                        double OrigValue = Convert.ToDouble(originCounts[i - 1]) * TrafficEntities.KFactor;
                        double DestValue = Convert.ToDouble(DestinCounts[j - 1]) * TrafficEntities.KFactor;
                        // Origin 100 against destination 200 gives 6.5 * 13 / 32.5 = 2.6. If
                        // destSum is 0, the double division yields NaN or infinity instead of
                        // throwing.
                        ODTrips = Math.Round((OrigValue * DestValue) / destSum, 3);
                        // i and j are passed 1-based, matching the loop bounds, and one insert is
                        // issued per pair, n*m in total.
                        DataAccess.Inserttable(projectId, projectName, districtName, zoneNumber, i, j, ODTrips);
                        Debug.WriteLine("GravityTrips row String: " + ODTrips.ToString());
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("Error during Execute OD Model !! Please check data format!! " + "\n" +
                                "error:" + exc.Message);
            }
        }
        /// <summary>
        /// Iter1 gives origin and destination trips after first iteration
        /// from the trip counts that ODMatrix_Assign stored in the OD_Matrix table,
        /// writes them into OD_iteration and sets the standard error.
        /// parameter: ProgressBar
        /// </summary>
        /// <param name="progressBar"></param>
        public void GravityIteration1(ProgressBar progressBar)
        {
            // index counts the DestSum columns processed so far and rowNum counts the non-empty
            // cells in the current column; both are handed to GetRowSum.
            int index = 0;
            int rowNum = 0;
            DataSet ds = new DataSet();
            double sum, destSum;
            sum = destSum = 0;
            ArrayList TripsCountsOrig = new ArrayList();
            ArrayList TripsCountsDestn = new ArrayList();
            int origNum = 0;
            // Returns one row per Origin_Number with the five destination columns summed, and the
            // aliases let the column loop find them by their DestSum prefix.
            ds = DataAccess.SelectSet(
                "select Origin_Number,sum(Destination1) as DestSum1,sum(Destination2) as DestSum2,sum(Destination3) as DestSum3,sum(Destination4) as DestSum4,sum(Destination5) as DestSum5 from OD_Matrix group by Origin_Number",
                "OD_Matrix");

            foreach (DataColumn column in ds.Tables["OD_Matrix"].Columns)
            {
                if (column.ColumnName == "Origin_Number")
                {
                    // Only the first group's Origin_Number is kept, and the rows inserted below
                    // are numbered upward from it one by one. With no rows, this indexer throws,
                    // and this method has no catch.
                    origNum = Convert.ToInt32(column.Table.Rows[0][column.ColumnName].ToString());
                }
                if (!String.IsNullOrEmpty(column.ColumnName) && column.ColumnName.StartsWith("DestSum", StringComparison.OrdinalIgnoreCase))
                {
                    sum = destSum = 0;
                    rowNum = 0;
                    foreach (DataRow row in ds.Tables["OD_Matrix"].Rows)
                    {
                        // Advances the bar shared with ODMatrix_Assign once for each row of each
                        // DestSum column.
                        progressBar.Value += 1;
                        {
                            // DBNull cells turn into an empty string, so this test skips them as
                            // well as nulls.
                            if (row[column.ColumnName] != null && !String.IsNullOrEmpty(row[column.ColumnName].ToString()))
                            {
                                rowNum += 1;
                                sum += DataAccess.GetRowSum(index, rowNum, column);
                                destSum += Convert.ToDouble(row[column.ColumnName].ToString());
                            }
                        }
                    }
                    {
                        Debug.WriteLine("DestSum: " + destSum.ToString());
                        // Each DestSum column adds exactly one entry to each list in column order,
                        // so entry k of both lists belongs to column k.
                        TripsCountsDestn.Add(destSum);

                        index += 1;

                        TripsCountsOrig.Add(sum);
                        Debug.WriteLine("OriginSum: " + sum.ToString());

                    }
                }
            }


            // At this point rowNum holds the non-empty count of the last DestSum column processed.
            DataAccess.CreateTable(rowNum);

            // TotalTrips totals the destination column sums and is the denominator below. Both
            // lists always have equal length because they are filled together.
            double TotalTrips = 0;
            for (int j = 1; j <= TripsCountsOrig.Count; j++)
            {

                TotalTrips += Math.Round(Convert.ToDouble(TripsCountsDestn[j - 1]), 3);

            }

            string totalInsertInto = "";
            string tempStr1 = "";
            string tempStr2 = "";
            string tempStr3 = "";
            // Convert.ToInt32 rounds to the nearest whole number with ties to even, so 6.5 becomes
            // 6 and 7.5 becomes 8. If TotalTrips is 0, the quotient is NaN or infinite and the
            // conversion throws OverflowException.
            int ODTrips = 0;

            for (int i = 0; i < TripsCountsOrig.Count; i++)
            {
                tempStr1 = " insert into OD_iteration (Origin_Number ";
                tempStr2 = "";
                tempStr3 = "";
                for (int j = 0; j < TripsCountsDestn.Count; j++)
                {
                    // Trips are the destination total times the origin total over TotalTrips.
                    // 40 * 30 / 200 = 6.
                    ODTrips = Convert.ToInt32(Math.Round(Convert.ToDouble(TripsCountsDestn[j].ToString()), 3) *
                        Math.Round(Convert.ToDouble(TripsCountsOrig[i].ToString()), 3) / TotalTrips);
                    // The diagonal pair is skipped, so each statement names every destination
                    // column except the one matching its own index, and that column gets no value.
                    if (i != j)
                    {
                        tempStr2 = tempStr2 + ", Destination" + (j + 1).ToString();
                        // In every row but the last, all values except the final destination's
                        // take a trailing comma. In the last row the diagonal is the final
                        // destination, so the comma stops one earlier, at j = n - 2. With n = 3,
                        // row 0 and row 2 both come out as two values joined by one comma.
                        if (i < TripsCountsOrig.Count - 1 && j < TripsCountsDestn.Count - 1)
                        {

                            tempStr3 = tempStr3 + ODTrips.ToString() + ", ";

                        }
                        else if (i == TripsCountsOrig.Count - 1 && j < TripsCountsDestn.Count - 2)
                        {
                            tempStr3 = tempStr3 + ODTrips.ToString() + ", ";
                        }
                        else tempStr3 += ODTrips.ToString();
                    }
                }
                tempStr2 = tempStr2 + ") values";
                // The row number goes first, matching Origin_Number, the first column named in
                // tempStr1.
                tempStr3 = "(" + origNum.ToString() + ", " + tempStr3 + ")";
                tempStr1 = tempStr1 + tempStr2 + tempStr3;
                origNum += 1;
                // The statements are joined with semicolons and sent together in one call after
                // the loop.
                totalInsertInto = totalInsertInto + tempStr1 + ";";


            }

            DataAccess.InsertTripsValue(totalInsertInto);

            // The same two lists feed the error calculation. The result is rounded to three places
            // and kept in the static field that MainFrm shows after a run.
            double ErrValue = DataAccess.TestError(TripsCountsOrig, TripsCountsDestn);
            TrafficEntities.StandardErr = Math.Round(ErrValue, 3);
            Debug.WriteLine("ErrorValue: " + TrafficEntities.StandardErr.ToString());
        }
        /// <summary>
        /// Iter2 method recalculates the origin destination trips of the first iteration
        /// and updates the OD_iteration table with them.
        /// </summary>
        public void GravityIteration2()
        {
            int index = 0;
            int rowNum = 0;
            DataSet ds = new DataSet();
            double sum, destSum;
            sum = destSum = 0;
            ArrayList TripsCountsOrig = new ArrayList();
            ArrayList TripsCountsDestn = new ArrayList();
            // One slot per aliased column: origNum[k] takes the Origin_Number of result row k, so
            // row k is paired with DestSum column k.
            int[] origNum = new int[5];
            // No grouping here, so each OD_iteration row is read as it is, with Destination1 to
            // Destination5 aliased so the same prefix test applies.
            ds = DataAccess.SelectSet(
                "select Origin_Number,Destination1 as DestSum1,Destination2 as DestSum2,Destination3 as DestSum3,Destination4 as DestSum4,Destination5 as DestSum5 from OD_iteration ",
                "OD_iteration");
            foreach (DataColumn column in ds.Tables[0].Columns)
            {
                if (column.ColumnName.StartsWith("DestSum", StringComparison.OrdinalIgnoreCase))
                {

                    sum = destSum = 0;
                    rowNum = 0;
                    foreach (DataRow row in column.Table.Rows)
                    {
                        {
                            if (row[column.ColumnName] != null && !String.IsNullOrEmpty(row[column.ColumnName].ToString()))
                            {
                                destSum += Convert.ToDouble(row[column.ColumnName].ToString());
                            }

                            // Unlike GravityIteration1, rowNum advances and GetRowSum is called
                            // for every row, whether or not its cell is empty.
                            rowNum++;
                            sum += DataAccess.GetRowSum(index, rowNum, column);

                        }
                    }
                    {
                        // Throws IndexOutOfRangeException if OD_iteration has fewer rows than
                        // there are DestSum columns.
                        origNum[index] = Convert.ToInt32(column.Table.Rows[index]["Origin_Number"].ToString());
                        TripsCountsDestn.Add(destSum);

                        index += 1;

                        TripsCountsOrig.Add(sum);

                    }
                }
            }
            Debug.Write("DestSum: " + destSum.ToString());
            Debug.WriteLine("OriginSum: " + sum.ToString());
            Debug.WriteLine("OrgnNumber[]: " + origNum[0].ToString() + " " + origNum[1].ToString() + " " + origNum[2].ToString() + " " + origNum[3].ToString());
            double TotalTrips = 0;
            for (int j = 1; j <= TripsCountsOrig.Count; j++)
            {
                TotalTrips += Math.Round(Convert.ToDouble(TripsCountsDestn[j - 1]), 3);
            }
            string totalInsertInto = "";
            string tempStr1 = "";
            string tempStr2 = "";
            string tempStr3 = "";
            int ODTrips = 0;

            for (int i = 0; i < TripsCountsOrig.Count; i++)
            {
                tempStr1 = " update OD_iteration set ";
                tempStr2 = "";
                tempStr3 = "";
                for (int j = 0; j < TripsCountsDestn.Count; j++)
                {
                    if (i != j)
                    {
                        // Totals are rounded to whole numbers before multiplying: destination 37.6
                        // and origin 25.4 with TotalTrips 190 give 38 * 25 / 190 = 5.
                        ODTrips = Convert.ToInt32(Math.Round(Convert.ToDouble(TripsCountsDestn[j].ToString()), 0) *
                         Math.Round(Convert.ToDouble(TripsCountsOrig[i].ToString()), 0) / TotalTrips);
                        // Uses the same comma rule as GravityIteration1, except that the final
                        // assignment in each SET list ends with a space instead of a comma.
                        if (i < TripsCountsOrig.Count - 1 && j < TripsCountsDestn.Count - 1)
                        {
                            tempStr2 = tempStr2 + " Destination" + (j + 1).ToString() + "=" + ODTrips.ToString() + ", ";
                        }
                        else if (i == TripsCountsOrig.Count - 1 && j < TripsCountsDestn.Count - 2)
                        {
                            tempStr2 = tempStr2 + " Destination" + (j + 1).ToString() + "=" + ODTrips.ToString() + ", ";
                        }
                        else if (i < TripsCountsOrig.Count - 1 && j == TripsCountsDestn.Count - 1)
                        {
                            tempStr2 = tempStr2 + " Destination" + (j + 1).ToString() + "=" + ODTrips.ToString() + " ";
                        }
                        else if (i == TripsCountsOrig.Count - 1 && j == TripsCountsDestn.Count - 2)
                        {
                            tempStr2 = tempStr2 + " Destination" + (j + 1).ToString() + "=" + ODTrips.ToString() + " ";
                        }
                    }
                }
                // Each update targets the Origin_Number read for that index, not a number counted
                // upward from the first row.
                tempStr3 = " where Origin_Number = " + origNum[i].ToString();
                tempStr1 = tempStr1 + tempStr2 + tempStr3;
                totalInsertInto = totalInsertInto + tempStr1 + ";";

            }
            Debug.WriteLine("DestResultSum: " + TotalTrips.ToString());
            // All the updates are sent together in one call.
            DataAccess.InsertTripsValue(totalInsertInto);
        }
    }

}
