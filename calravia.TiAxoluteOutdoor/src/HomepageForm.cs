/*
 * Edits a homepage layout in a dialog: the user picks one of five layout templates, types a big
 * text line and up to five normal rows, or chooses a PNG image, and a half-scale preview panel
 * shows the result. Each keystroke is fitted into its preview label by trying allowed font sizes
 * until one is narrow enough, and text that fits no size is rejected so the box goes back to its
 * last accepted value. The caller hands in a HomepageItem through SetValues, and Confirm writes
 * the template and parameters back into that same object through GetValues. A chosen image is
 * copied over a fixed home.png, with a .bak copy kept so Cancel can restore it and Confirm or any
 * other close drops it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX.EditControls;
using calravia.common;
using calravia.common.Exceptions;
using calravia.common.utils;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.Utility;
using DevComponents.DotNetBar;

namespace calravia.TiAxoluteOutdoor
{
    public partial class HomepageForm : Office2007Form
    {

        /// <summary>
        /// The two characters backslash and n, not a newline; FormatStrings joins rows with it and
        /// ParseText splits on it, so stored row text carries this literal pair between rows.
        /// </summary>
        private const string TextSeparator = "\\n";
        /// <summary>
        /// Filled by BuildHomepageTemplates; UpdatePreview indexes it by the combo item's value, so
        /// each template's Id must equal its position in this list.
        /// </summary>
        private readonly List<LayoutTemplate> availaibleTemplates = new List<LayoutTemplate>();

        /// <summary>
        /// Every image the form shows or accepts ends up at this one path: browsing and resetting
        /// both overwrite it, and the .bak backup is this path plus ".bak".
        /// </summary>
        private string currentImgPath =
            Path.Combine(AppFolderManager.GetFolder(FolderType.homepageImgFolder), "home.png");

        /// <summary>
        /// Both scales feed GetBestFitFont; at 1 the measured text and the control width are used
        /// as they are.
        /// </summary>
        private const float currentFontScale = 1f;
        /// <summary>
        /// The preview is half size: picture box dimensions and row fonts are halved, and GetValues
        /// divides the stored preview font sizes by this, so a preview size of 10 is saved as "20".
        /// </summary>
        private const float currentImageScale = 0.5f;
        private bool _cancel;
        private LayoutTemplate currentLayout;
        /// <summary>
        /// Created once in the constructor and used only to measure candidate text widths in
        /// GetBestFitFont.
        /// </summary>
        private Graphics g;
        private HomepageItem _homepageItem;
        /// <summary>
        /// Font sizes last applied in the preview, set by RenderText and UniformNormalTextRowSize
        /// and read by GetValues to compute the saved sizes.
        /// </summary>
        private float _normalSize;
        private float _bigSize;
        private string[] edBoxContent = new String[5];

        /// <summary>
        /// After each accepted edit the cur and prev values are equal; prev holds what a rejected
        /// edit is put back to, with index 0 to 4 matching normal rows 1 to 5.
        /// </summary>
        private string curBigText = "";
        private string prevBigText = "";
        private string[] curSmallText = new string[] {"", "", "", "", ""};
        private string[] prevSmallText = new string[] {"", "", "", "", ""};
        /// <summary>
        /// Static, so one flag is shared by every open instance; it makes the next TextChanged
        /// handler that runs return at once, which is meant to be the one raised by putting the
        /// previous text back.
        /// </summary>
        private static bool ignoreCallback = false;
        /// <summary>
        /// Set to true by the Cancel button and false by Confirm; FormClosing reads it to decide
        /// whether the image backup is deleted.
        /// </summary>
        public bool Cancel
        {
            get { return _cancel; }
            set { _cancel = value; }
        }

        /// <summary>
        /// Order matters: controls must exist before captions replace the "$" placeholder texts and
        /// before the template list is loaded into the combo box.
        /// </summary>
        public HomepageForm()
        {
            InitializeComponent();
            InitCaptions();
            InitializeInternalComponents();
            GenericUtility.ThemeParser.ApplyTheme(this);
        }

        private void InitCaptions()
        {
            Text = GenericUtility.RM.GetString("homepageEditor");
            labelTemplateName.Text = GenericUtility.RM.GetString("availableTemplate");
            labelImg.Text = GenericUtility.RM.GetString("image");
            labelRow1.Text = GenericUtility.RM.GetString("bigText");
            labelRow2.Text = GenericUtility.RM.GetString("normalText");
            uiGroupBox1.Text = GenericUtility.RM.GetString("preview");
            uiButtonConfirm.Text = GenericUtility.RM.GetString("confirm");
            uiButtonCancel.Text = GenericUtility.RM.GetString("cancel");
            uiButtonReset.Text = GenericUtility.RM.GetString("resetToDefault");
                
        }

        /// <summary>
        /// Halves each dimension with integer division, so a 240x120 image previews at 120x60 and
        /// an odd width such as 121 becomes 60.
        /// </summary>
        private Bitmap ResizeImage(Image img)
        {
            return new Bitmap(img, new Size(img.Width/2, img.Height/2));
        }

        /// <summary>
        /// Setting SelectedIndex raises the SelectedIndexChanged handler wired in
        /// InitializeComponent, so UpdatePreview runs here for template 1 and loads the current
        /// image into the preview.
        /// </summary>
        private void InitializeInternalComponents()
        {
            g = CreateGraphics();
            BuildHomepageTemplates();
            foreach (LayoutTemplate layout in availaibleTemplates)
            {
                uiComboBox1.Items.Add(layout.Description, layout.Id);
            }
            uiComboBox1.SelectedIndex = 1;
        }

        /// <summary>
        /// Template 0 sets no content flags, 1 is an image only, 2 has big text and three normal
        /// rows, 3 has five normal rows, and 4 has an image of at most 240x120 plus three normal
        /// rows; both image templates cap the file at 64 KB.
        /// </summary>
        private void BuildHomepageTemplates()
        {
            LayoutTemplate layoutTemplate0 = new LayoutTemplate();
            layoutTemplate0.Id = 0;
            layoutTemplate0.Description = GenericUtility.RM.GetString("none");
            availaibleTemplates.Add(layoutTemplate0);

            LayoutTemplate layoutTemplate1 = new LayoutTemplate();
            layoutTemplate1.Id = 1;
            layoutTemplate1.Description = GenericUtility.RM.GetString("template1");
            layoutTemplate1.HasImage = true;
            layoutTemplate1.MaxImageWidth = AppAttributes.MaxImageWidth;
            layoutTemplate1.MaxImageHeigth = AppAttributes.MaxImageHeigth;
            layoutTemplate1.MaxImageKByte = 64;
            layoutTemplate1.HasBigText = false;
            layoutTemplate1.HasNormalText = false;
            availaibleTemplates.Add(layoutTemplate1);

            LayoutTemplate layoutTemplate2 = new LayoutTemplate();
            layoutTemplate2.Id = 2;
            layoutTemplate2.Description = GenericUtility.RM.GetString("template2");
            layoutTemplate2.HasImage = false;
            layoutTemplate2.HasBigText = true;
            layoutTemplate2.HasNormalText = true;
            layoutTemplate2.MaxNormalTextRows = 3;
            availaibleTemplates.Add(layoutTemplate2);

            LayoutTemplate layoutTemplate3 = new LayoutTemplate();
            layoutTemplate3.Id = 3;
            layoutTemplate3.Description = GenericUtility.RM.GetString("template3");
            layoutTemplate3.HasImage = false;
            layoutTemplate3.HasBigText = false;
            layoutTemplate3.HasNormalText = true;
            layoutTemplate3.MaxNormalTextRows = 5;
            availaibleTemplates.Add(layoutTemplate3);

            LayoutTemplate layoutTemplate4 = new LayoutTemplate();
            layoutTemplate4.Id = 4;
            layoutTemplate4.Description = GenericUtility.RM.GetString("template4");
            layoutTemplate4.HasImage = true;
            layoutTemplate4.MaxImageWidth = 240;
            layoutTemplate4.MaxImageHeigth = 120;
            layoutTemplate4.MaxImageKByte = 64;
            layoutTemplate4.HasBigText = false;
            layoutTemplate4.HasNormalText = true;
            layoutTemplate4.MaxNormalTextRows = 3;
            availaibleTemplates.Add(layoutTemplate4);
        }

        /// <summary>
        /// Takes the item by reference, so the values GetValues writes on Confirm land in the
        /// caller's object.
        /// </summary>
        public void SetValues(HomepageItem homepageItem)
        {
            SetValues(homepageItem, false);
        }

        /// <summary>
        /// Without update the item itself is kept; with update its changed flag, template and four
        /// parameters are copied into the item kept earlier, which must already be set.
        /// </summary>
        public void SetValues(HomepageItem homepageItem, bool update)
        {
            if (!update)
                _homepageItem = homepageItem;
            else
            {
                //update values
                _homepageItem.Changed = homepageItem.Changed;
                _homepageItem.Param1 = homepageItem.Param1;
                _homepageItem.Param2 = homepageItem.Param2;
                _homepageItem.Param3 = homepageItem.Param3;
                _homepageItem.Param4 = homepageItem.Param4;
                _homepageItem.Template = homepageItem.Template;
            }
                

            
            // Row boxes in display order, so the Nth piece of stored text fills row N.
            EditBox[] edBox = new EditBox[5];
            edBox[0] = textBoxNormalTextRow1;
            edBox[1] = textBoxNormalTextRow2;
            edBox[2] = textBoxNormalTextRow3;
            edBox[3] = textBoxNormalTextRow4;
            edBox[4] = textBoxNormalTextRow5;

            // The combo index is set before any text is filled because its change handler runs
            // UpdatePreview, which empties every box; template 2 keeps big text in Param1 and rows
            // in Param3, templates 3 and 4 keep rows in Param1, and image templates reload
            // home.png. Any other template value changes nothing here.
            switch (homepageItem.Template)
            {
                case 0:
                    uiComboBox1.SelectedIndex = 0;
                    break;
                case 1:
                    uiComboBox1.SelectedIndex = 1;
                    OpenImg(false);
                    break;
                case 2:
                    uiComboBox1.SelectedIndex = 2;
                    textBoxBigText.Text = homepageItem.Param1;
                    ParseText(homepageItem.Param3, edBox);
                    break;
                case 3:
                    uiComboBox1.SelectedIndex = 3;
                    ParseText(homepageItem.Param1, edBox);
                    break;
                case 4:
                    uiComboBox1.SelectedIndex = 4;
                    OpenImg(false);
                    ParseText(homepageItem.Param1, edBox);
                    break;
            }

        }

        /// <summary>
        /// Replaces each backslash-n pair with a semicolon and splits on semicolons, so a semicolon
        /// typed inside a row also starts a new row; for example "A\nB" fills rows 1 and 2 with A
        /// and B, pieces past the last box are dropped, and boxes past the last piece keep their
        /// text.
        /// </summary>
        private static void ParseText(string text, EditBox[] edBox)
        {
            string[] result;
            string newText = text.Replace(TextSeparator, ";");
            result = newText.Split(';');
            int i = -1;
            foreach (string newline in result)
            {
                i++;
                if (i >= edBox.Length)
                    break;

                edBox[i].Text = newline;
            }
        }

        /// <summary>
        /// Stores the combo index as the template number, so index and template Id must stay equal;
        /// for image templates OpenImg only revalidates and redisplays home.png, because the image
        /// itself already sits at the fixed path.
        /// </summary>
        public void GetValues()
        {
            _homepageItem.Template = uiComboBox1.SelectedIndex;
            _homepageItem.Changed = true;
            switch (uiComboBox1.SelectedIndex)
            {
                case 0:
                    _homepageItem.Param1 = string.Empty;
                    _homepageItem.Param2 = string.Empty;
                    _homepageItem.Param3 = string.Empty;
                    _homepageItem.Param4 = string.Empty;
                    break;
                case 1:
                    OpenImg(false);
                    break;
                case 2:
                    _homepageItem.Param1 = textBoxBigText.Text;
                    // For example a big text preview size of 12 is saved as "24"; the string
                    // follows the current culture's number format.
                    _homepageItem.Param2 = (_bigSize / currentImageScale).ToString();
                    _homepageItem.Param3 = FormatStrings();
                    _homepageItem.Param4 = (_normalSize / currentImageScale).ToString();
                    break;
                case 3:
                    _homepageItem.Param1 = FormatStrings();
                    _homepageItem.Param2 = (_normalSize / currentImageScale).ToString();
                    _homepageItem.Param3 = string.Empty;
                    _homepageItem.Param4 = string.Empty;
                    break;
                case 4:
                    OpenImg(false);
                    _homepageItem.Param1 = FormatStrings();
                    _homepageItem.Param2 = (_normalSize / currentImageScale).ToString();
                    _homepageItem.Param3 = string.Empty;
                    _homepageItem.Param4 = string.Empty;
                    break;
            }
        }

        /// <summary>
        /// Joins the five trimmed rows with the separator, dropping only empty rows at the end:
        /// rows A, empty, B, empty, empty give "A\nB" with an empty row between, so "A" then
        /// separator twice then "B", while all-empty rows give an empty string.
        /// </summary>
        private string FormatStrings()
        {
            string result = string.Empty;

            List<string> edBox = new List<string>();
            edBox.Add(textBoxNormalTextRow1.Text.Trim());
            edBox.Add(textBoxNormalTextRow2.Text.Trim());
            edBox.Add(textBoxNormalTextRow3.Text.Trim());
            edBox.Add(textBoxNormalTextRow4.Text.Trim());
            edBox.Add(textBoxNormalTextRow5.Text.Trim());

            bool endTextFound = false;
            bool remove = false;
            // Walks from the last row upward; remove stays true only until the first non-empty row
            // is met, after which empty rows are kept as blank lines.
            for (int i = edBox.Count - 1; i >= 0; i--)
            {
                if (string.IsNullOrEmpty(edBox[i]))
                {
                    if (!endTextFound)
                        remove = true;
                }
                else
                {
                    endTextFound = true;
                    remove = false;
                }

                if (!remove)
                {
                    // Prepending leaves one separator after the last kept row, which is cut off
                    // below.
                    result = edBox[i] + TextSeparator + result;
                }
            }


            if (!string.IsNullOrEmpty(result))
            {
                //remove last separator
                result = result.Substring(0, result.Length - TextSeparator.Length);
            }

            return result;
        }

        /// <summary>
        /// Only BTException is shown to the user; any other exception leaves this handler.
        /// </summary>
        private void uiComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                UpdatePreview();
            }
            catch (BTException ex)
            {
                GenericUtility.ManageException(ex, "");
            }
        }

        /// <summary>
        /// Rebuilds the preview and input state for the newly selected template, emptying every
        /// text and path field first, so switching templates always starts blank.
        /// </summary>
        private void UpdatePreview()
        {
            //clear all
            
            labelImgPath.Text = string.Empty;
            textBoxBigText.Text = string.Empty;
            textBoxNormalTextRow1.Text = string.Empty;
            textBoxNormalTextRow2.Text = string.Empty;
            textBoxNormalTextRow3.Text = string.Empty;
            textBoxNormalTextRow4.Text = string.Empty;
            textBoxNormalTextRow5.Text = string.Empty;

            // The item's value is the template Id given in InitializeInternalComponents, used
            // directly as the list index below.
            int newTemplateId = int.Parse(uiComboBox1.SelectedItem.Value.ToString());
            // Reset is enabled only for templates 1 and 3, the two cases uiButtonReset_Click
            // handles.
            if (newTemplateId == 1 || newTemplateId == 3)
            {
                uiButtonReset.Enabled = true;
            }
            else
            {
                uiButtonReset.Enabled = false;
            }
            currentLayout = availaibleTemplates[newTemplateId];
            
            //update UI preview
            if (currentLayout.HasBigText)
            {
                labelBigText.Visible = true;
                labelBigText.Text = string.Empty;
                textBoxBigText.Enabled = true;
                textBoxBigText.Text = string.Empty;
                labelRow1.Enabled = true;
            }
            else
            {
                labelBigText.Visible = false;
                labelRow1.Enabled = false;
                textBoxBigText.Enabled = false;
            }

            if (currentLayout.HasImage)
            {
                labelImg.Enabled = true;
                uiButtonBrowse.Enabled = true;
                pictureBox.Visible = true;
                // The box takes the template's maximum image size at half scale, for example
                // 240x120 shows as 120x60.
                pictureBox.Width = Convert.ToInt32(currentLayout.MaxImageWidth * currentImageScale);
                pictureBox.Height = Convert.ToInt32(currentLayout.MaxImageHeigth * currentImageScale);
            }
            else
            {
                labelImg.Enabled = false;
                uiButtonBrowse.Enabled = false;
                pictureBox.Visible = false;
            }
            
            if (currentLayout.HasNormalText)
            {
                labelRow2.Enabled = true;
                // With a header the first two preview labels are hidden and rows 1 to 3 render
                // into labels 3 to 5, as the TextChanged handlers also map them.
                if (currentLayout.HasHeader())
                {
                    labelNormalTextRow1.Visible = false;
                    labelNormalTextRow2.Visible = false;

                    textBoxNormalTextRow1.Enabled = true;
                    textBoxNormalTextRow1.Text = string.Empty;
                    textBoxNormalTextRow2.Enabled = true;
                    textBoxNormalTextRow2.Text = string.Empty;
                }
                else
                {
                    labelNormalTextRow1.Visible = true;
                    labelNormalTextRow1.Text = string.Empty;
                    labelNormalTextRow1.Font = HpUtility.GetScaledFont(LayoutTemplate.NormalTextFont, currentImageScale);
                    labelNormalTextRow2.Visible = true;
                    labelNormalTextRow2.Text = string.Empty;
                    labelNormalTextRow2.Font = HpUtility.GetScaledFont(LayoutTemplate.NormalTextFont, currentImageScale);
                    
                    textBoxNormalTextRow1.Text = string.Empty;
                    textBoxNormalTextRow2.Text = string.Empty;
                    
                }
                labelNormalTextRow3.Visible = true;
                labelNormalTextRow3.Font = HpUtility.GetScaledFont(LayoutTemplate.NormalTextFont, currentImageScale);
                labelNormalTextRow3.Text = string.Empty;
                labelNormalTextRow4.Visible = true;
                labelNormalTextRow4.Font = HpUtility.GetScaledFont(LayoutTemplate.NormalTextFont, currentImageScale);
                labelNormalTextRow4.Text = string.Empty;
                labelNormalTextRow5.Visible = true;
                labelNormalTextRow5.Font = HpUtility.GetScaledFont(LayoutTemplate.NormalTextFont, currentImageScale);
                labelNormalTextRow5.Text = string.Empty;

                textBoxNormalTextRow1.Enabled = true;
                textBoxNormalTextRow1.Text = string.Empty;
                textBoxNormalTextRow2.Enabled = true;
                textBoxNormalTextRow2.Text = string.Empty;
                textBoxNormalTextRow3.Enabled = true;
                textBoxNormalTextRow3.Text = string.Empty;
                // With a header only three input rows are used, so boxes 4 and 5 are disabled
                // without being cleared here.
                if (currentLayout.HasHeader())
                {
                    textBoxNormalTextRow4.Enabled = false;
                    textBoxNormalTextRow5.Enabled = false;
                }
                else
                {
                    textBoxNormalTextRow4.Enabled = true;
                    textBoxNormalTextRow4.Text = string.Empty;
                    textBoxNormalTextRow5.Enabled = true;
                    textBoxNormalTextRow5.Text = string.Empty;
                }
            }
            else
            {
                labelRow2.Enabled = false;
                textBoxNormalTextRow1.Enabled = false;
                labelNormalTextRow1.Visible = false;
                labelNormalTextRow2.Visible = false;
                labelNormalTextRow3.Visible = false;
                labelNormalTextRow4.Visible = false;
                labelNormalTextRow5.Visible = false;

                textBoxNormalTextRow1.Enabled = false;
                textBoxNormalTextRow2.Enabled = false;
                textBoxNormalTextRow3.Enabled = false;
                textBoxNormalTextRow4.Enabled = false;
                textBoxNormalTextRow5.Enabled = false;
            }

            // Reloads home.png against the new template's limits; if it does not fit them the
            // preview image is cleared without any message.
            if (currentLayout.HasImage)
                OpenImg(false);
        }

        private void uiButtonBrowse_Click(object sender, EventArgs e)
        {
            OpenImg(true);
        }

        /// <summary>
        /// With showDialog the user picks a PNG and, if it passes validation, it is copied over
        /// home.png; without it home.png is only revalidated and shown again. A dismissed dialog
        /// returns before anything changes.
        /// </summary>
        private void OpenImg(bool showDialog)
        {
            string path = string.Empty;
            if (showDialog)
            {
                openFileDialog1.Filter = string.Format(GenericUtility.RM.GetString("imagesInd"),
                                                       string.Format("(*.{0})|*.{0}", "PNG"));
                DialogResult ret = openFileDialog1.ShowDialog(this);
                if (ret != DialogResult.OK)
                {
                    return;
                }
                path = openFileDialog1.FileName;
            }

            //get img file name
            if (showDialog)
                labelImgPath.Text = Path.GetFileName(path);

            string imgPath = string.Empty;
            if (showDialog)
                imgPath = path;
            else
                imgPath = currentImgPath;

            bool result = ValidateImage(imgPath, showDialog);
            if (result)
            {
                if (showDialog)
                {
                    // The backup is made only once, so after several browses it still holds the
                    // image the form had before the first change, which Cancel restores.
                    if (!File.Exists(currentImgPath + ".bak") && File.Exists(currentImgPath))
                        File.Copy(currentImgPath, currentImgPath + ".bak", true);
                    // Called before home.png is overwritten by the copy below.
                    BTUtil.SafeDisposeImage(AppAttributes.SoftwareFriendlyName, currentImgPath);
                    File.Copy(path, currentImgPath, true);
                }

                pictureBox.Image = ResizeImage(BTUtil.SafeLoadImage(AppAttributes.SoftwareFriendlyName, currentImgPath));
            }
            else
            {
                // A failed validation clears only the preview; the file at home.png is left as it
                // was.
                pictureBox.Image = null;
            }
                


        }

        /// <summary>
        /// Checks in order PNG format, then width and height against the current template, then
        /// file size; the first failing check throws, and any exception, including a failed load,
        /// yields false. Messages are shown only when the user chose the file.
        /// </summary>
        private bool ValidateImage(string imgPath, bool showDialog)
        {
            bool retVal;
            try
            {
                //check file format
                Image image = BTUtil.SafeLoadImage(AppAttributes.SoftwareFriendlyName, imgPath);
                if (!image.RawFormat.Equals(ImageFormat.Png))
                {
                    throw new BTException(BTExceptionInternal.WrongHomepageImageFormat, new string[] {"PNG"});
                }

                //check max dimensions
                if (image.Width > currentLayout.MaxImageWidth || image.Height > currentLayout.MaxImageHeigth)
                {
                    throw new BTException(BTExceptionInternal.WrongImageDimensions,
                                          new string[]
                                              {
                                                  currentLayout.MaxImageHeigth.ToString(),
                                                  currentLayout.MaxImageWidth.ToString()
                                              });
                }

                //check max file size
                FileInfo fInfo = new FileInfo(imgPath);
                // Integer division in kilobytes: with a 64 limit a file of 66,559 bytes gives 64
                // and passes, while 66,560 bytes gives 65 and is rejected.
                if (fInfo.Length/1024 > currentLayout.MaxImageKByte)
                {
                    throw new BTException(BTExceptionInternal.WrongHomepageImageSize,
                                          new string[] {currentLayout.MaxImageKByte.ToString()});
                }

                retVal = true;

            }
            catch (Exception ex)
            {
                if (showDialog)
                    GenericUtility.ManageException(ex, "[HomepageForm][ValidateImage]");
                retVal = false;
            }
            return retVal;
        }

        private enum TargetTextType
        {
            normal,
            big
        }
        /// <summary>
        /// On success sets the target label's font and text and records the chosen size as the
        /// normal or big size; when no allowed size fits it returns false and leaves the label
        /// unchanged.
        /// </summary>
        private bool RenderText(object sender, TargetTextType targetType, string text, Control target)
        {

            Font font = GetBestFitFont(target, text,
                         targetType == TargetTextType.big ? LayoutTemplate.BigTextAllowedFontSize : LayoutTemplate.NormalTextAllowedFontSize,
                                       targetType == TargetTextType.big ? LayoutTemplate.BigTextFont : LayoutTemplate.NormalTextFont, currentFontScale,
                                       currentFontScale);

            if (font == null) return false;
            target.Font = font;
            target.Text = text;

            if (targetType == TargetTextType.normal)
            {
                _normalSize = target.Font.Size;
            }
            else
            {
                _bigSize = target.Font.Size;
            }
            return true;  
        }

        /// <summary>
        /// Tries the allowed sizes in the order the sequence yields them and returns the first
        /// whose measured width plus 11 is below the control width; for a 120 pixel label the text
        /// must measure under 109. Returns null when none fits or the sequence is empty.
        /// </summary>
        private Font GetBestFitFont(Control controlToFit, string currentText, IEnumerable<float> allowedDimensions, Font currentFont, float fontScale, float controlScale)
        {
            foreach (float theDimension in allowedDimensions)
            {
                Font candidate = HpUtility.GetScaledFont(HpUtility.GetFont(currentFont, theDimension), fontScale);

                int testWidth = Convert.ToInt32(g.MeasureString(currentText, candidate).Width);
                int controlWidth = Convert.ToInt32(controlToFit.Width*controlScale);
                if (testWidth + /*compensazione*/ 11 < controlWidth)
                    return candidate;
            }
            return null;
        }

        /// <summary>
        /// A rejected edit sets the flag and writes the previous text back, and that write raises
        /// this handler again, which the flag then skips; an accepted edit becomes the new fallback
        /// text.
        /// </summary>
        private void textBoxRow1_TextChanged(object sender, EventArgs e)
        {
            if (ignoreCallback)
            {
                ignoreCallback = false;
                return;
            }

            if (!RenderText(sender, TargetTextType.big, textBoxBigText.Text, labelBigText))
            {
                ignoreCallback = true;
                (sender as EditBox).Text = prevBigText;
                return;
            }

            curBigText = (sender as EditBox).Text;
            prevBigText = curBigText;

        }
        private void textBoxNormalTextRow1_TextChanged(object sender, EventArgs e)
        {
            if (ignoreCallback)
            {
                ignoreCallback = false;
                return;
            }

            // With a header, row 1 draws into label 3 as set up by UpdatePreview; after it is
            // accepted, all visible rows are brought to one common size.
            if (currentLayout.HasHeader())
            {
                if (!RenderText(sender, TargetTextType.normal, textBoxNormalTextRow1.Text, labelNormalTextRow3) )
                {
                    ignoreCallback = true;
                    (sender as EditBox).Text = prevSmallText[0];
                    return;
                }
                UniformNormalTextRowSize(currentLayout.HasHeader());
                
            }
            else
            {
                if (!RenderText(sender, TargetTextType.normal, textBoxNormalTextRow1.Text, labelNormalTextRow1))
                {
                    ignoreCallback = true;
                    (sender as EditBox).Text = prevSmallText[0];
                    return;
                }
                UniformNormalTextRowSize(currentLayout.HasHeader());
                
            }
            curSmallText[0] = (sender as EditBox).Text;
            prevSmallText[0] = curSmallText[0];
        }

        private void textBoxNormalTextRow2_TextChanged(object sender, EventArgs e)
        {
            if (ignoreCallback)
            {
                ignoreCallback = false;
                return;
            }

            if (currentLayout.HasHeader())
            {
                if(!RenderText(sender, TargetTextType.normal, textBoxNormalTextRow2.Text, labelNormalTextRow4))
                {
                    ignoreCallback = true;
                    (sender as EditBox).Text = prevSmallText[1];
                    return;
                }
                UniformNormalTextRowSize(currentLayout.HasHeader());
                
            }
            else
            {
                if (!RenderText(sender, TargetTextType.normal, textBoxNormalTextRow2.Text, labelNormalTextRow2))
                {
                    ignoreCallback = true;
                    (sender as EditBox).Text = prevSmallText[1];
                    return;
                }
                UniformNormalTextRowSize(currentLayout.HasHeader());
                
            }
            curSmallText[1] = (sender as EditBox).Text;
            prevSmallText[1] = curSmallText[1];
        }

        private void textBoxNormalTextRow3_TextChanged(object sender, EventArgs e)
        {
            if (ignoreCallback)
            {
                ignoreCallback = false;
                return;
            }

            if (currentLayout.HasHeader())
            {
                if (!RenderText(sender, TargetTextType.normal, textBoxNormalTextRow3.Text, labelNormalTextRow5))
                {
                    ignoreCallback = true;
                    (sender as EditBox).Text = prevSmallText[2];
                    return;
                }
                UniformNormalTextRowSize(currentLayout.HasHeader());
                
            }
            else
            {
                if (!RenderText(sender, TargetTextType.normal, textBoxNormalTextRow3.Text, labelNormalTextRow3))
                {
                    ignoreCallback = true;
                    (sender as EditBox).Text = prevSmallText[2];
                    return;
                }
                UniformNormalTextRowSize(currentLayout.HasHeader());
                
            }
            curSmallText[2] = (sender as EditBox).Text;
            prevSmallText[2] = curSmallText[2];
        }

        /// <summary>
        /// Row 4 always draws into label 4; this box is enabled only for templates without a
        /// header.
        /// </summary>
        private void textBoxNormalTextRow4_TextChanged(object sender, EventArgs e)
        {
            if (ignoreCallback)
            {
                ignoreCallback = false;
                return;
            }

            if (!RenderText(sender, TargetTextType.normal, textBoxNormalTextRow4.Text, labelNormalTextRow4))
            {
                ignoreCallback = true;
                (sender as EditBox).Text = prevSmallText[3];
                return;
            }
            UniformNormalTextRowSize(true);
            
            curSmallText[3] = (sender as EditBox).Text;
            prevSmallText[3] = curSmallText[3];
        }

        private void textBoxNormalTextRow5_TextChanged(object sender, EventArgs e)
        {
            if (ignoreCallback)
            {
                ignoreCallback = false;
                return;
            }

            if (!RenderText(sender, TargetTextType.normal, textBoxNormalTextRow5.Text, labelNormalTextRow5))
            {
                ignoreCallback = true;
                (sender as EditBox).Text = prevSmallText[4];
                return;
            }

            UniformNormalTextRowSize(true);
            
            curSmallText[4] = (sender as EditBox).Text;
            prevSmallText[4] = curSmallText[4];
        }


        /// <summary>
        /// Finds the best fitting size for each used row label's current text and applies the
        /// smallest to all five labels, for example sizes 12, 10 and 11 give 10 everywhere; with a
        /// header only labels 3 to 5 are checked.
        /// </summary>
        private void UniformNormalTextRowSize(bool layoutHasHeader)
        {
            // A starting value larger than any size expected from the allowed list, so the first
            // fitting row always lowers it.
            int minSize = 1000;
            Font fontItem;
            Control targetItem = null;
            for (int i = 1; i <= 5; i++)
            {
                switch (i)
                {
                    case 1:
                        targetItem = layoutHasHeader ? labelNormalTextRow3 : labelNormalTextRow1;
                        break;
                    case 2:
                        targetItem = layoutHasHeader ? labelNormalTextRow4 : labelNormalTextRow2;
                        break;
                    case 3:
                        targetItem = layoutHasHeader ? labelNormalTextRow5 : labelNormalTextRow3;
                        break;
                    case 4:
                        if (layoutHasHeader)
                            continue;
                            targetItem = labelNormalTextRow4;
                        break;
                    case 5:
                        if (layoutHasHeader)
                            continue;
                        targetItem = labelNormalTextRow5;
                        break;
                }

                fontItem = GetBestFitFont(targetItem, targetItem.Text, LayoutTemplate.NormalTextAllowedFontSize, LayoutTemplate.NormalTextFont, currentFontScale, currentFontScale);
    
                // If any row fits no size, no font is changed and _normalSize keeps its old value.
                if (fontItem == null)
                    return;
                // Sizes are rounded to whole numbers before comparing, so the common size and
                // _normalSize are always integers.
                if (Convert.ToInt32(fontItem.Size) < minSize)
                    minSize = Convert.ToInt32(fontItem.Size);
            }

            labelNormalTextRow1.Font = HpUtility.GetFont(labelNormalTextRow1.Font, minSize);
            labelNormalTextRow2.Font = HpUtility.GetFont(labelNormalTextRow2.Font, minSize);
            labelNormalTextRow3.Font = HpUtility.GetFont(labelNormalTextRow3.Font, minSize);
            labelNormalTextRow4.Font = HpUtility.GetFont(labelNormalTextRow4.Font, minSize);
            labelNormalTextRow5.Font = HpUtility.GetFont(labelNormalTextRow5.Font, minSize);
            _normalSize = minSize;

            Console.WriteLine("min size = {0}", minSize);
        }

        private void labelNormalTextRow4_Click(object sender, EventArgs e)
        {

        }

        private void labelNormalTextRow3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The backup is deleted first, so the new home.png becomes permanent before the values are
        /// written into the caller's item.
        /// </summary>
        private void uiButtonConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                //remove backup file
                if (File.Exists(currentImgPath + ".bak"))
                {
                    BTUtil.SafeDeleteFile(currentImgPath + ".bak");
                }
                Cancel = false;
                GetValues();
                CloseWindow();
            }
            catch (BTException ex)
            {
                GenericUtility.ManageException(ex, "[HomepageForm][uiButtonConfirm_Click]");
            }
        }

        private void uiButtonCancel_Click(object sender, EventArgs e)
        {
            // Cancel is set before closing so that FormClosing keeps the backup, which the lines
            // below then copy back over home.png and delete.
            Cancel = true;
            CloseWindow();
            if (File.Exists(currentImgPath + ".bak"))
            {
                File.Copy(currentImgPath + ".bak", currentImgPath, true);
                BTUtil.SafeDeleteFile(currentImgPath + ".bak");
            }
        }

        /// <summary>
        /// Disposes the image handle for home.png and closes; FormClosing disposes it again for
        /// closes that do not come through here.
        /// </summary>
        public void CloseWindow()
        {
            DisposeHomepageResources();
            Close();
        }
        private void DisposeHomepageResources()
        {
            BTUtil.SafeDisposeImage(AppAttributes.SoftwareFriendlyName, currentImgPath);
        }

        private void HomepageForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DisposeHomepageResources();
            // Closed other than by Cancel, the form keeps the new image as Confirm does, so no
            // backup is left for the next opening to take as its own.
            if (!Cancel)
                BTUtil.SafeDeleteFile(currentImgPath + ".bak");
        }

        /// <summary>
        /// Template 1 saves the current image as .bak, unless a backup of the image the form opened
        /// with is already there, before overwriting it with the default. Confirm deletes that
        /// backup, and Cancel restores from it.
        /// </summary>
        private void uiButtonReset_Click(object sender, EventArgs e)
        {
            int newTemplateId = int.Parse(uiComboBox1.SelectedItem.Value.ToString());
            if (newTemplateId == 1)
            {
                if (!File.Exists(currentImgPath + ".bak"))
                    File.Copy(currentImgPath, currentImgPath + ".bak", true);
                BTUtil.SafeDisposeImage(AppAttributes.SoftwareFriendlyName, currentImgPath);
                File.Copy(Path.Combine(AppFolderManager.GetFolder(FolderType.defaultResources), "home.png"),
                          currentImgPath, true);
                // Revalidates the default image against the template limits and shows it, and the
                // item is flagged as changed even though GetValues is not run.
                OpenImg(false);
                _homepageItem.Changed = true;
            }else if (newTemplateId == 3)
            {
                // Template 3 asks the XML manager for its default text, then clears the form and
                // fills the rows with it.
                AppHelper.PrjManager.GetXMLManager().UpdateHomepageParamsNode();
                string param1 = AppHelper.PrjManager.GetXMLManager().GetParam1();
                // Clears every row first, so rows beyond those in the default text end up empty.
                UpdatePreview();
                ParseText(param1, new EditBox[] {textBoxNormalTextRow1, textBoxNormalTextRow2, textBoxNormalTextRow3, textBoxNormalTextRow4, textBoxNormalTextRow5});
            }
        }

        /// <summary>
        /// Runs before the form is first shown, after the constructor and any SetValues call, so
        /// the rows loaded there share one font size.
        /// </summary>
        private void HomepageForm_Load(object sender, EventArgs e)
        {
            UniformNormalTextRowSize(currentLayout.HasHeader());
        }

        private void panelVideo_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
