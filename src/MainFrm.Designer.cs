namespace GravityModel
{
    partial class MainFrm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrm));
            ODMatrix_dataGridView = new DataGridView();
            button1 = new Button();
            menuStrip1 = new MenuStrip();
            optionsToolStripMenuItem = new ToolStripMenuItem();
            roadTypeToolStripMenuItem = new ToolStripMenuItem();
            registerationToolStripMenuItem = new ToolStripMenuItem();
            userInformationToolStripMenuItem = new ToolStripMenuItem();
            userGuideToolStripMenuItem = new ToolStripMenuItem();
            toolReset = new ToolStripMenuItem();
            MainprogressBar = new ProgressBar();
            ErrorLbl = new Label();
            ((System.ComponentModel.ISupportInitialize)ODMatrix_dataGridView).BeginInit();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // ODMatrix_dataGridView
            // 
            ODMatrix_dataGridView.BackgroundColor = SystemColors.ControlLightLight;
            ODMatrix_dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(ODMatrix_dataGridView, "ODMatrix_dataGridView");
            ODMatrix_dataGridView.Name = "ODMatrix_dataGridView";
            // 
            // button1
            // 
            resources.ApplyResources(button1, "button1");
            button1.Name = "button1";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // menuStrip1
            // 
            menuStrip1.ImageScalingSize = new Size(40, 40);
            menuStrip1.Items.AddRange(new ToolStripItem[] { optionsToolStripMenuItem, registerationToolStripMenuItem, toolReset });
            resources.ApplyResources(menuStrip1, "menuStrip1");
            menuStrip1.Name = "menuStrip1";
            menuStrip1.ItemClicked += menuStrip1_ItemClicked;
            // 
            // optionsToolStripMenuItem
            // 
            optionsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { roadTypeToolStripMenuItem });
            optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            resources.ApplyResources(optionsToolStripMenuItem, "optionsToolStripMenuItem");
            // 
            // roadTypeToolStripMenuItem
            // 
            roadTypeToolStripMenuItem.Name = "roadTypeToolStripMenuItem";
            resources.ApplyResources(roadTypeToolStripMenuItem, "roadTypeToolStripMenuItem");
            roadTypeToolStripMenuItem.Click += roadTypeToolStripMenuItem_Click_1;
            // 
            // registerationToolStripMenuItem
            // 
            registerationToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { userInformationToolStripMenuItem, userGuideToolStripMenuItem });
            registerationToolStripMenuItem.Name = "registerationToolStripMenuItem";
            resources.ApplyResources(registerationToolStripMenuItem, "registerationToolStripMenuItem");
            registerationToolStripMenuItem.Click += registerationToolStripMenuItem_Click;
            // 
            // userInformationToolStripMenuItem
            // 
            userInformationToolStripMenuItem.Name = "userInformationToolStripMenuItem";
            resources.ApplyResources(userInformationToolStripMenuItem, "userInformationToolStripMenuItem");
            userInformationToolStripMenuItem.Click += userInformationToolStripMenuItem_Click;
            // 
            // userGuideToolStripMenuItem
            // 
            userGuideToolStripMenuItem.Name = "userGuideToolStripMenuItem";
            resources.ApplyResources(userGuideToolStripMenuItem, "userGuideToolStripMenuItem");
            userGuideToolStripMenuItem.Click += userGuideToolStripMenuItem_Click;
            // 
            // toolReset
            // 
            toolReset.Name = "toolReset";
            resources.ApplyResources(toolReset, "toolReset");
            toolReset.Click += toolReset_Click;
            // 
            // MainprogressBar
            // 
            resources.ApplyResources(MainprogressBar, "MainprogressBar");
            MainprogressBar.Name = "MainprogressBar";
            // 
            // ErrorLbl
            // 
            resources.ApplyResources(ErrorLbl, "ErrorLbl");
            ErrorLbl.Name = "ErrorLbl";
            // 
            // MainFrm
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = SystemColors.Window;
            Controls.Add(ErrorLbl);
            Controls.Add(MainprogressBar);
            Controls.Add(button1);
            Controls.Add(ODMatrix_dataGridView);
            Controls.Add(menuStrip1);
            MainMenuStrip = menuStrip1;
            MaximizeBox = false;
            Name = "MainFrm";
            FormClosed += MainFrm_FormClosed;
            Load += MainFrm_Load;
            ((System.ComponentModel.ISupportInitialize)ODMatrix_dataGridView).EndInit();
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private DataGridView ODMatrix_dataGridView;
        private Button button1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem roadTypeToolStripMenuItem;
        private ToolStripMenuItem registerationToolStripMenuItem;
        private ToolStripMenuItem userInformationToolStripMenuItem;
        private ToolStripMenuItem userGuideToolStripMenuItem;
        private ProgressBar MainprogressBar;
        private Label ErrorLbl;
        private ToolStripMenuItem toolReset;
    }
}
