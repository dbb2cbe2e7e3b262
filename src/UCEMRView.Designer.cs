namespace ELBEREX.EMRVIEW
{
    partial class UCEMRView
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEMRView));
            this.imageListMrCatalog = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.复制ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemPrintPreview = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemPrintPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemPrintResume = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemPrintSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.EditMenuItemPrintViewLineIndex = new System.Windows.Forms.ToolStripMenuItem();
            this.设置质控颜色ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.取消质控颜色ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvMrCatalog = new System.Windows.Forms.TreeView();
            this.tabCtrlEmr = new System.Windows.Forms.TabControl();
            this.contextMenuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListMrCatalog
            // 
            this.imageListMrCatalog.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMrCatalog.ImageStream")));
            this.imageListMrCatalog.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListMrCatalog.Images.SetKeyName(0, "NOTE12.ICO");
            this.imageListMrCatalog.Images.SetKeyName(1, "SECUR08.ICO");
            this.imageListMrCatalog.Images.SetKeyName(2, "预约选择.gif");
            this.imageListMrCatalog.Images.SetKeyName(3, "OPENFOLD.ICO");
            this.imageListMrCatalog.Images.SetKeyName(4, "FOLDRS01.ICO");
            this.imageListMrCatalog.Images.SetKeyName(5, "FOLDRS02.ICO");
            this.imageListMrCatalog.Images.SetKeyName(6, "CLSDFOLD.ICO");
            this.imageListMrCatalog.Images.SetKeyName(7, "同步分诊.gif");
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.复制ToolStripMenuItem,
            this.EditMenuItemPrintPreview,
            this.EditMenuItemPrintPrint,
            this.EditMenuItemPrintResume,
            this.EditMenuItemPrintSelect,
            this.EditMenuItemPrintViewLineIndex,
            this.设置质控颜色ToolStripMenuItem,
            this.取消质控颜色ToolStripMenuItem,
            this.保存文件ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(149, 202);
            // 
            // 复制ToolStripMenuItem
            // 
            this.复制ToolStripMenuItem.Name = "复制ToolStripMenuItem";
            this.复制ToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.复制ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.复制ToolStripMenuItem.Text = "复制";
            this.复制ToolStripMenuItem.Click += new System.EventHandler(this.复制ToolStripMenuItem_Click);
            // 
            // EditMenuItemPrintPreview
            // 
            this.EditMenuItemPrintPreview.Name = "EditMenuItemPrintPreview";
            this.EditMenuItemPrintPreview.Size = new System.Drawing.Size(148, 22);
            this.EditMenuItemPrintPreview.Text = "打印预览...";
            this.EditMenuItemPrintPreview.Click += new System.EventHandler(this.EditMenuItemPrintPreview_Click);
            // 
            // EditMenuItemPrintPrint
            // 
            this.EditMenuItemPrintPrint.Name = "EditMenuItemPrintPrint";
            this.EditMenuItemPrintPrint.Size = new System.Drawing.Size(148, 22);
            this.EditMenuItemPrintPrint.Text = "打印(&p)...";
            this.EditMenuItemPrintPrint.Click += new System.EventHandler(this.EditMenuItemPrintPrint_Click);
            // 
            // EditMenuItemPrintResume
            // 
            this.EditMenuItemPrintResume.Name = "EditMenuItemPrintResume";
            this.EditMenuItemPrintResume.Size = new System.Drawing.Size(148, 22);
            this.EditMenuItemPrintResume.Text = "续打...";
            this.EditMenuItemPrintResume.Click += new System.EventHandler(this.EditMenuItemPrintResume_Click);
            // 
            // EditMenuItemPrintSelect
            // 
            this.EditMenuItemPrintSelect.Name = "EditMenuItemPrintSelect";
            this.EditMenuItemPrintSelect.Size = new System.Drawing.Size(148, 22);
            this.EditMenuItemPrintSelect.Text = "选择打印";
            this.EditMenuItemPrintSelect.Click += new System.EventHandler(this.EditMenuItemPrintSelect_Click);
            // 
            // EditMenuItemPrintViewLineIndex
            // 
            this.EditMenuItemPrintViewLineIndex.Name = "EditMenuItemPrintViewLineIndex";
            this.EditMenuItemPrintViewLineIndex.Size = new System.Drawing.Size(148, 22);
            this.EditMenuItemPrintViewLineIndex.Text = "显示/隐藏行号";
            this.EditMenuItemPrintViewLineIndex.Click += new System.EventHandler(this.EditMenuItemPrintViewLineIndex_Click);
            // 
            // 设置质控颜色ToolStripMenuItem
            // 
            this.设置质控颜色ToolStripMenuItem.Name = "设置质控颜色ToolStripMenuItem";
            this.设置质控颜色ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.设置质控颜色ToolStripMenuItem.Text = "设置质控颜色";
            this.设置质控颜色ToolStripMenuItem.Click += new System.EventHandler(this.设置质控颜色ToolStripMenuItem_Click);
            // 
            // 取消质控颜色ToolStripMenuItem
            // 
            this.取消质控颜色ToolStripMenuItem.Name = "取消质控颜色ToolStripMenuItem";
            this.取消质控颜色ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.取消质控颜色ToolStripMenuItem.Text = "取消质控颜色";
            this.取消质控颜色ToolStripMenuItem.Click += new System.EventHandler(this.取消质控颜色ToolStripMenuItem_Click);
            // 
            // 保存文件ToolStripMenuItem
            // 
            this.保存文件ToolStripMenuItem.Name = "保存文件ToolStripMenuItem";
            this.保存文件ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.保存文件ToolStripMenuItem.Text = "保存文件";
            this.保存文件ToolStripMenuItem.Click += new System.EventHandler(this.保存文件ToolStripMenuItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvMrCatalog);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabCtrlEmr);
            this.splitContainer1.Size = new System.Drawing.Size(435, 279);
            this.splitContainer1.SplitterDistance = 67;
            this.splitContainer1.TabIndex = 2;
            // 
            // tvMrCatalog
            // 
            this.tvMrCatalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvMrCatalog.ImageIndex = 0;
            this.tvMrCatalog.ImageList = this.imageListMrCatalog;
            this.tvMrCatalog.Location = new System.Drawing.Point(0, 0);
            this.tvMrCatalog.Name = "tvMrCatalog";
            this.tvMrCatalog.SelectedImageIndex = 0;
            this.tvMrCatalog.Size = new System.Drawing.Size(67, 279);
            this.tvMrCatalog.TabIndex = 1;
            this.tvMrCatalog.DoubleClick += new System.EventHandler(this.tvMrCatalog_DoubleClick);
            // 
            // tabCtrlEmr
            // 
            this.tabCtrlEmr.ContextMenuStrip = this.contextMenuStrip1;
            this.tabCtrlEmr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlEmr.Location = new System.Drawing.Point(0, 0);
            this.tabCtrlEmr.Name = "tabCtrlEmr";
            this.tabCtrlEmr.SelectedIndex = 0;
            this.tabCtrlEmr.Size = new System.Drawing.Size(364, 279);
            this.tabCtrlEmr.TabIndex = 2;
            this.tabCtrlEmr.DoubleClick += new System.EventHandler(this.tabCtrlEmr_DoubleClick);
            // 
            // UCEMRView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Name = "UCEMRView";
            this.Size = new System.Drawing.Size(435, 279);
            this.Load += new System.EventHandler(this.UCEMRView_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ImageList imageListMrCatalog;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 复制ToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tvMrCatalog;
        private System.Windows.Forms.TabControl tabCtrlEmr;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemPrintPrint;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemPrintResume;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemPrintSelect;
        private System.Windows.Forms.ToolStripMenuItem EditMenuItemPrintViewLineIndex;
        private System.Windows.Forms.ToolStripMenuItem 设置质控颜色ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 取消质控颜色ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存文件ToolStripMenuItem;
    }
}
