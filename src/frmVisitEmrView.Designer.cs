namespace ELBEREX.EMRVIEW
{
    partial class frmVisitEmrView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVisitEmrView));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolButtonVisitSel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolButtonClose = new System.Windows.Forms.ToolStripButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.dgvPatientVisits = new ELBEREX.EmrSysUserCtl.CCEMRDataGridView();
            this.visit_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.admission_date_time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.diagnosis_desc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PATIENT_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ucemrView1 = new ELBEREX.EMRVIEW.UCEMRView();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ucOldMrView1 = new EMRCISAdapter.UCOldMrView();
            this.toolStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPatientVisits)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonVisitSel,
            this.toolStripSeparator1,
            this.toolButtonCopy,
            this.toolStripSeparator2,
            this.toolButtonClose});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(602, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolButtonVisitSel
            // 
            this.toolButtonVisitSel.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonVisitSel.Image")));
            this.toolButtonVisitSel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonVisitSel.Name = "toolButtonVisitSel";
            this.toolButtonVisitSel.Size = new System.Drawing.Size(85, 22);
            this.toolButtonVisitSel.Text = "住院次选择";
            this.toolButtonVisitSel.Click += new System.EventHandler(this.toolButtonVisitSel_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonCopy
            // 
            this.toolButtonCopy.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonCopy.Image")));
            this.toolButtonCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonCopy.Name = "toolButtonCopy";
            this.toolButtonCopy.Size = new System.Drawing.Size(49, 22);
            this.toolButtonCopy.Text = "复制";
            this.toolButtonCopy.Click += new System.EventHandler(this.toolButtonCopy_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolButtonClose
            // 
            this.toolButtonClose.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonClose.Image")));
            this.toolButtonClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonClose.Name = "toolButtonClose";
            this.toolButtonClose.Size = new System.Drawing.Size(49, 22);
            this.toolButtonClose.Text = "关闭";
            this.toolButtonClose.Click += new System.EventHandler(this.toolButtonClose_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(602, 368);
            this.tabControl1.TabIndex = 3;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.dgvPatientVisits);
            this.tabPage1.Controls.Add(this.ucemrView1);
            this.tabPage1.Location = new System.Drawing.Point(4, 21);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(594, 343);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "新版本既往病历";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // dgvPatientVisits
            // 
            this.dgvPatientVisits.AllowUserToAddRows = false;
            this.dgvPatientVisits.AllowUserToDeleteRows = false;
            this.dgvPatientVisits.AllowUserToResizeRows = false;
            this.dgvPatientVisits.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvPatientVisits.BackgroundColor = System.Drawing.SystemColors.Info;
            this.dgvPatientVisits.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvPatientVisits.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.visit_id,
            this.admission_date_time,
            this.diagnosis_desc,
            this.PATIENT_ID});
            this.dgvPatientVisits.Location = new System.Drawing.Point(3, 3);
            this.dgvPatientVisits.Name = "dgvPatientVisits";
            this.dgvPatientVisits.RowHeadersVisible = false;
            this.dgvPatientVisits.RowTemplate.Height = 23;
            this.dgvPatientVisits.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPatientVisits.Size = new System.Drawing.Size(588, 79);
            this.dgvPatientVisits.TabIndex = 2;
            this.dgvPatientVisits.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPatientVisits_CellDoubleClick);
            this.dgvPatientVisits.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPatientVisits_CellContentClick);
            // 
            // visit_id
            // 
            this.visit_id.DataPropertyName = "visit_id";
            this.visit_id.HeaderText = "住院次";
            this.visit_id.Name = "visit_id";
            this.visit_id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.visit_id.Width = 60;
            // 
            // admission_date_time
            // 
            this.admission_date_time.DataPropertyName = "admission_date_time";
            this.admission_date_time.HeaderText = "入院日期";
            this.admission_date_time.Name = "admission_date_time";
            this.admission_date_time.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.admission_date_time.Width = 120;
            // 
            // diagnosis_desc
            // 
            this.diagnosis_desc.DataPropertyName = "diagnosis_desc";
            this.diagnosis_desc.HeaderText = "主要诊断";
            this.diagnosis_desc.Name = "diagnosis_desc";
            this.diagnosis_desc.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.diagnosis_desc.Width = 280;
            // 
            // PATIENT_ID
            // 
            this.PATIENT_ID.DataPropertyName = "PATIENT_ID";
            this.PATIENT_ID.HeaderText = "patientid";
            this.PATIENT_ID.Name = "PATIENT_ID";
            this.PATIENT_ID.Visible = false;
            // 
            // ucemrView1
            // 
            this.ucemrView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ucemrView1.Location = new System.Drawing.Point(0, 84);
            this.ucemrView1.Name = "ucemrView1";
            this.ucemrView1.Size = new System.Drawing.Size(591, 257);
            this.ucemrView1.TabIndex = 1;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.ucOldMrView1);
            this.tabPage2.Location = new System.Drawing.Point(4, 21);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(594, 343);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "旧系统既往病历";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // ucOldMrView1
            // 
            this.ucOldMrView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucOldMrView1.Location = new System.Drawing.Point(3, 3);
            this.ucOldMrView1.Name = "ucOldMrView1";
            this.ucOldMrView1.Size = new System.Drawing.Size(588, 337);
            this.ucOldMrView1.TabIndex = 0;
            // 
            // frmVisitEmrView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 393);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmVisitEmrView";
            this.ShowInTaskbar = false;
            this.Text = "既往病历浏览";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmVisitEmrView_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPatientVisits)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private UCEMRView ucemrView1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolButtonVisitSel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolButtonCopy;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolButtonClose;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private ELBEREX.EmrSysUserCtl.CCEMRDataGridView dgvPatientVisits;
        private EMRCISAdapter.UCOldMrView ucOldMrView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn visit_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn admission_date_time;
        private System.Windows.Forms.DataGridViewTextBoxColumn diagnosis_desc;
        private System.Windows.Forms.DataGridViewTextBoxColumn PATIENT_ID;
    }
}
