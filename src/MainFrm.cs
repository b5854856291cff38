/*
 * Main window that runs the three gravity stages in order when the button is clicked, then shows
 * OD_iteration in the grid along with the standard error. Each click counts against the current
 * user's GravityTrials and is saved first. A run goes ahead only while OD_Matrix is empty, so
 * Reset must clear the data between runs. The other menu items open dialogs or the user guide.
 */
using GravityModel.Models;
using Microsoft.Data.SqlClient;
using System.Transactions;
using GravityModel.Misc;
using Microsoft.Win32;
using System.Diagnostics;
using GravityModel;
using TrafficModel1.Models;

namespace GravityModel
{
    public partial class MainFrm : Form
    {
        /// <summary>
        /// Used here for the OD_Matrix count, the grid's data, the model's input table and Reset.
        /// </summary>
        readonly Models.DA<TrafficEntities> _ODMatrix = new Models.DA<TrafficEntities>();
        private GravityModel GM = new GravityModel();

        public MainFrm()
        {
            InitializeComponent();
        }

        private void roadTypeToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            RdTypeFrm rt=new RdTypeFrm();
            rt.ShowDialog();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // A count above 3 blocks the run. Because the count is raised before running, starting
            // values 0 to 3 allow four runs in total.
            if (MySession.CurrentUser.GravityTrials > 3)
            {
                MessageBox.Show("You have reached the maximum number of trials for the gravity model. Please contact support to renew your license.", "Maximum Trials Reached", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Misc.DA<Users> userDa = new Misc.DA<Users>(MySession.MainConnectionString);
            // The trial is counted and saved before the OD_Matrix check, so a click that ends in
            // the renew message still uses up one trial.
            MySession.CurrentUser.GravityTrials = MySession.CurrentUser.GravityTrials + 1;
            userDa.save(MySession.CurrentUser);
            // The count comes back as text, which is why it is compared with the string "0".
            if (_ODMatrix.SelectSet("select count(*) from OD_Matrix", "OD_Matrix").Tables[0].Rows[0][0].ToString() ==
                "0")
            {
                MainprogressBar.Visible = true;
                //start new iteration, clear old columns and refresh
                ODMatrix_dataGridView.Columns.Clear();
                ODMatrix_dataGridView.Refresh();

                //first OD iteration
                GM.ODMatrix_Assign(_ODMatrix.Basictable(null), MainprogressBar);

                //second GM iteration
                GM.GravityIteration1(MainprogressBar);
                // GravityIteration2 rereads the rows that GravityIteration1 wrote to OD_iteration,
                // so these calls must keep this order.
                GM.GravityIteration2();

                //table view
                ODMatrix_dataGridView.DataSource = _ODMatrix.Basictable("select * from OD_iteration");
                ODMatrix_dataGridView.AutoGenerateColumns = true;
                ODMatrix_dataGridView.Refresh();

                //prog visiblilty & std errors refresh
                MainprogressBar.Visible = false;
                ErrorLbl.Text = "Standard Error =" + TrafficEntities.StandardErr;
            }
            else
            {
                MessageBox.Show("Please renew license");
            }

        }
        private void MainFrm_Load(object sender, EventArgs e)
        {
            MainprogressBar.Visible = false;
           ODMatrix_dataGridView.DataSource = _ODMatrix.Basictable(null);
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void registerationToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void userInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using UserInformationFrm ui = new UserInformationFrm();
            ui.ShowDialog();
        }

        private void toolReset_Click(object sender, EventArgs e)
        {
            try
            {
                _ODMatrix.ResetData();
            }
            catch (Exception ex)
            {
                // Any exception from ResetData is shown with this message and its own error, since
                // a failure other than an already dropped OD_iteration leaves the data in place.
                MessageBox.Show("The Database is already ready! Please stop clicking Reset unnecessarily." + "\n" +
                                "error:" + ex.Message);
            }
        }

        /// <summary>
        /// LoginFrm is only hidden after login and its message loop keeps the process alive, so
        /// closing this window has to end the application explicitly.
        /// </summary>
        private void MainFrm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Application.Exit();
        }

        private void userGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessStartInfo psi = new ProcessStartInfo
            {
                FileName = "https://docs.example/userguide.pdf",
                UseShellExecute = true
            };
            // UseShellExecute makes the operating system open the address with its default handler
            // instead of trying to start it as a program.
            Process.Start(psi);
        }
    }
}
