using System;
using System.Windows.Forms;

namespace SelvaVex
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// The developer-mode flag, set by SelvaVex.IsDeveloper.
        /// </summary>
        public bool DevValue;

        public frmMain()
        {
            InitializeComponent();
            // Mono lays out a ToolStripTextBox only as wide as its text, so an empty one vanishes.
            TxtTableInfo.TextBox.MinimumSize = new System.Drawing.Size(TxtTableInfo.Width, 0);
        }

        /// <summary>
        /// Shows "Unregistered" while this copy is not registered. It gates nothing.
        /// </summary>
        public void IsRegister(bool cValue)
        {
            lblUnregistered.Visible = !cValue;
        }

        private void MnutableIDTool_Click(object sender, EventArgs e)
        {
            string ids = "";
            foreach (TXTextControl.Table tbl in textControl1.Tables)
                ids = ids + (ids == "" ? "" : ", ") + tbl.ID;
            TxtTableInfo.Text = "Tables: " + ids;
        }

        /// <summary>
        /// Puts an empty text field at the caret with the next free ID, for a template's
        /// SetFieldText and SelFieldsText.
        /// </summary>
        private void fieldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TXTextControl.TextField fld = new TXTextControl.TextField();
            foreach (TXTextControl.TextField other in textControl1.TextFields)
                fld.ID = Math.Max(fld.ID, other.ID);
            fld.ID = fld.ID + 1;
            textControl1.TextFields.Add(fld);
            TxtTableInfo.Text = "Field " + fld.ID;
        }
    }
}
