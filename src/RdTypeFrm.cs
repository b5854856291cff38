using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TrafficModel1.Models;

namespace GravityModel
{
    public class RdTypeFrm : Form
    {
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private GroupBox groupBox1;
        private RadioButton LargeUrbanAreaButton;
        private Label Label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label6;
        private Label label5;
        private RadioButton TransitionUrbanAreaButton;
        private Label label7;
        private Button OKBtn;
        private RadioButton MultiModalTransportationButton;
        private RadioButton MediumUrbanAreaButton;
        private RadioButton SmallUrbanAreaButton;
        private IContainer components = null;

        public RdTypeFrm()
        {
            InitializeComponent();
        }

        private void OKBtn_Click(object sender, EventArgs e)
        {
            if (radioButton1.Checked)
            {
                TrafficEntities tra = new TrafficEntities(0.085, 0.09, 0.075, 0.09, 0.09);
                if (LargeUrbanAreaButton.Checked)
                {
                    TrafficEntities.KFactor = tra.LargeUrbanArea;
                }
                else if (MediumUrbanAreaButton.Checked)
                {
                    TrafficEntities.KFactor = tra.MediumUrbanArea;
                }
                else if (MultiModalTransportationButton.Checked)
                {
                    TrafficEntities.KFactor = tra.MultiModalTransportation;
                }
                else if (SmallUrbanAreaButton.Checked)
                {
                    TrafficEntities.KFactor = tra.SmallUrbanArea;
                }
                else if (TransitionUrbanAreaButton.Checked)
                {
                    TrafficEntities.KFactor = tra.TransitionUrbanArea;
                }
                else
                {
                    MessageBox.Show("Please select a road type.");
                    return;
                }
            }
            else if (radioButton2.Checked)
            {
                TrafficEntities.KFactor = 1.0;
            }
            else
            {
                MessageBox.Show("Please select a case.");
                return;
            }
            this.Close();
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox1.Enabled = false;
        }

        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            this.groupBox1.Enabled = true;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RdTypeFrm));
            this.radioButton1 = new RadioButton();
            this.radioButton2 = new RadioButton();
            this.groupBox1 = new GroupBox();
            this.SmallUrbanAreaButton = new RadioButton();
            this.MultiModalTransportationButton = new RadioButton();
            this.MediumUrbanAreaButton = new RadioButton();
            this.TransitionUrbanAreaButton = new RadioButton();
            this.label7 = new Label();
            this.label6 = new Label();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.Label1 = new Label();
            this.LargeUrbanAreaButton = new RadioButton();
            this.OKBtn = new Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new Point(0, 0);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new Size(461, 45);
            this.radioButton1.TabIndex = 0;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "AVERAGE DAILY TRAFFIC (ADT)";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new Point(12, 753);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new Size(356, 45);
            this.radioButton2.TabIndex = 1;
            this.radioButton2.Text = "PEAK VOLUME COUNT";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new EventHandler(this.radioButton2_CheckedChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.SmallUrbanAreaButton);
            this.groupBox1.Controls.Add(this.MultiModalTransportationButton);
            this.groupBox1.Controls.Add(this.MediumUrbanAreaButton);
            this.groupBox1.Controls.Add(this.TransitionUrbanAreaButton);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.Label1);
            this.groupBox1.Controls.Add(this.LargeUrbanAreaButton);
            this.groupBox1.Font = new Font("Segoe UI", 12F);
            this.groupBox1.Location = new Point(33, 66);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(905, 659);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Traffic Standard Rules";
            // 
            // SmallUrbanAreaButton
            // 
            this.SmallUrbanAreaButton.AutoSize = true;
            this.SmallUrbanAreaButton.Location = new Point(825, 450);
            this.SmallUrbanAreaButton.Name = "SmallUrbanAreaButton";
            this.SmallUrbanAreaButton.Size = new Size(33, 32);
            this.SmallUrbanAreaButton.TabIndex = 14;
            this.SmallUrbanAreaButton.TabStop = true;
            this.SmallUrbanAreaButton.UseVisualStyleBackColor = true;
            // 
            // MultiModalTransportationButton
            // 
            this.MultiModalTransportationButton.AutoSize = true;
            this.MultiModalTransportationButton.Location = new Point(825, 372);
            this.MultiModalTransportationButton.Name = "MultiModalTransportationButton";
            this.MultiModalTransportationButton.Size = new Size(33, 32);
            this.MultiModalTransportationButton.TabIndex = 13;
            this.MultiModalTransportationButton.TabStop = true;
            this.MultiModalTransportationButton.UseVisualStyleBackColor = true;
            // 
            // MediumUrbanAreaButton
            // 
            this.MediumUrbanAreaButton.AutoSize = true;
            this.MediumUrbanAreaButton.Location = new Point(825, 271);
            this.MediumUrbanAreaButton.Name = "MediumUrbanAreaButton";
            this.MediumUrbanAreaButton.Size = new Size(33, 32);
            this.MediumUrbanAreaButton.TabIndex = 12;
            this.MediumUrbanAreaButton.TabStop = true;
            this.MediumUrbanAreaButton.UseVisualStyleBackColor = true;
            // 
            // TransitionUrbanAreaButton
            // 
            this.TransitionUrbanAreaButton.AutoSize = true;
            this.TransitionUrbanAreaButton.Location = new Point(825, 551);
            this.TransitionUrbanAreaButton.Name = "TransitionUrbanAreaButton";
            this.TransitionUrbanAreaButton.Size = new Size(33, 32);
            this.TransitionUrbanAreaButton.TabIndex = 11;
            this.TransitionUrbanAreaButton.TabStop = true;
            this.TransitionUrbanAreaButton.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Segoe UI", 9.900001F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label7.Location = new Point(19, 538);
            this.label7.Name = "label7";
            this.label7.Size = new Size(790, 92);
            this.label7.TabIndex = 10;
            this.label7.Text = "Transitioning Urban Area             Arterials & Highways\r\n(Suburban Development Area)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Segoe UI", 9.900001F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label6.Location = new Point(15, 430);
            this.label6.Name = "label6";
            this.label6.Size = new Size(742, 92);
            this.label6.TabIndex = 8;
            this.label6.Text = "Small Urban Area                    Arterials & Highways\r\n(<5000)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("Segoe UI", 10F);
            this.label5.Location = new Point(19, 368);
            this.label5.Name = "label5";
            this.label5.Size = new Size(683, 92);
            this.label5.TabIndex = 7;
            this.label5.Text = "Multimodal Transportation District   Arterials\r\n\r\n";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Segoe UI", 10F);
            this.label4.Location = new Point(19, 267);
            this.label4.Name = "label4";
            this.label4.Size = new Size(760, 92);
            this.label4.TabIndex = 6;
            this.label4.Text = "Medium Urban Area                 Arterials & Highways\r\n(50,000+)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Segoe UI", 9.900001F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label3.Location = new Point(19, 167);
            this.label3.Name = "label3";
            this.label3.Size = new Size(764, 92);
            this.label3.TabIndex = 5;
            this.label3.Text = "Dense Urban Area                     Arterials & Highways\r\n(1,000,000+)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(486, 46);
            this.label2.Name = "label2";
            this.label2.Size = new Size(207, 54);
            this.label2.TabIndex = 4;
            this.label2.Text = "Road Type";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Font = new Font("Segoe UI", 12F);
            this.Label1.Location = new Point(19, 46);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(214, 108);
            this.Label1.TabIndex = 3;
            this.Label1.Text = "Area\r\nPopulation";
            // 
            // LargeUrbanAreaButton
            // 
            this.LargeUrbanAreaButton.AutoSize = true;
            this.LargeUrbanAreaButton.Checked = true;
            this.LargeUrbanAreaButton.Location = new Point(825, 181);
            this.LargeUrbanAreaButton.Name = "LargeUrbanAreaButton";
            this.LargeUrbanAreaButton.Size = new Size(33, 32);
            this.LargeUrbanAreaButton.TabIndex = 0;
            this.LargeUrbanAreaButton.TabStop = true;
            this.LargeUrbanAreaButton.UseVisualStyleBackColor = true;
            // 
            // OKBtn
            // 
            this.OKBtn.Location = new Point(12, 822);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new Size(188, 58);
            this.OKBtn.TabIndex = 3;
            this.OKBtn.Text = "OK";
            this.OKBtn.UseVisualStyleBackColor = true;
            this.OKBtn.Click += new EventHandler(this.OKBtn_Click);
            // 
            // RdTypeFrm
            // 
#if NETCOREAPP
            this.AutoScaleDimensions = new SizeF(17F, 41F);
#endif
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.ControlLightLight;
            this.ClientSize = new Size(968, 912);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.radioButton2);
            this.Controls.Add(this.radioButton1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RdTypeFrm";
            this.Text = "RdTypeFrm";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
