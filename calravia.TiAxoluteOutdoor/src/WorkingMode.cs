/*
 * Shows a small dialog where the user picks one of two communication modes and saves it to the
 * project's XML settings. The constructor builds the controls, fills their captions from resources
 * and reads the stored mode string to check a radio button. Confirming, by button or by Enter,
 * writes the chosen mode back through the same XML manager and clears the offset address when
 * Ethernet is picked. Cancel closes without writing anything.
 */
#region

using System;
using calravia.TiAxoluteOutdoor.Utility;
using DevComponents.DotNetBar;

#endregion

namespace calravia.TiAxoluteOutdoor
{
  /// <summary>
  ///   Working Mode Visual Form
  /// </summary>
  public class WorkingMode : Office2007Form
  {
    #region Private Fields

    /// <summary>
    /// Owns the image list created in InitializeComponent, so Dispose can release it with the form.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Docked at the bottom and disabled, so it draws a fixed colored strip above the button bar
    /// and cannot be dragged.
    /// </summary>
    private System.Windows.Forms.Splitter splitter1;
    private Janus.Windows.EditControls.UIButton uiButtonCancel;
    private Janus.Windows.EditControls.UIButton uiButtonEnd;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCtrl;
    private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
    /// <summary>
    /// Both radio buttons sit in the same group box, so WinForms keeps at most one of them checked.
    /// </summary>
    private System.Windows.Forms.RadioButton radioButton2;
    private System.Windows.Forms.RadioButton radioButton1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ImageList imageList;
    
    #endregion

    /// <summary>
    /// Control creation must come first: InitCaptions and SetWorkingMode write into the controls
    /// built by InitializeComponent, and the theme is applied last so it sees the final texts and
    /// check states.
    /// </summary>
    public WorkingMode()  {
      this.InitializeComponent();
      this.InitCaptions();
      this.SetWorkingMode();
      GenericUtility.ThemeParser.ApplyTheme(this);
   }

    /// <summary>
    /// Init form's labels
    /// </summary>
    private void InitCaptions()
    {

      // Replaces the placeholder texts starting with "$" set by the designer. The title and the
      // group box share the "workingMode" key.
      Text = GenericUtility.RM.GetString("workingMode");
      label2.Text = GenericUtility.RM.GetString("insertWorkingMode");
      uiGroupBox1.Text = GenericUtility.RM.GetString("workingMode");
      radioButton1.Text = GenericUtility.RM.GetString("ethernet");
      radioButton2.Text = GenericUtility.RM.GetString("scs");
      uiButtonEnd.Text = GenericUtility.RM.GetString("confirm");
      uiButtonCancel.Text = GenericUtility.RM.GetString("cancel");
    }

    /// <summary>
    /// Maps the radio buttons to the stored code: "1" for Ethernet, "0" for the bus. With neither
    /// button checked the result is 0, so the bus is the fallback here.
    /// </summary>
    private int GetWorkingMode() {
      if (radioButton1.Checked)
      {
        return 1;
      }
      else if (radioButton2.Checked)
      {
        return 0;
      }
      else
      {
        return 0;
      }
    }

    /// <summary>
    /// Reads the stored mode back into the buttons. Any code other than 0 or 1 selects Ethernet. A
    /// non-numeric stored value makes int.Parse throw, which escapes the constructor and stops the
    /// form from opening.
    /// </summary>
    private void SetWorkingMode() {
            // The mode is stored as a string and parsed on every open, so a stored "1" checks
            // Ethernet and "0" checks the other button.
            switch (int.Parse(AppHelper.PrjManager.GetXMLManager().GetComMode()))
            {
                case 1:
                    // The designer already checks radioButton1. Setting it here keeps the outcome
                    // the same if that designer default changes.
                    radioButton1.Checked = true;
                    break;
                case 0:
                    radioButton2.Checked = true;
                    break;
                default:
                    radioButton1.Checked = true;
                    break;
            }
    }
    #region Private Methods

    #region Load/Close/OnSave/hook the Enter/Esc button

    /// <summary>
    /// Moves the group box from its designer position (12, 2) to (12, 12) once the form loads.
    /// </summary>
    private void WorkingMode_Load(object sender, EventArgs e)
    {
      uiGroupBox1.Location = new System.Drawing.Point(12, 12);
    }

    /// <summary>
    /// Close Event Handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void uiButtonCancel_Click(object sender, EventArgs e)
    {
      // Nothing is written, so the stored mode and offset address stay as they were when the form
      // opened.
      Close();
    }

