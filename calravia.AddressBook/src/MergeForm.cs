/*
 * Dialog shown when both an application database and an upload database exist. It asks whether to
 * keep one of them or merge them. The constructor localizes every label from LangRes and applies
 * the theme only when a ThemeParser is set. Execute stores the choice on the container MainForm
 * and closes, and Exit closes the owner form as well.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using calravia.AddressBook.Resources;
using calravia.AddressBook.DB;
using calravia.AddressBook.Utility;

namespace calravia.AddressBook
{
    public partial class MergeForm : Office2007Form
    {
        private MainForm containerForm;

        public MergeForm(DBUtility dbutility, MainForm containerForm)
        {
            InitializeComponent();
            InitializeTags();

            this.containerForm = containerForm;

            lblMergeQuest.Text = LangRes.gui_msgAppUpDb;
            btnExecute.Text = LangRes.gui_btnExecuteMerge;
            rbApp.Text = LangRes.gui_rbDbApp;
            rbUp.Text = LangRes.gui_rbDbUpload;
            rbMerge.Text = LangRes.gui_rbDbMerge;
            btnExit.Text = LangRes.gui_btnExitMergeForm;

            // setting theme
            if (GenericUtility.ThemeParser != null)
            {
                GenericUtility.ThemeParser.ApplyTheme(this);
            }
        }

        private void InitializeTags()
        {
            this.Tag = "standardForm/mainOffice2007Form";
        }

        private void MergeForm_Load(object sender, EventArgs e)
        {
            
        }

        private void btnExecute_Click(object sender, EventArgs e)
        {
            // rbMerge is never read: any state with neither rbApp nor rbUp checked results in
            // mergeDb. rbApp starts checked.
            if (rbApp.Checked)
            {
                containerForm.MergeChoice = MergeOptions.useAppDb;
            }
            else if (rbUp.Checked)
            {
                containerForm.MergeChoice = MergeOptions.useUploadDb;
            }
            else
            {
                containerForm.MergeChoice = MergeOptions.mergeDb;
            }

            Close();
        }

        /// <summary>
        /// The owner form is closed before this dialog, so leaving here ends the main form too.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Closing mainForm
            this.Owner.Close();
            // Closing MergeForm
            Close();
        }
    }
}
