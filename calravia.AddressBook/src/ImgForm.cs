/*
 * Shows the images of the ANA_IMG table from the shared DBUtility dataset in a grid, and lets the
 * user pick one, upload a file, delete an unused one or clear the choice for the owning form.
 * Every change follows the same order: edit the DataTable, write it through adaptImgTable.Update,
 * call AcceptChanges, rebuild the grid with ReloadImgGrid, then refill the owner's image list.
 * Picks, deletions checks and refreshes are all passed to Owner cast to MainForm, so the form must
 * be shown with a MainForm owner.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Janus.Windows.GridEX;

using calravia.AddressBook.DB;
using calravia.AddressBook.Resources;
using calravia.AddressBook.Utility;

using System.IO;
using System.Configuration;
using System.Drawing;


namespace calravia.AddressBook
{
    public partial class ImgForm : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// ID of the image to highlight when the form loads. It is compared with the text of each
        /// row's ID_IMG cell.
        /// </summary>
        private string    guidCurrImg;
        private DBUtility dbutility;
        private Timer     lblDelTimer;

        public string GuidCurrImg
        {
            get { return guidCurrImg; }
            set { guidCurrImg = value; }
        }

        protected DBUtility Dbutility
        {
            get { return dbutility; }
            set { dbutility = value; }
        }

        /// <summary>
        /// The LangRes texts replace the placeholder texts set by InitializeComponent, so they must
        /// be assigned after it runs.
        /// </summary>
        public ImgForm(DBUtility dbutility)
        {
            InitializeComponent();
            InitializeTags();
            
            gridExImg.FocusCellFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;

            btnSelect.Text = LangRes.gui_btn_select; btnLoad.Text            = LangRes.gui_btn_load;
            btnClose.Text  = LangRes.gui_btn_close;  btnDelete.Text          = LangRes.gui_btn_delete;
            lblDeleted.Text= LangRes.gui_lblImageDeleted; btnDeselect.Text   = LangRes.gui_btn_Deselect;
            
            this.dbutility         = dbutility;
            this.Text              = LangRes.gui_imgFormTitle;
            openFileImg.Filter     = LangRes.gui_imgFormSelFile;
            openFileImg.Title      = LangRes.gui_imgFormSelFileTitle;

            if (GenericUtility.ThemeParser != null)
            {
                GenericUtility.ThemeParser.ApplyTheme(this);
            }
        }

        private void InitializeTags()
        {
            this.Tag = "standardForm/mainOffice2007Form";
        }

        /// <summary>
        /// If no row's ID_IMG equals GuidCurrImg, for example when it is unset, the grid stays on
        /// its default row.
        /// </summary>
        private void ImgForm_Load(object sender, EventArgs e)
        {
            lblDeleted.Visible = false;

            ReloadImgGrid();

            foreach (GridEXRow row in gridExImg.GetDataRows())
            {
                if (row.Cells["ID_IMG"].Value.ToString() == GuidCurrImg)
                {
                    gridExImg.MoveTo(row); break;
                }
            }
            
        }

        private void ReloadImgGrid()
        {
            // The column is moved to ordinal 1 before binding, so that RetrieveStructure builds
            // the grid columns with the image column in that position.
            dbutility.dataSetImg.ANA_IMG.Columns["BINARY_CONTENT"].SetOrdinal(1);

            dbutility.SetDatasetConnectionString_img(DBUtility.DBType.imgDB);
            // The table is read again and imgLstApt is refilled on every reload. FormattingRow
            // then looks up each row's icon in imgLstApt by its ID_IMG key.
            dbutility.ReadDB_img(null, null);
            dbutility.PopulateImgList(imgLstApt);

            gridExImg.SetDataBinding(dbutility.dataSetImg.ANA_IMG, "");
            gridExImg.RetrieveStructure(false);

            foreach (GridEXColumn col in gridExImg.RootTable.Columns) col.EditType = EditType.NoEdit;

            gridExImg.RootTable.Columns["ID_IMG"].Visible          = false;

            gridExImg.RootTable.Columns["BINARY_CONTENT"].Caption  = "";
            gridExImg.RootTable.Columns["NAME"].Caption            = LangRes.db_ANA_IMG_colName_ID_IMG;
            gridExImg.RootTable.Columns["BINARY_CONTENT"].ColumnType = ColumnType.Image; gridExImg.RootTable.Columns["BINARY_CONTENT"].Width = 25;
            // The name column takes the grid width minus 50, which leaves room for the 25-pixel
            // image column.
            gridExImg.RootTable.Columns["NAME"].Width              = gridExImg.Width -50;
            
        }

        /// <summary>
        /// Checks the file's byte size first, then its pixel size against the limits in app
        /// settings. After that it inserts a new row or overwrites a row with the same file name,
        /// saves, and reselects that name.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            if (openFileImg.ShowDialog(this) == DialogResult.OK)
            {
                FileInfo img = new FileInfo(openFileImg.FileName);
                long imglen = img.Length;
                int maxlenght = int.Parse(ConfigurationManager.AppSettings["pngDimLimit"]);

                if (imglen > maxlenght)
                {
                    // The division is an integer division done before rounding, so a limit of
                    // 50000 bytes shows as 48 (KB) and any remainder is dropped.
                    string dimLimit = Math.Round((double)(maxlenght / 1024), 0).ToString();
                    MessageBox.Show(string.Format(LangRes.msgBox_imageSizeErr, dimLimit));
                    return;
                }

                int width = -1, height = -1; Image readimg;

                using (FileStream imgFs = new FileStream(openFileImg.FileName, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
                {
                    readimg = Image.FromStream(imgFs);
                }
                width = readimg.Width; height = readimg.Height; 

                int maxWlenght = int.Parse(ConfigurationManager.AppSettings["pngWidthLimit"]);
                int maxHlenght = int.Parse(ConfigurationManager.AppSettings["pngHeightLimit"]);

                if (width > maxWlenght || height > maxHlenght)
                {
                    MessageBox.Show(string.Format(LangRes.msgBox_imageDimErr, maxWlenght, maxHlenght));
                    return;
                }

                // Single quotes are doubled to escape them in the DataTable filter, so O'Brien.png
                // becomes NAME = 'O''Brien.png'.
                DataRow[] row = dbutility.dataSetImg.ANA_IMG.Select("NAME = '" 
                                                                    + Path.GetFileName(openFileImg.FileName).Replace("'", "''") + "'"); 
                bool newfile = false;
                DataRow newrow;

                if (row != null && row.Length > 0)
                {
                    DialogResult question =  MessageBox.Show(LangRes.gui_msgBoxOverwriteImg, 
                                                    LangRes.gui_msgBoxOverwriteImgTitle, MessageBoxButtons.YesNo);

                    // Answering No leaves the table untouched.
                    if (question == DialogResult.No) return;
                    newrow = row[0];
                }
                else
                {
                    newfile = true;
                    // The new row gets a fresh GUID string as its ID. It is added to the table
                    // only after its content is set.
                    newrow  = dbutility.dataSetImg.ANA_IMG.NewRow(); newrow["ID_IMG"] = Guid.NewGuid().ToString();
                }

                newrow["NAME"] = Path.GetFileName(openFileImg.FileName);

                Byte[] fileContent;

                using (FileStream fs = new FileStream(openFileImg.FileName, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
                {
                    fs.Length.ToString();
                    fileContent = new Byte[(int)fs.Length];
                    fs.Read(fileContent, 0, (int)fs.Length);
                }
                
                newrow["BINARY_CONTENT"] = fileContent;
                
                // An existing row was already changed in place, so only a new row needs adding.
                if (newfile) dbutility.dataSetImg.ANA_IMG.Rows.Add(newrow);
                
                dbutility.adaptImgTable.Update(dbutility.dataSetImg.ANA_IMG);

                dbutility.dataSetImg.ANA_IMG.AcceptChanges();

                ReloadImgGrid();

                gridExImg.Select();

                // Counts rows up to the one with the uploaded name. A match on the third row gives
                // 2. With no match, pos ends at the last index.
                int pos = -1;

                foreach (DataRow tmpRow in dbutility.dataSetImg.ANA_IMG.Rows)
                {
                    pos++;
                    if (tmpRow["NAME"].ToString() == Path.GetFileName(openFileImg.FileName)) break;
                }

                gridExImg.MoveTo(pos);

                dbutility.PopulateImgList(((MainForm)this.Owner).GetCurrImgList());
            }
            
        }

        /// <summary>
        /// Centres the icon and keys it by the row's ID_IMG. The table row at the grid position is
        /// skipped when it is Deleted, because reading fields of a deleted DataRow throws.
        /// </summary>
        private void gridExImg_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            GridEXFormatStyle style = new GridEXFormatStyle();

            style.ImageHorizontalAlignment = ImageHorizontalAlignment.Center;

            if (e.Row.Table.Columns.Contains("BINARY_CONTENT")) e.Row.Cells["BINARY_CONTENT"].FormatStyle = style;
            
            if (e.Row.Table.Columns.Contains("BINARY_CONTENT") && 
                    dbutility.dataSetImg.ANA_IMG.Rows[e.Row.Position].RowState != DataRowState.Deleted)
            {
                e.Row.Cells["BINARY_CONTENT"].ImageKey = dbutility.dataSetImg.ANA_IMG.Rows[e.Row.Position]["ID_IMG"].ToString();
            }
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            SelectGridRow();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void gridExImg_DoubleClick(object sender, EventArgs e)
        {
            SelectGridRow();
        }

        /// <summary>
        /// The form closes even when no row is current. In that case the owner is not called.
        /// </summary>
        private void SelectGridRow()
        {
            if (gridExImg.GetRow() != null)
            {
                ((MainForm)this.Owner).ChangeImgApt(gridExImg.GetRow().Cells["ID_IMG"].Text, gridExImg.GetRow().Cells["NAME"].Text);
            }
            this.Close();
        }

        private void gridExImg_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return) SelectGridRow();
        }

        /// <summary>
        /// Refuses if the owner reports the image as in use. Otherwise it deletes the first row
        /// with a matching ID, saves, and briefly shows the deleted label.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (gridExImg.GetRow() == null) return;

            string idImg = gridExImg.GetRow().Cells["ID_IMG"].Text;

            if (((MainForm)this.Owner).ImgIsUsed(idImg))
            {
                MessageBox.Show(LangRes.msgBox_unableDeleteImg, LangRes.msgBox_attention, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                gridExImg.Select();
                return;
            }
            
            foreach (DataRow row in dbutility.dataSetImg.ANA_IMG.Rows)
            {
                if (row["ID_IMG"].ToString() == idImg)
                {
                    row.Delete(); break;
                }
            }

            dbutility.adaptImgTable.Update(dbutility.dataSetImg.ANA_IMG);

            dbutility.dataSetImg.ANA_IMG.AcceptChanges();

            ReloadImgGrid();

            gridExImg.Select();

            lblDeleted.Visible = true;

            // A Windows Forms timer raises Tick on the UI thread once this handler returns, so
            // attaching the handler after Start misses no tick.
            lblDelTimer = new Timer();
            lblDelTimer.Interval = 1000;
            lblDelTimer.Enabled = true;
            lblDelTimer.Start();
            lblDelTimer.Tick += new EventHandler(Timer_Tick);

            dbutility.PopulateImgList(((MainForm)this.Owner).GetCurrImgList()) ;
        }

        /// <summary>
        /// Hides the label about one second after a delete. Only the timer currently stored in
        /// lblDelTimer hides the label and is stopped.
        /// </summary>
        public void Timer_Tick(Object sender, EventArgs eArgs)
        {
            if (sender == lblDelTimer)
            {
                lblDeleted.Visible = false;
                lblDelTimer.Stop();
            }
        }

        /// <summary>
        /// Unlike selecting, this passes a null name to the owner and keeps the form open.
        /// </summary>
        private void btnDeselect_Click(object sender, EventArgs e)
        {
            if (gridExImg.GetRow() == null) return;

            ((MainForm)this.Owner).ChangeImgApt(gridExImg.GetRow().Cells["ID_IMG"].Text, null);
        }
    }
}
