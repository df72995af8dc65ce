namespace SelvaVex
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.MnutableIDTool = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.fieldToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TxtTableInfo = new System.Windows.Forms.ToolStripTextBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblUnregistered = new System.Windows.Forms.ToolStripStatusLabel();
            this.textControl1 = new TXTextControl.TextControl();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.TxtTableInfo});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(800, 27);
            this.menuStrip1.TabIndex = 0;
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MnutableIDTool,
            this.toolStripSeparator5,
            this.fieldToolStripMenuItem});
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(72, 23);
            this.toolStripMenuItem2.Text = "&Developer";
            this.toolStripMenuItem2.Visible = false;
            // 
            // MnutableIDTool
            // 
            this.MnutableIDTool.Name = "MnutableIDTool";
            this.MnutableIDTool.Size = new System.Drawing.Size(140, 22);
            this.MnutableIDTool.Text = "&Table ID";
            this.MnutableIDTool.Visible = false;
            this.MnutableIDTool.Click += new System.EventHandler(this.MnutableIDTool_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(137, 6);
            this.toolStripSeparator5.Visible = false;
            // 
            // fieldToolStripMenuItem
            // 
            this.fieldToolStripMenuItem.Name = "fieldToolStripMenuItem";
            this.fieldToolStripMenuItem.Size = new System.Drawing.Size(140, 22);
            this.fieldToolStripMenuItem.Text = "Insert &Field";
            this.fieldToolStripMenuItem.Visible = false;
            this.fieldToolStripMenuItem.Click += new System.EventHandler(this.fieldToolStripMenuItem_Click);
            // 
            // TxtTableInfo
            // 
            this.TxtTableInfo.Name = "TxtTableInfo";
            this.TxtTableInfo.ReadOnly = true;
            this.TxtTableInfo.Size = new System.Drawing.Size(200, 23);
            this.TxtTableInfo.Visible = false;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblUnregistered});
            this.statusStrip1.Location = new System.Drawing.Point(0, 578);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(800, 22);
            this.statusStrip1.TabIndex = 2;
            // 
            // lblUnregistered
            // 
            this.lblUnregistered.Name = "lblUnregistered";
            this.lblUnregistered.Size = new System.Drawing.Size(76, 17);
            this.lblUnregistered.Text = "Unregistered";
            // 
            // textControl1
            // 
            this.textControl1.BackColor = System.Drawing.SystemColors.Window;
            this.textControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textControl1.Location = new System.Drawing.Point(0, 27);
            this.textControl1.Name = "textControl1";
            this.textControl1.Size = new System.Drawing.Size(800, 551);
            this.textControl1.TabIndex = 1;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.textControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "frmMain";
            this.Text = "frmMain";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        public System.Windows.Forms.ToolStripMenuItem MnutableIDTool;
        public System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        public System.Windows.Forms.ToolStripMenuItem fieldToolStripMenuItem;
        public System.Windows.Forms.ToolStripTextBox TxtTableInfo;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblUnregistered;
        public TXTextControl.TextControl textControl1;
    }
}
