/*
 * Shows a two-page dialog that chooses an installation type and writes that choice to the
 * project's XML settings. The first page picks single-family or compound, and only compound leads
 * to a second page that picks apartment-only or block, floor and apartment calling. _currentStep
 * records which page is showing, and ChangeCurrentStep swaps the group boxes and the end button to
 * match it. The confirm handler either moves to the second page or saves and closes. On opening,
 * the stored mode is read back into the radio buttons, which also sets the end button's caption
 * and icon.
 */
using calravia.BTUtils;
using DevComponents.DotNetBar;
using calravia.TiAxoluteOutdoor.Utility;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace calravia.TiAxoluteOutdoor
{
    public class PlantType : DevComponents.DotNetBar.Office2007Form
    {
        /// <summary>
        /// Never assigned before the first confirm, so it starts at the enum's zero value,
        /// projectModeStep, which matches the designer showing only the first group box.
        /// </summary>
        PlantTypeStep _currentStep;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCtrl;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox4;
        private System.Windows.Forms.RadioButton radioButton6;
        private System.Windows.Forms.RadioButton radioButton7;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ImageList imageList;
        private Janus.Windows.EditControls.UIButton uiButtonCancel;
        private Janus.Windows.EditControls.UIButton uiButtonEnd;
        private Janus.Windows.EditControls.UIButton uiButtonBack;
	
        public PlantType()
        {
            InitializeComponent();
            // Runs before ChangeEndButton, so the "next" caption set here is replaced whenever
            // single-family is the loaded choice.
            InitCaptions();
            // Must run after InitializeComponent, because setting Checked raises CheckedChanged,
            // which updates the end button.
            SetProjectMode();
            // Also sets the end button for the designer default, in case loading the mode checked
            // nothing new.
            ChangeEndButton();
            // Overrides the designer's larger client size, which fit both group boxes stacked.
            Size = new System.Drawing.Size(500, 250);   
            // Runs after all captions, sizes and checked states are final.
            Utility.GenericUtility.ThemeParser.ApplyTheme(this);
        }
	
        private void InitCaptions()
        {
	    // Every designer placeholder text that starts with "$" is replaced here. label3 and label9
	    // carry only images and get no text.
	    Text = Utility.GenericUtility.RM.GetString("plantType"); 
	    uiButtonCancel.Text = Utility.GenericUtility.RM.GetString("cancel");
	    uiGroupBox1.Text = Utility.GenericUtility.RM.GetString("plantType");
	    label2.Text = Utility.GenericUtility.RM.GetString("insertPlantType");
	    label8.Text = Utility.GenericUtility.RM.GetString("insertPlantType2");
	    uiGroupBox4.Text = Utility.GenericUtility.RM.GetString("plantType2");
	    radioButton1.Text = Utility.GenericUtility.RM.GetString("familiar");
	    radioButton2.Text = Utility.GenericUtility.RM.GetString("residence");
	    radioButton7.Text = Utility.GenericUtility.RM.GetString("onlyApartment");
	    radioButton6.Text = Utility.GenericUtility.RM.GetString("blockFloorApartment");
	    uiButtonEnd.Text = Utility.GenericUtility.RM.GetString("next");
	    uiButtonBack.Text = Utility.GenericUtility.RM.GetString("back");
	    uiButtonCancel.Text = Utility.GenericUtility.RM.GetString("cancel");
        }
        
        
        private void ChangeCurrentStep()
        {
            switch (_currentStep)
            {
                // Only reachable through the back button, and the user can only reach the second
                // page with compound checked. Back leaves that choice unchanged, so "next" and the
                // forward arrow here agree with what ChangeEndButton would pick.
                case PlantTypeStep.projectModeStep:
                    uiGroupBox1.Visible = true;
                    uiGroupBox4.Visible = false;
                    uiButtonBack.Visible = false;
                    uiButtonEnd.Text = Utility.GenericUtility.RM.GetString("next");
                    // Image 0 is the forward arrow and image 1 is the check mark, as keyed in
                    // InitializeComponent.
                    uiButtonEnd.Icon = System.Drawing.Icon.FromHandle((imageList.Images[0] as Bitmap).GetHicon()); 
                    break;
                case PlantTypeStep.projectMode2Step:	
                    uiGroupBox1.Visible = false;		
                    // radioButton6 and radioButton7 are not wired to CheckedChanged, so the end
                    // button keeps "confirm" and the check mark on this page whichever is chosen.
                    uiGroupBox4.Visible = true;
                    uiButtonBack.Visible = true;
                    uiButtonEnd.Text = Utility.GenericUtility.RM.GetString("confirm");
                    uiButtonEnd.Icon = System.Drawing.Icon.FromHandle((imageList.Images[1] as Bitmap).GetHicon()); 

                    break;                
            }
        }
        /// <summary>
        /// Only visible on the second page, so the step is always projectMode2Step when this runs.
        /// </summary>
        private void uiButtonBack_Click(object sender, EventArgs e)
        {
            // Returns to the first page without clearing either radio group, so the user's earlier
            // choices stay in place.
            _currentStep = PlantTypeStep.projectModeStep;
            ChangeCurrentStep();
        }
        private void uiButtonConfirm_Click(object sender, EventArgs e)
        {	    
            // The second page appears only when compound is chosen on the first page. A
            // single-family choice, or any confirm on the second page, saves straight away.
            if (_currentStep == PlantTypeStep.projectModeStep && radioButton2.Checked)
            {			
                // Nothing is saved yet. Saving waits for a second confirm on the new page, which
                // takes the else branch.
                _currentStep = PlantTypeStep.projectMode2Step;
                ChangeCurrentStep();
            }
            else
            {			
                // Mode and direct-call flag are saved together. The flag is "1" only for mode 2,
                // so they always stay consistent.
                AppHelper.PrjManager.GetXMLManager().SetMode(GetProjectMode().ToString());
                if (GetProjectMode() == 2)
                {
                    AppHelper.PrjManager.GetXMLManager().SetDirectCall("1");
                }
                else
                {
                    AppHelper.PrjManager.GetXMLManager().SetDirectCall("0");
                }				
                // Closes only after both values are written. Cancel closes without writing either.
                Close();
            }
        }             
        private void uiButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Maps the two radio groups to the stored mode: 0 is single-family, 1 is a compound
        /// calling apartments only, 2 is a compound calling by block, floor and apartment. The
        /// second group counts only when the compound option is checked.
        /// </summary>
        private int GetProjectMode()
        {
            // radioButton1 and radioButton2 share uiGroupBox1 as parent, so at most one of them is
            // checked. The final return 0 covers the case where neither is.
            if (radioButton1.Checked)                
                return 0;                                               
            else if (radioButton2.Checked)
            {
                // Any state other than radioButton7 checked counts as mode 2, including neither
                // second-page button being checked.
                if(radioButton7.Checked)                
                    return 1;                                               
                else
                    return 2;                           
            }    
            return 0;
        }   
        private void SetProjectMode()
        {
            
            // int.Parse throws if the stored mode is not a number. Any numeric value other than 1
            // or 2 is shown as single-family.
            int _projectMode =int.Parse(calravia.TiAxoluteOutdoor.Utility.AppHelper.PrjManager.GetXMLManager().GetMode());            
            switch (_projectMode)
            {
                case 1:
                    // Checking radioButton2 unchecks radioButton1 in the same group. Both raise
                    // CheckedChanged, so ChangeEndButton runs during this step.
                    radioButton2.Checked = true;
                    radioButton7.Checked = true;
                    break;
                case 2:
                    radioButton2.Checked = true;
                    radioButton6.Checked = true;
                    break;
                case 0:
                default:
                    // Mode 0 and any other number both land here.
                    radioButton1.Checked = true;
                    // Resets the second group to apartments only, so picking compound later starts
                    // from the first choice on the second page.
                    radioButton7.Checked = true;
                    break;
            }
        }
        
        private void PlantType_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview lets the form see Enter before the focused control. The event args are
            // passed as null, and the confirm handler does not read them.
            if (e.KeyChar=='\r' && uiButtonEnd.Enabled)
            {
                uiButtonConfirm_Click(uiButtonEnd, null);
            }
        }	
        private void PlantType_Load(object sender, EventArgs e)
        {			
            // The designer stacks the two group boxes. Both are moved to the same spot, and
            // ChangeCurrentStep shows only one of them at a time.
            uiGroupBox1.Location = new System.Drawing.Point(12,12);
            uiGroupBox4.Location = new System.Drawing.Point(12, 12);
        }

        /// <summary>
        /// Wired to both first-page radio buttons, so the end button shows "next" for compound and
        /// "confirm" for single-family.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            ChangeEndButton();
        }
        
        /// <summary>
        /// Looks only at the first page. Single-family ends the dialog on the next press, so it
        /// gets the check mark and "confirm". Compound leads to another page, so it gets the
        /// forward arrow and "next".
        /// </summary>
        private void ChangeEndButton()
        {
            if (radioButton1.Checked)
            {
                uiButtonEnd.Icon = System.Drawing.Icon.FromHandle((imageList.Images[1] as Bitmap).GetHicon());
                uiButtonEnd.Text = Utility.GenericUtility.RM.GetString("confirm");
            }
            else
            {
                uiButtonEnd.Icon = System.Drawing.Icon.FromHandle((imageList.Images[0] as Bitmap).GetHicon());
                uiButtonEnd.Text = Utility.GenericUtility.RM.GetString("next");
            }
        }

        /// <summary>
        /// imageList was created with components as its container, so disposing components also
        /// releases the image list.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout. The two radio pairs are split by parent group box, which keeps them
        /// as separate exclusive groups. KeyPreview routes Enter to PlantType_KeyPress. The table's
        /// first column takes 100 percent of the width, which pushes back, end and cancel to the
        /// right in that order.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlantType));
            splitter1 = new System.Windows.Forms.Splitter();
            tableLayoutPanelCtrl = new System.Windows.Forms.TableLayoutPanel();
            uiButtonCancel = new Janus.Windows.EditControls.UIButton();
            uiButtonEnd = new Janus.Windows.EditControls.UIButton();
            uiButtonBack = new Janus.Windows.EditControls.UIButton();
            uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            radioButton2 = new System.Windows.Forms.RadioButton();
            radioButton1 = new System.Windows.Forms.RadioButton();
            panel1 = new System.Windows.Forms.Panel();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            uiGroupBox4 = new Janus.Windows.EditControls.UIGroupBox();
            radioButton6 = new System.Windows.Forms.RadioButton();
            radioButton7 = new System.Windows.Forms.RadioButton();
            panel4 = new System.Windows.Forms.Panel();
            label8 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            imageList = new System.Windows.Forms.ImageList(components);
            tableLayoutPanelCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)uiGroupBox1).BeginInit();
            uiGroupBox1.SuspendLayout();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)uiGroupBox4).BeginInit();
            uiGroupBox4.SuspendLayout();
            panel4.SuspendLayout();
            SuspendLayout();
            // 
            // splitter1
            // 
            splitter1.BackColor = System.Drawing.Color.FromArgb(255, 102, 34);
            splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            splitter1.Enabled = false;
            splitter1.Location = new System.Drawing.Point(0, 353);
            splitter1.Name = "splitter1";
            splitter1.Size = new System.Drawing.Size(491, 3);
            splitter1.TabIndex = 6;
            splitter1.TabStop = false;
            splitter1.Tag = "standardForm/splitter";
            // 
            // tableLayoutPanelCtrl
            // 
            tableLayoutPanelCtrl.BackColor = System.Drawing.Color.WhiteSmoke;
            tableLayoutPanelCtrl.BackgroundImage = (System.Drawing.Image)resources.GetObject("tableLayoutPanelCtrl.BackgroundImage");
            tableLayoutPanelCtrl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            tableLayoutPanelCtrl.ColumnCount = 4;
            tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            tableLayoutPanelCtrl.Controls.Add(uiButtonCancel, 3, 0);
            tableLayoutPanelCtrl.Controls.Add(uiButtonEnd, 2, 0);
            tableLayoutPanelCtrl.Controls.Add(uiButtonBack, 1, 0);
            tableLayoutPanelCtrl.Dock = System.Windows.Forms.DockStyle.Bottom;
            tableLayoutPanelCtrl.Location = new System.Drawing.Point(0, 356);
            tableLayoutPanelCtrl.Name = "tableLayoutPanelCtrl";
            tableLayoutPanelCtrl.RowCount = 1;
            tableLayoutPanelCtrl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanelCtrl.Size = new System.Drawing.Size(491, 50);
            tableLayoutPanelCtrl.TabIndex = 5;
            tableLayoutPanelCtrl.Tag = "standardForm/tableLayoutPanel";
            // 
            // uiButtonCancel
            // 
            uiButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            uiButtonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            uiButtonCancel.Icon = (System.Drawing.Icon)resources.GetObject("uiButtonCancel.Icon");
            uiButtonCancel.Location = new System.Drawing.Point(388, 12);
            uiButtonCancel.Name = "uiButtonCancel";
            uiButtonCancel.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Default;
            uiButtonCancel.Size = new System.Drawing.Size(100, 25);
            uiButtonCancel.TabIndex = 5;
            uiButtonCancel.Text = "$Annula";
            uiButtonCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            uiButtonCancel.Click += new System.EventHandler(uiButtonCancel_Click);
            // 
            // uiButtonEnd
            // 
            uiButtonEnd.Anchor = System.Windows.Forms.AnchorStyles.None;
            uiButtonEnd.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            uiButtonEnd.Icon = (System.Drawing.Icon)resources.GetObject("uiButtonEnd.Icon");
            uiButtonEnd.Location = new System.Drawing.Point(282, 12);
            uiButtonEnd.Name = "uiButtonEnd";
            uiButtonEnd.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Default;
            uiButtonEnd.Size = new System.Drawing.Size(100, 25);
            uiButtonEnd.TabIndex = 4;
            uiButtonEnd.Text = "$Fine";
            uiButtonEnd.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            uiButtonEnd.Click += new System.EventHandler(uiButtonConfirm_Click);
            // 
            // uiButtonBack
            // 
            uiButtonBack.Anchor = System.Windows.Forms.AnchorStyles.None;
            uiButtonBack.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            uiButtonBack.Icon = (System.Drawing.Icon)resources.GetObject("uiButtonBack.Icon");
            uiButtonBack.Location = new System.Drawing.Point(176, 12);
            uiButtonBack.Name = "uiButtonBack";
            uiButtonBack.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Default;
            uiButtonBack.Size = new System.Drawing.Size(100, 25);
            uiButtonBack.TabIndex = 6;
            uiButtonBack.Text = "$Back";
            uiButtonBack.Visible = false;
            uiButtonBack.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            uiButtonBack.Click += new System.EventHandler(uiButtonBack_Click);
            // 
            // uiGroupBox1
            // 
            uiGroupBox1.Controls.Add(radioButton2);
            uiGroupBox1.Controls.Add(radioButton1);
            uiGroupBox1.Controls.Add(panel1);
            uiGroupBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            uiGroupBox1.ForeColor = System.Drawing.SystemColors.Highlight;
            uiGroupBox1.Location = new System.Drawing.Point(12, 12);
            uiGroupBox1.Name = "uiGroupBox1";
            uiGroupBox1.Size = new System.Drawing.Size(470, 155);
            uiGroupBox1.TabIndex = 7;
            uiGroupBox1.Text = "$plantType";
            uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // radioButton2
            // 
            radioButton2.Location = new System.Drawing.Point(202, 115);
            radioButton2.Name = "radioButton2";
            radioButton2.Size = new System.Drawing.Size(191, 22);
            radioButton2.TabIndex = 4;
            radioButton2.Text = "$Compound";
            radioButton2.UseVisualStyleBackColor = true;
            radioButton2.CheckedChanged += new System.EventHandler(radioButton1_CheckedChanged);
            // 
            // radioButton1
            // 
            radioButton1.Checked = true;
            radioButton1.Location = new System.Drawing.Point(202, 92);
            radioButton1.Name = "radioButton1";
            radioButton1.Size = new System.Drawing.Size(191, 22);
            radioButton1.TabIndex = 3;
            radioButton1.TabStop = true;
            radioButton1.Text = "$Familiare";
            radioButton1.UseVisualStyleBackColor = true;
            radioButton1.CheckedChanged += new System.EventHandler(radioButton1_CheckedChanged);
            // 
            // panel1
            // 
            panel1.BackgroundImage = (System.Drawing.Image)resources.GetObject("panel1.BackgroundImage");
            panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel1.Controls.Add(label2);
            panel1.Controls.Add(label3);
            panel1.Location = new System.Drawing.Point(6, 21);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(458, 59);
            panel1.TabIndex = 2;
            panel1.Tag = "standardForm/panelInfo";
            // 
            // label2
            // 
            label2.BackColor = System.Drawing.Color.Transparent;
            label2.ForeColor = System.Drawing.Color.Black;
            label2.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            label2.Location = new System.Drawing.Point(-1, 0);
            label2.Name = "label2";
            label2.Padding = new System.Windows.Forms.Padding(5);
            label2.Size = new System.Drawing.Size(420, 58);
            label2.TabIndex = 1;
            label2.Text = "$insertProjectType";
            // 
            // label3
            // 
            label3.BackColor = System.Drawing.Color.Transparent;
            label3.ForeColor = System.Drawing.Color.Black;
            label3.Image = (System.Drawing.Image)resources.GetObject("label3.Image");
            label3.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            label3.Location = new System.Drawing.Point(417, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(40, 58);
            label3.TabIndex = 3;
            // 
            // uiGroupBox4
            // 
            uiGroupBox4.Controls.Add(radioButton6);
            uiGroupBox4.Controls.Add(radioButton7);
            uiGroupBox4.Controls.Add(panel4);
            uiGroupBox4.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            uiGroupBox4.ForeColor = System.Drawing.SystemColors.Highlight;
            uiGroupBox4.Location = new System.Drawing.Point(12, 173);
            uiGroupBox4.Name = "uiGroupBox4";
            uiGroupBox4.Size = new System.Drawing.Size(470, 155);
            uiGroupBox4.TabIndex = 10;
            uiGroupBox4.Text = "$plantType2";
            uiGroupBox4.Visible = false;
            uiGroupBox4.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // radioButton6
            // 
            radioButton6.Location = new System.Drawing.Point(202, 115);
            radioButton6.Name = "radioButton6";
            radioButton6.Size = new System.Drawing.Size(191, 22);
            radioButton6.TabIndex = 4;
            radioButton6.Text = "$BlockFloor";
            radioButton6.UseVisualStyleBackColor = true;
            // 
            // radioButton7
            // 
            radioButton7.Checked = true;
            radioButton7.Location = new System.Drawing.Point(202, 92);
            radioButton7.Name = "radioButton7";
            radioButton7.Size = new System.Drawing.Size(191, 22);
            radioButton7.TabIndex = 3;
            radioButton7.TabStop = true;
            radioButton7.Text = "$OnlyAppartement";
            radioButton7.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            panel4.BackgroundImage = (System.Drawing.Image)resources.GetObject("panel4.BackgroundImage");
            panel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel4.Controls.Add(label8);
            panel4.Controls.Add(label9);
            panel4.Location = new System.Drawing.Point(6, 21);
            panel4.Name = "panel4";
            panel4.Size = new System.Drawing.Size(458, 59);
            panel4.TabIndex = 2;
            panel4.Tag = "standardForm/panelInfo";
            // 
            // label8
            // 
            label8.BackColor = System.Drawing.Color.Transparent;
            label8.ForeColor = System.Drawing.Color.Black;
            label8.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            label8.Location = new System.Drawing.Point(-1, 0);
            label8.Name = "label8";
            label8.Padding = new System.Windows.Forms.Padding(5);
            label8.Size = new System.Drawing.Size(420, 58);
            label8.TabIndex = 1;
            label8.Text = "$insertPlantType2";
            // 
            // label9
            // 
            label9.BackColor = System.Drawing.Color.Transparent;
            label9.ForeColor = System.Drawing.Color.Black;
            label9.Image = (System.Drawing.Image)resources.GetObject("label9.Image");
            label9.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            label9.Location = new System.Drawing.Point(417, 0);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(40, 58);
            label9.TabIndex = 3;
            // 
            // imageList
            // 
            imageList.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageList.ImageStream");
            imageList.TransparentColor = System.Drawing.Color.Transparent;
            imageList.Images.SetKeyName(0, "navigate_right.ico");
            imageList.Images.SetKeyName(1, "check.ico");
            // 
            // PlantType
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.WhiteSmoke;
            ClientSize = new System.Drawing.Size(491, 406);
            ControlBox = false;
            Controls.Add(uiGroupBox4);
            Controls.Add(uiGroupBox1);
            Controls.Add(splitter1);
            Controls.Add(tableLayoutPanelCtrl);
            DoubleBuffered = true;
            EnableGlass = false;
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            KeyPreview = true;
            MaximizeBox = false;
            Name = "PlantType";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Tag = "standardForm/mainOffice2007Form";
            Text = "PlantType";
            Load += new System.EventHandler(PlantType_Load);
            KeyPress += new System.Windows.Forms.KeyPressEventHandler(PlantType_KeyPress);
            tableLayoutPanelCtrl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)uiGroupBox1).EndInit();
            uiGroupBox1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)uiGroupBox4).EndInit();
            uiGroupBox4.ResumeLayout(false);
            panel4.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Tracks which page is showing: the installation type, or how a compound routes calls.
        /// </summary>
        private enum PlantTypeStep
        {
            projectModeStep = 0,
            projectMode2Step = 1,
        }
    }
}
