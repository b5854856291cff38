// Test helper for GravityModelTests: runs the gravity model as MainFrm's Run does, in a process of
// its own. Basictable(null) reads TAZ2.csv from Application.StartupPath; under the test host that
// is the host's folder in the SDK, here it is this program's folder, which holds the shipped file.
// It empties the OD tables, runs once with K = 0.5 and, given "rerun", resets and runs again on
// the same progress bar. It prints the standard error and where the bar stopped.
using GravityModel.Models;
using TrafficModel1.Models;

internal static class Program
{
    /// <summary>
    /// Each run calls ODMatrix_Assign, then GravityIteration1, then GravityIteration2, in that
    /// order; only the first two get the progress bar.
    /// </summary>
    private static void Run(ProgressBar bar)
    {
        var model = new GravityModel.GravityModel();
        model.ODMatrix_Assign(new DA<TrafficEntities>().Basictable(null), bar);
        model.GravityIteration1(bar);
        model.GravityIteration2();
    }

    private static void Main(string[] args)
    {
        // First() throws if get(1) returns no company.
        MySession.CurrentCompany = new GravityModel.Misc.DA<Company>(MySession.MainConnectionString).get(1).First();
        var odMatrix = new DA<TrafficEntities>();
        odMatrix.InsertTripsValue("drop table if exists OD_iteration; delete from OD_Matrix");
        // KFactor is static, the same field RdTypeFrm's OK button sets, so setting it here
        // replaces showing that form.
        TrafficEntities.KFactor = 0.5;
        var bar = new ProgressBar();
        Run(bar);
        // Contains needs an argument that equals "rerun" exactly, case included.
        if (args.Contains("rerun"))
        {
            odMatrix.ResetData();
            // The bar is passed again without resetting its Value.
            Run(bar);
        }
        // One line is printed, in the form "StandardErr Value/Maximum".
        Console.WriteLine(TrafficEntities.StandardErr + " " + bar.Value + "/" + bar.Maximum);
    }
}
