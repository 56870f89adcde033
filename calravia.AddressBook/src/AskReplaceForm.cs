using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using calravia.common;

namespace calravia.AddressBook
{
	/// <summary>
    /// generic Form for Message Box; this Form is displayed when MergeExecutor found one 
    /// unique conflict and when ImagesManagerForm found a duplicate image, asking for replacing or not.
    /// It has an "apply to all" field used for MergeExecutor.
	/// </summary>
	/// <remarks> 
    /// After the user chose "Yes" or "No" value, IsApplyToAllChecked field keeped the checkbox value.
    /// </remarks>
	public class AskReplaceForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>User choice for applying conflict choice to all occurrences</summary>
        public bool IsApplyToAllChecked;

        /// allocation of GUI components
        private IContainer components= null;
        private Label label1;
        private System.Windows.Forms.Button buttonYes;
        private System.Windows.Forms.Button buttonNo;
        private CheckBox checkBox1;

        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) { components.Dispose(); }
			base.Dispose(disposing);
		}
		
		void InitializeComponent()
		{
            this.label1 = new System.Windows.Forms.Label();
            this.buttonYes = new System.Windows.Forms.Button();
            this.buttonNo = new System.Windows.Forms.Button();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(459, 212);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            // 
            // buttonYes
            // 
            this.buttonYes.Location = new System.Drawing.Point(144, 236);
            this.buttonYes.Name = "buttonYes";
            this.buttonYes.Size = new System.Drawing.Size(86, 25);
            this.buttonYes.TabIndex = 1;
            this.buttonYes.Text = "button1";
            this.buttonYes.UseVisualStyleBackColor = true;
            this.buttonYes.Click += new System.EventHandler(this.buttonYes_Click);
            // 
            // buttonNo
            // 
            this.buttonNo.Location = new System.Drawing.Point(236, 236);
            this.buttonNo.Name = "buttonNo";
            this.buttonNo.Size = new System.Drawing.Size(86, 25);
            this.buttonNo.TabIndex = 2;
            this.buttonNo.Text = "button2";
            this.buttonNo.UseVisualStyleBackColor = true;
            this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.Location = new System.Drawing.Point(328, 236);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(155, 25);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // AskReplaceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(483, 273);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.buttonNo);
            this.Controls.Add(this.buttonYes);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AskReplaceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "AskReplaceForm";
            this.ResumeLayout(false);
		
		}

        /// <summary>
        /// Initialize instance of AskReplaceForm, setting title, message and button texts, 
        /// sets to "No" the DialogResult field and applies UI theme.
        /// </summary>
        /// <param name="message"> Replace message to be shown</param>
        /// <param name="title"> Form title</param>
        public AskReplaceForm(String message, string title) 
        {
            InitializeComponent();
            InitializeTags();
            // Runs after InitializeComponent, replacing the designer's placeholder texts such as
            // "label1" and "button1".
            this.Text = title;
            this.label1.Text = message;
            this.buttonNo.Text = calravia.AddressBook.Resources.LangRes.msgBox_No;
            this.buttonYes.Text = calravia.AddressBook.Resources.LangRes.msgBox_Yes;
            this.checkBox1.Text = calravia.AddressBook.Resources.LangRes.msgBox_applyToAll;
            // Defaults to No before any button is pressed.
            DialogResult = System.Windows.Forms.DialogResult.No;
            IsApplyToAllChecked = false;
            // The theme is applied only when a ThemeParser exists; otherwise the form keeps its
            // designer look.
            if (Utility.GenericUtility.ThemeParser != null)
                Utility.GenericUtility.ThemeParser.ApplyTheme(this);
        }
        private void InitializeTags()
        {
            this.Tag = "standardForm/mainOffice2007Form";
        }
        private void buttonYes_Click(object sender, EventArgs e)
        {
            // The buttons have no DialogResult of their own. Setting the form's DialogResult here
            // is what closes a modal dialog.
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            // Both buttons copy the checkbox, so "apply to all" can repeat either answer. Closing
            // the window without a button leaves IsApplyToAllChecked false.
            IsApplyToAllChecked = checkBox1.Checked;
        }

        private void buttonNo_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.No;
            IsApplyToAllChecked = checkBox1.Checked;
        }
    }
}
