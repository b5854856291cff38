using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GravityModel.Misc;

namespace GravityModel
{
    public class UserInformationFrm : Form
    {
        private Button btnSave;
        private Button btnBack;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox txtName;
        private TextBox txtEmail;
        private TextBox txtMobile;
        private TextBox txtPass;
        private TextBox txtConfirm;
        private Label label5;
        private IContainer components = null;

        public UserInformationFrm()
        {
            InitializeComponent();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (txtPass.Text != txtConfirm.Text)
            {
                MessageBox.Show("Password and Confirm Password do not match.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (string.IsNullOrWhiteSpace(txtPass.Text) ||
                string.IsNullOrWhiteSpace(txtConfirm.Text) ||
                string.IsNullOrWhiteSpace(txtName.Text) ||
                string.IsNullOrWhiteSpace(txtEmail.Text) ||
                string.IsNullOrWhiteSpace(txtMobile.Text))
            {
                MessageBox.Show("Please fill in all required fields.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DA<Models.Users> userDA = new DA<Models.Users>(Models.MySession.MainConnectionString);
            Models.Users user = new Models.Users
            {
                username = txtName.Text,
                email = txtEmail.Text,
                CompanyID = 1,
                mobile = txtMobile.Text,
                pass = txtPass.Text,
                GravityTrials = 0,
                dbserver = "test",
                dbname = "test",
                dbuser = "test",
                dbpass = "test",
                nots = "test"
            };
            userDA.save(user);

            MessageBox.Show("User information saved successfully.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnSave = new Button();
            this.btnBack = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.txtName = new TextBox();
            this.txtEmail = new TextBox();
            this.txtMobile = new TextBox();
            this.txtPass = new TextBox();
            this.txtConfirm = new TextBox();
            this.label5 = new Label();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Location = new Point(66, 260);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(94, 29);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnBack
            // 
            this.btnBack.Location = new Point(231, 260);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(94, 29);
            this.btnBack.TabIndex = 1;
            this.btnBack.Text = "Back";
            this.btnBack.UseVisualStyleBackColor = true;
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(99, 42);
            this.label1.Name = "label1";
            this.label1.Size = new Size(49, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(78, 163);
            this.label2.Name = "label2";
            this.label2.Size = new Size(70, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "Password";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(92, 123);
            this.label3.Name = "label3";
            this.label3.Size = new Size(56, 20);
            this.label3.TabIndex = 3;
            this.label3.Text = "Mobile";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(99, 81);
            this.label4.Name = "label4";
            this.label4.Size = new Size(46, 20);
            this.label4.TabIndex = 4;
            this.label4.Text = "Email";
            // 
            // txtName
            // 
            this.txtName.Location = new Point(153, 39);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(188, 27);
            this.txtName.TabIndex = 5;
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new Point(153, 78);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new Size(188, 27);
            this.txtEmail.TabIndex = 6;
            // 
            // txtMobile
            // 
            this.txtMobile.Location = new Point(153, 120);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new Size(188, 27);
            this.txtMobile.TabIndex = 7;
            // 
            // txtPass
            // 
            this.txtPass.Location = new Point(153, 160);
            this.txtPass.Name = "txtPass";
            this.txtPass.Size = new Size(188, 27);
            this.txtPass.TabIndex = 8;
            this.txtPass.UseSystemPasswordChar = true;
            // 
            // txtConfirm
            // 
            this.txtConfirm.Location = new Point(153, 198);
            this.txtConfirm.Name = "txtConfirm";
            this.txtConfirm.Size = new Size(188, 27);
            this.txtConfirm.TabIndex = 10;
            this.txtConfirm.UseSystemPasswordChar = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(21, 201);
            this.label5.Name = "label5";
            this.label5.Size = new Size(127, 20);
            this.label5.TabIndex = 9;
            this.label5.Text = "Confirm Password";
            // 
            // UserInformationFrm
            // 
#if NETCOREAPP
            this.AutoScaleDimensions = new SizeF(8F, 20F);
#endif
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Window;
            this.ClientSize = new Size(392, 337);
            this.Controls.Add(this.txtConfirm);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtPass);
            this.Controls.Add(this.txtMobile);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Margin = new Padding(1);
            this.Name = "UserInformationFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "User Information";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
