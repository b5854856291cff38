/*
 * Checks the typed credentials through UserDA.DoLogin. On success it stores the user and their
 * company in MySession, hides itself and opens MainFrm. Register opens UserInformationFrm as a
 * modal dialog.
 */
using GravityModel.Models;
using GravityModel.Misc;
using System.Linq;

namespace GravityModel
{
    public partial class LoginFrm : Form
    {
        public LoginFrm()
        {
            InitializeComponent();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            var userDA = new UserDA(MySession.MainConnectionString);
            var user = userDA.DoLogin(txtUserName.Text, txtPassword.Text);

            if (user != null)
            {
                MySession.CurrentUser = user;
                // First throws InvalidOperationException if no company matches the user's
                // CompanyID.
                MySession.CurrentCompany = new Misc.DA<Company>(MySession.MainConnectionString).get(user.CompanyID).First();
                this.DialogResult = DialogResult.OK;
                // The form is hidden rather than closed because it is the form passed to
                // Application.Run, and closing it would end the message loop.
                this.Hide();
                MainFrm mainFrm = new MainFrm();
                mainFrm.Show();
            }
            else
            {
                MessageBox.Show("Invalid username or password.", "Login Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            using UserInformationFrm registerForm = new UserInformationFrm();
            registerForm.ShowDialog();
        }
    }
}
