namespace LorraBex
{
    partial class frm_MainDashborad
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
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pb_DeviceStatus = new System.Windows.Forms.PictureBox();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.btn_Sync_Attendance = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_Terminal_Dashboard = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_DeviceStatus)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::LorraBex.Properties.Resources.LorviDex_icon;
            this.pictureBox2.Location = new System.Drawing.Point(55, 136);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(194, 187);
            this.pictureBox2.TabIndex = 18;
            this.pictureBox2.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.label2.ForeColor = System.Drawing.Color.FromArgb(207, 86, 74);
            this.label2.Location = new System.Drawing.Point(5, 29);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(114, 21);
            this.label2.TabIndex = 20;
            this.label2.Text = "Select Terminal";
            // 
            // pb_DeviceStatus
            // 
            this.pb_DeviceStatus.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pb_DeviceStatus.Image = global::LorraBex.Properties.Resources._001_cancel;
            this.pb_DeviceStatus.Location = new System.Drawing.Point(174, 52);
            this.pb_DeviceStatus.Name = "pb_DeviceStatus";
            this.pb_DeviceStatus.Size = new System.Drawing.Size(28, 25);
            this.pb_DeviceStatus.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pb_DeviceStatus.TabIndex = 38;
            this.pb_DeviceStatus.TabStop = false;
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.dateTimePicker1.Location = new System.Drawing.Point(9, 106);
            this.dateTimePicker1.Margin = new System.Windows.Forms.Padding(2);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.Size = new System.Drawing.Size(243, 29);
            this.dateTimePicker1.TabIndex = 37;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.label3.ForeColor = System.Drawing.Color.FromArgb(207, 86, 74);
            this.label3.Location = new System.Drawing.Point(5, 83);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 21);
            this.label3.TabIndex = 36;
            this.label3.Text = "Select Date";
            // 
            // btn_Sync_Attendance
            // 
            this.btn_Sync_Attendance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.btn_Sync_Attendance.Location = new System.Drawing.Point(145, 140);
            this.btn_Sync_Attendance.Name = "btn_Sync_Attendance";
            this.btn_Sync_Attendance.Size = new System.Drawing.Size(107, 29);
            this.btn_Sync_Attendance.TabIndex = 39;
            this.btn_Sync_Attendance.Text = "Sync";
            this.btn_Sync_Attendance.UseVisualStyleBackColor = true;
            this.btn_Sync_Attendance.Click += new System.EventHandler(this.btn_Sync_Attendance_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cb_Terminal_Dashboard);
            this.groupBox1.Controls.Add(this.btn_Sync_Attendance);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.dateTimePicker1);
            this.groupBox1.Controls.Add(this.pb_DeviceStatus);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.groupBox1.Location = new System.Drawing.Point(600, 136);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(260, 185);
            this.groupBox1.TabIndex = 40;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Sync Attendance";
            // 
            // cb_Terminal_Dashboard
            // 
            this.cb_Terminal_Dashboard.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.cb_Terminal_Dashboard.FormattingEnabled = true;
            this.cb_Terminal_Dashboard.Location = new System.Drawing.Point(9, 52);
            this.cb_Terminal_Dashboard.Margin = new System.Windows.Forms.Padding(2);
            this.cb_Terminal_Dashboard.Name = "cb_Terminal_Dashboard";
            this.cb_Terminal_Dashboard.Size = new System.Drawing.Size(151, 29);
            this.cb_Terminal_Dashboard.TabIndex = 40;
            this.cb_Terminal_Dashboard.SelectedIndexChanged += new System.EventHandler(this.cb_Terminal_Dashboard_SelectedIndexChanged);
            // 
            // frm_MainDashborad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(241, 242, 228);
            this.ClientSize = new System.Drawing.Size(926, 447);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pictureBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frm_MainDashborad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frm_MainDashborad";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pb_DeviceStatus)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pb_DeviceStatus;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btn_Sync_Attendance;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox cb_Terminal_Dashboard;
    }
}
