/*
 * Shows a borderless wait dialog with a message and a progress bar while a caller-supplied
 * delegate runs on a BackgroundWorker. The constructor stores the delegate and its arguments. The
 * Shown event starts the worker, and DoWork passes the delegate this form, the arguments, the
 * worker and the event args. The delegate reports progress through the worker, and a MyUserState
 * in that report can switch the bar's style. When the work ends, the form closes, and the
 * delegate's MyOperationResult stays available through Result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.Utility;

namespace calravia.TiAxoluteOutdoor
{
    public class WaitForm : DevComponents.DotNetBar.Office2007Form
    {
        private AppController.BackgroundOperationDelegate _dlg;
        private object[] _args;
        private MyOperationResult _result;

        /// <summary>
        /// Written inside DoWork on the worker thread; read it once the dialog has closed.
        /// </summary>
        public MyOperationResult Result
        {
            get {
                return this._result; 
            }
        }

        /// <summary>
        /// dlg and args are only stored here and are used once the form is shown. The theme is
        /// applied last, after the controls and their Tag values exist.
        /// </summary>
        public WaitForm(AppController.BackgroundOperationDelegate dlg, string message, object[] args)
        {
            this.InitializeComponent();
            this.InitializeTags();

            this.label1.Text = message;

            this._dlg = dlg;
            this._args = args;

            GenericUtility.ThemeParser.ApplyTheme(this);
        }

        #region initialize tags

        private void InitializeTags()
        {
            this.panel1.Tag = "panelGradient";
        }      

        #endregion

        #region handler

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            // Needs WorkerReportsProgress, set in InitializeComponent; the first report sets the
            // bar to zero.
            worker.ReportProgress(0);

            // The worker is handed over so the delegate can call ReportProgress. The
            // DoWorkEventArgs is handed over so the delegate can leave its outcome in e.Result.
            _dlg.Invoke(this, this._args, worker, e);

            // The delegate must leave a MyOperationResult or null in e.Result, or this cast
            // throws; if the delegate throws, Result stays null.
            _result = (MyOperationResult)e.Result;
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The style changes before the Value check, so a switch to Marquee applies to this
            // same report.
            if ( e.UserState != null && e.UserState is MyUserState )
            {
                progressBar1.Style = (e.UserState as MyUserState).Progbarstyle;
            }

            // Marquee ignores Value; in other styles the percentage must lie within the bar's
            // default 0 to 100 range, or the assignment throws.
            if (this.progressBar1.Style != ProgressBarStyle.Marquee)
            {
                this.progressBar1.Value = e.ProgressPercentage;
            }
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns or throws, so the dialog closes in either
        /// case.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Close();
        }

        #endregion

        private void BackGroundForm_Shown(object sender, EventArgs e)
        {          
            // Starting here rather than in the constructor means the form is already on screen
            // when progress reports and the final Close arrive.
            this.backgroundWorker.RunWorkerAsync();
        }

        #region Metodi privati

        #region Metodi Windows Form Designer generated code

        #region Dispose

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
		
        #endregion

        /// <summary>
        /// Builds the controls and hooks up the worker's DoWork, ProgressChanged and
        /// RunWorkerCompleted handlers. It also hooks up the Shown handler that starts the work.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitForm));
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.uiGroupBox1.Controls.Add(this.label1);
            this.uiGroupBox1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.uiGroupBox1.Location = new System.Drawing.Point(25, 12);
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.Size = new System.Drawing.Size(450, 37);
            this.uiGroupBox1.TabIndex = 62;
            this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Standard;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
            this.label1.Location = new System.Drawing.Point(12, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(427, 25);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(25, 55);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(450, 23);
            this.progressBar1.TabIndex = 65;
            // 
            // panel1
            // 
            this.panel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel1.Controls.Add(this.progressBar1);
            this.panel1.Controls.Add(this.uiGroupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(500, 100);
            this.panel1.TabIndex = 66;
            this.panel1.Tag = "panelGradient";
            // 
            // WaitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(500, 100);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WaitForm";
            this.Opacity = 0.9;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "standardForm/main";
            this.Shown += new EventHandler(BackGroundForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

        private System.ComponentModel.IContainer components;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        private System.Windows.Forms.Label label1;
        private ProgressBar progressBar1;
        private Panel panel1;

    }

    /// <summary>
    /// Passed as the userState of ReportProgress. ProgressChanged reads only Progbarstyle, while
    /// Status carries any extra object the reporter wants to attach.
    /// </summary>
    public class MyUserState
    {
        private System.Windows.Forms.ProgressBarStyle _progbarstyle;
        public System.Windows.Forms.ProgressBarStyle Progbarstyle
        {
            get { return _progbarstyle; }
            set { _progbarstyle = value; }
        }

        private object _status;
        public object Status
        {
            get { return _status; }
            set { _status = value; }
        }


        public MyUserState(System.Windows.Forms.ProgressBarStyle progbarstyle, object status)
        {
            this._progbarstyle = progbarstyle;
            this._status = status;
        }
    }

    /// <summary>
    /// The object the background delegate stores in e.Result. It pairs a Result with an optional
    /// Arg, which stays null when the one-argument constructor is used.
    /// </summary>
    public class MyOperationResult
    {
        private Result _operationResult;
        public Result OperationResult
        {
            get { return _operationResult; }
            set { _operationResult = value; }
        }

        private object _arg;
        public object Arg
        {
            get { return _arg; }
            set { _arg = value; }
        }


        public MyOperationResult(Result res)
        {
            this._operationResult = res;
        }

        public MyOperationResult(Result res, object arg)
        {
            this._operationResult = res;
            this._arg = arg;
        }
    }
}
