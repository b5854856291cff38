using System.Data;
using System.Diagnostics;
using GravityModel.Models;
using TrafficModel1.Models;
using Xunit;

// The tests share the static K-factor and the database's OD tables, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GravityModel.Tests
{
    public class GravityModelTests
    {
        private readonly DA<TrafficEntities> _odMatrix = new DA<TrafficEntities>();

        public GravityModelTests()
        {
            // As LoginFrm does after a login.
            MySession.CurrentCompany = new Misc.DA<Company>(MySession.MainConnectionString).get(1).First();
        }

        // Runs the model on the shipped TAZ2.csv in ModelRunner (see there why in a process of its
        // own) and gives back what it prints: the standard error and where the progress bar stopped.
        private static string RunModel(string mode)
        {
            var start = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ModelRunner.exe") + "\" " + mode)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process runner = Process.Start(start)!)
            {
                Task<string> output = runner.StandardOutput.ReadToEndAsync();
                // A run that ends in a MessageBox waits for a click and never exits.
                bool exited = runner.WaitForExit(60000);
                if (!exited)
                    runner.Kill();
                Assert.True(exited && runner.ExitCode == 0, "ModelRunner failed: " + output.Result);
                return output.Result.Trim();
            }
        }

        private DataTable Select(string sql) => _odMatrix.SelectSet(sql, "result").Tables[0];

        [Fact]
        public void RoadTypeOkSetsTheKFactorOfTheCheckedCase()
        {
            using (var form = new RdTypeFrm())
            {
                form.Show();
                ((RadioButton)form.Controls.Find("MediumUrbanAreaButton", true)[0]).Checked = true;
                ((Button)form.Controls.Find("OKBtn", true)[0]).PerformClick();
            }
            Assert.Equal(0.09, TrafficEntities.KFactor);

            using (var form = new RdTypeFrm())
            {
                form.Show();
                ((RadioButton)form.Controls.Find("radioButton2", true)[0]).Checked = true;
                ((Button)form.Controls.Find("OKBtn", true)[0]).PerformClick();
            }
            Assert.Equal(1.0, TrafficEntities.KFactor);
        }

        [Fact]
        public void RunFillsTheTripTablesFromTheZones()
        {
            string output = RunModel("run");

            // TAZ2.csv: origins 4000, 2000, 6000, 3000, 5000; destinations 1000, 2000, 3000, 1500,
            // 2500. With K = 0.5 a pair's trips are 0.5*O * 0.5*D / 5000: 2000 * 500 / 5000 = 200.
            Assert.Equal("25", Select("select count(*) from OD_Matrix").Rows[0][0].ToString());
            Assert.Equal("200.000", Select("select Destination1 from OD_Matrix where Origin_Number = 1 and Destination1 is not null").Rows[0][0].ToString());

            // Iteration 1 gives back those trips off the diagonal (the row totals 2000, 1000, 3000,
            // 1500, 2500 equal the column totals), so its column sums 800, 1800, 2100, 1275, 1875
            // miss the targets by -0.2, -0.1, -0.3, -0.15, -0.25: a mean of -0.2.
            Assert.StartsWith("-0.2 ", output);

            // Iteration 2: column total j times row total i of iteration 1, over their sum 7850, as
            // an integer; the row totals are 1800, 800, 2100, 1275, 1875. 1800 * 1800 / 7850 = 412.7.
            int?[][] expected =
            {
                new int?[] { null, 413, 482, 292, 430 },
                new int?[] { 82, null, 214, 130, 191 },
                new int?[] { 214, 482, null, 341, 502 },
                new int?[] { 130, 292, 341, null, 305 },
                new int?[] { 191, 430, 502, 305, null },
            };
            DataTable iteration = Select("select * from OD_iteration order by Origin_Number");
            Assert.Equal(5, iteration.Rows.Count);
            for (int i = 0; i < 5; i++)
            {
                Assert.Equal(i + 1, Convert.ToInt32(iteration.Rows[i]["Origin_Number"]));
                for (int j = 0; j < 5; j++)
                {
                    object cell = iteration.Rows[i]["Destination" + (j + 1)];
                    Assert.Equal(expected[i][j], cell == DBNull.Value ? null : Convert.ToInt32(cell));
                }
            }
        }

        [Fact]
        public void ResetEmptiesTheTablesAndTheSameBarRunsAgain()
        {
            // A run, Reset, and a second run on the same progress bar, which ends full.
            Assert.EndsWith(" 50/50", RunModel("rerun"));
            Assert.Equal(5, Select("select * from OD_iteration").Rows.Count);

            _odMatrix.ResetData();

            Assert.Equal("0", Select("select count(*) from OD_Matrix").Rows[0][0].ToString());
            Assert.Equal("0", Select("select count(*) from information_schema.tables where table_schema = database() and table_name = 'OD_iteration'").Rows[0][0].ToString());
            // With no OD_iteration left to drop, Reset fails; MainFrm shows its message for that.
            Assert.ThrowsAny<Exception>(() => _odMatrix.ResetData());
        }
    }
}