    /// <summary>
    /// Only fires because KeyPreview is on. Enter (char 13) confirms exactly like the Confirm
    /// button, but only while that button is enabled.
    /// </summary>
    private void WorkingMode_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // The handler ignores its arguments, so passing null for the event args is harmless.
      // e.Handled is not set.
      if ((e.KeyChar == 13) && (uiButtonEnd.Enabled == true))
        uiButtonEnd_Click(uiButtonEnd, null);
    }

    /// <summary>
    /// Save and Close Event Handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void uiButtonEnd_Click(object sender, EventArgs e)
    {
      // Choosing Ethernet also clears the offset address, so no address set for bus mode is left
      // over. Choosing the bus leaves the stored offset as it is.
      AppHelper.PrjManager.GetXMLManager().SetComMode(GetWorkingMode().ToString());
      // Reads the button state directly rather than the value from GetWorkingMode. The two agree
      // because Ethernet maps to 1.
      if( radioButton1.Checked ) {
        AppHelper.PrjManager.GetXMLManager().SetOffsetIUAddress("");
      }
      // Writes the same mode a second time, after the offset has been cleared.
      AppHelper.PrjManager.GetXMLManager().SetComMode(GetWorkingMode().ToString());
      // If any of the XML manager calls throws, the exception leaves the handler before this line
      // and the form stays open.
      Close();
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
      // components is null only if InitializeComponent never ran, so this check guards Dispose
      // during a failed construction.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion


    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkingMode));
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
      this.uiButtonEnd = new Janus.Windows.EditControls.UIButton();
      this.tableLayoutPanelCtrl = new System.Windows.Forms.TableLayoutPanel();
      this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
      this.radioButton2 = new System.Windows.Forms.RadioButton();
      this.radioButton1 = new System.Windows.Forms.RadioButton();
      this.panel1 = new System.Windows.Forms.Panel();
      this.label2 = new System.Windows.Forms.Label();
      this.label3 = new System.Windows.Forms.Label();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      this.tableLayoutPanelCtrl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
      this.uiGroupBox1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // splitter1
      // 
      this.splitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(34)))));
      this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.splitter1.Enabled = false;
      this.splitter1.Location = new System.Drawing.Point(0, 178);
      this.splitter1.Name = "splitter1";
      this.splitter1.Size = new System.Drawing.Size(492, 3);
      this.splitter1.TabIndex = 6;
      this.splitter1.TabStop = false;
      this.splitter1.Tag = "standardForm/splitter";
      // 
      // uiButtonCancel
      // 
      this.uiButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.uiButtonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.uiButtonCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonCancel.Icon")));
      this.uiButtonCancel.Location = new System.Drawing.Point(389, 12);
      this.uiButtonCancel.Name = "uiButtonCancel";
      this.uiButtonCancel.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Black;
      this.uiButtonCancel.Size = new System.Drawing.Size(100, 25);
      this.uiButtonCancel.TabIndex = 1;
      this.uiButtonCancel.Text = "$Annula";
      this.uiButtonCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
      this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
      // 
      // uiButtonEnd
      // 
      this.uiButtonEnd.Anchor = System.Windows.Forms.AnchorStyles.None;
      this.uiButtonEnd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.uiButtonEnd.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonEnd.Icon")));
      this.uiButtonEnd.Location = new System.Drawing.Point(283, 12);
      this.uiButtonEnd.Name = "uiButtonEnd";
      this.uiButtonEnd.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Black;
      this.uiButtonEnd.Size = new System.Drawing.Size(100, 25);
      this.uiButtonEnd.TabIndex = 2;
      this.uiButtonEnd.Text = "$Fine";
      this.uiButtonEnd.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
      this.uiButtonEnd.Click += new System.EventHandler(this.uiButtonEnd_Click);
      // 
      // tableLayoutPanelCtrl
      // 
      this.tableLayoutPanelCtrl.BackColor = System.Drawing.Color.WhiteSmoke;
      this.tableLayoutPanelCtrl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableLayoutPanelCtrl.BackgroundImage")));
      this.tableLayoutPanelCtrl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.tableLayoutPanelCtrl.ColumnCount = 4;
      this.tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanelCtrl.Controls.Add(this.uiButtonCancel, 3, 0);
      this.tableLayoutPanelCtrl.Controls.Add(this.uiButtonEnd, 2, 0);
      this.tableLayoutPanelCtrl.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.tableLayoutPanelCtrl.Location = new System.Drawing.Point(0, 181);
      this.tableLayoutPanelCtrl.Name = "tableLayoutPanelCtrl";
      this.tableLayoutPanelCtrl.RowCount = 1;
      this.tableLayoutPanelCtrl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanelCtrl.Size = new System.Drawing.Size(492, 50);
      this.tableLayoutPanelCtrl.TabIndex = 5;
      this.tableLayoutPanelCtrl.Tag = "standardForm/tableLayoutPanel";
      // 
      // uiGroupBox1
      // 
      this.uiGroupBox1.Controls.Add(this.radioButton2);
      this.uiGroupBox1.Controls.Add(this.radioButton1);
      this.uiGroupBox1.Controls.Add(this.panel1);
      this.uiGroupBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.uiGroupBox1.ForeColor = System.Drawing.SystemColors.Highlight;
      this.uiGroupBox1.Location = new System.Drawing.Point(12, 2);
      this.uiGroupBox1.Name = "uiGroupBox1";
      this.uiGroupBox1.Size = new System.Drawing.Size(470, 155);
      this.uiGroupBox1.TabIndex = 7;
      this.uiGroupBox1.Text = "$workingMode";
      this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
      // 
      // radioButton2
      // 
      this.radioButton2.Location = new System.Drawing.Point(202, 118);
      this.radioButton2.Name = "radioButton2";
      this.radioButton2.Size = new System.Drawing.Size(191, 22);
      this.radioButton2.TabIndex = 4;
      this.radioButton2.Text = "$SCS";
      this.radioButton2.UseVisualStyleBackColor = true;
      // 
      // radioButton1
      // 
      this.radioButton1.Checked = true;
      this.radioButton1.Location = new System.Drawing.Point(202, 95);
      this.radioButton1.Name = "radioButton1";
      this.radioButton1.Size = new System.Drawing.Size(191, 22);
      this.radioButton1.TabIndex = 3;
      this.radioButton1.TabStop = true;
      this.radioButton1.Text = "$Ethernet";
      this.radioButton1.UseVisualStyleBackColor = true;
      // 
      // panel1
      // 
      this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
      this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel1.Controls.Add(this.label2);
      this.panel1.Controls.Add(this.label3);
      this.panel1.Location = new System.Drawing.Point(6, 21);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(458, 59);
      this.panel1.TabIndex = 2;
      this.panel1.Tag = "standardForm/panelInfo";
      // 
      // label2
      // 
      this.label2.BackColor = System.Drawing.Color.Transparent;
      this.label2.ForeColor = System.Drawing.Color.Black;
      this.label2.ImageAlign = System.Drawing.ContentAlignment.TopRight;
      this.label2.Location = new System.Drawing.Point(-1, 0);
      this.label2.Name = "label2";
      this.label2.Padding = new System.Windows.Forms.Padding(5);
      this.label2.Size = new System.Drawing.Size(420, 58);
      this.label2.TabIndex = 1;
      this.label2.Text = "$insertWorkingMode";
      // 
      // label3
      // 
      this.label3.BackColor = System.Drawing.Color.Transparent;
      this.label3.ForeColor = System.Drawing.Color.Black;
      this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
      this.label3.ImageAlign = System.Drawing.ContentAlignment.TopRight;
      this.label3.Location = new System.Drawing.Point(417, 0);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(40, 58);
      this.label3.TabIndex = 3;
      // 
      // imageList
      // 
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList.Images.SetKeyName(0, "navigate_right.ico");
      this.imageList.Images.SetKeyName(1, "check.ico");
      // 
      // WorkingMode
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.WhiteSmoke;
      this.ClientSize = new System.Drawing.Size(492, 231);
      this.ControlBox = false;
      this.Controls.Add(this.uiGroupBox1);
      this.Controls.Add(this.splitter1);
      this.Controls.Add(this.tableLayoutPanelCtrl);
      this.DoubleBuffered = true;
      this.EnableGlass = false;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.Name = "WorkingMode";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Tag = "standardForm/mainOffice2007Form";
      this.Text = "$EditContacts";
      this.Load += new System.EventHandler(this.WorkingMode_Load);
      this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.WorkingMode_KeyPress);
      this.tableLayoutPanelCtrl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
      this.uiGroupBox1.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    #endregion
  }
}
