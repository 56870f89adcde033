/*
 * Shows project state in a Janus status bar through four panels keyed "validity", "filestatus",
 * "filename" and "progbar". The validity icon follows a NodeListStatus, and the file status icon
 * and name follow the FileStatus values and text that ProjectFileManager produces. The last file
 * status is kept so that ResetPrjFileName knows whether the not-saved text applies. The
 * constructor starts in the valid, not-saved state.
 */
using System.Text;
using calravia.TiAxoluteOutdoor.Utility;
using Janus.Windows.UI.StatusBar;
using calravia.BTUtils.validation;

namespace calravia.TiAxoluteOutdoor.Managers
{
    public class StatusbarManager
    {
        #region compartimento

        private Janus.Windows.UI.StatusBar.UIStatusBar _uiStatusBar;
        private System.Windows.Forms.ImageList _imageListGeneric;
        
        #endregion
        #region campi
        /// <summary>
        /// Last status passed to SetFileStatus; ResetPrjFileName reads it.
        /// </summary>
        private ProjectFileManager.FileStatus currentPrjFileStatus = ProjectFileManager.FileStatus.notSaved;

        #endregion
        #region costruttore
        public StatusbarManager(Janus.Windows.UI.StatusBar.UIStatusBar uiStatusBarIn, 
            System.Windows.Forms.ImageList imgList)
        {
            _uiStatusBar = uiStatusBarIn;
            _imageListGeneric = imgList;

            SetPrjValidImg();
            UpdateStatusBar(ProjectFileManager.FileStatus.notSaved, GenericUtility.RM.GetString("projectNotSaved"));

            _uiStatusBar.ShowToolTips = true;
        }
        #endregion
        #region metodi
        #region metodi eseguiti dal prog in maintenance
        /// <summary>
        /// The tooltip is cleared on every call. The checks run in order, so no errors or warnings
        /// gives the valid icon and errors outrank warnings; if none of the three tests holds, the
        /// icon stays as it was.
        /// </summary>
        public void SetPrjValidity(NodeListStatus prjStatus)
        {
            _uiStatusBar.Panels["validity"].ToolTipText = null;
            if (prjStatus.HasNoErrorOrWarnings()) //ok
            {
                SetPrjValidImg();
                return;
            }
            else if (prjStatus.HasErrors()) //error
            {
                SetPrjNotValidImg();
                return;
            }
            else if (prjStatus.HasWarnings()) //warning
            {
                SetPrjWithWarningImg();
                return;
            }
        }
        private void SetPrjWithWarningImg()
        {
            _uiStatusBar.Panels["validity"].Image = _imageListGeneric.Images["warning.png"];
        }
        private void SetPrjNotValidImg()
        {
            _uiStatusBar.Panels["validity"].Image = _imageListGeneric.Images["delete2.png"];
        }
        private void SetPrjValidImg()
        {
            _uiStatusBar.Panels["validity"].Image = _imageListGeneric.Images["check2.png"];
        }
        #endregion
        #region metodi eseguiti dal thread che manipola il documento
        public void UpdateStatusBar(ProjectFileManager.FileStatus prjFileStatus, string args) 
        {
            SetFileStatus(prjFileStatus);
            if (args != null)
                SetPrjFileName(args);
        }
        /// <summary>
        /// The notSaved bit wins, so 5 shows image 2; exactly 6 shows image 4 and exactly 2 shows
        /// image 3. Any other value, such as modified alone (4), keeps the old image but is still
        /// stored.
        /// </summary>
        private void SetFileStatus(ProjectFileManager.FileStatus status)
        {
            if ((status & ProjectFileManager.FileStatus.notSaved) == ProjectFileManager.FileStatus.notSaved)
            {
                _uiStatusBar.Panels["filestatus"].Image = _imageListGeneric.Images[2];
            }
            else if (status == (ProjectFileManager.FileStatus.saved | ProjectFileManager.FileStatus.modified))
            {
                _uiStatusBar.Panels["filestatus"].Image = _imageListGeneric.Images[4];
            }
            else if (status == ProjectFileManager.FileStatus.saved)
            {
                _uiStatusBar.Panels["filestatus"].Image = _imageListGeneric.Images[3];
            }
            currentPrjFileStatus = status;
        }
        /// <summary>
        /// Null or empty text is ignored, so the panel keeps the last name shown.
        /// </summary>
        public void SetPrjFileName(string prjFileName)
        {
            if (string.IsNullOrEmpty(prjFileName))
                return;
            _uiStatusBar.Panels["filename"].Text = prjFileName;
        }
        /// <summary>
        /// Acts only when the last status carried the notSaved bit; otherwise the current file name
        /// stays.
        /// </summary>
        public void ResetPrjFileName()
        {
            if ((currentPrjFileStatus & ProjectFileManager.FileStatus.notSaved) == ProjectFileManager.FileStatus.notSaved)
                _uiStatusBar.Panels["filename"].Text = GenericUtility.RM.GetString("projectNotSaved");
        }
        /// <summary>
        /// Sets the maximum before the value, so ReportProgress calls from 1 up to prgMaxValue fill
        /// the bar from empty.
        /// </summary>
        internal void StartProgressWait(int prgMaxValue)
        {
            _uiStatusBar.Panels["progbar"].ProgressBarMaxValue = prgMaxValue;
            _uiStatusBar.Panels["progbar"].ProgressBarValue = 0;
        }
        /// <summary>
        /// Only the value returns to 0; the maximum stays until the next StartProgressWait.
        /// </summary>
        internal void StopProgressWait()
        {
            _uiStatusBar.Panels["progbar"].ProgressBarValue = 0;
        }
        internal void ReportProgress(int val)
        {
            _uiStatusBar.Panels["progbar"].ProgressBarValue = val;
        }
        #endregion
        #region delegate methods
        private delegate void SafeUpdateProgBar();
        #endregion
        #endregion

        internal void ResetPrjValidity()
        {
            SetPrjValidImg();
        }

  

    }
}
