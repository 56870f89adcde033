/*
 * Dialog that lets the user pick a maximum-contacts size code and stores it in the project
 * settings through the XML manager. On construction it replaces the designer captions with
 * localized strings and checks the radio button that matches the stored code. Confirm turns the
 * checked button into code 1, 2 or 3. If CurrentImagesNumber exceeds the image limit for that
 * code, it shows an error box and keeps the dialog open. Otherwise it saves the code and closes;
 * Cancel just closes.
 */
#region

using System;
using System.Collections;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using calravia.TiAxoluteOutdoor.Utility;
using static calravia.TiAxoluteOutdoor.Utility.GenericUtility;

#endregion

namespace calravia.TiAxoluteOutdoor
{
    public partial class ContactNumber : Office2007Form
    {
        #region Private data

        /// <summary>
        /// Maps each size code to the largest image count it accepts: code 1 allows 100, code 2
        /// allows 200 and code 3 allows 400.
        /// </summary>
        private static readonly Hashtable htImagesContactsRelation;

        #endregion Private data

        #region Properties

        /// <summary>
        /// Memorizza il numero totale di immagini presenti nel progetto, per verificare che
        /// siano compatibili con la dimensione massima scelta
        ///  - null se non ne esistono
        /// </summary>
        public int? CurrentImagesNumber { get; set; }

        #endregion Properties

        #region Cotr

        static ContactNumber()
        {
            htImagesContactsRelation = new Hashtable();
            htImagesContactsRelation.Add(1, 100);
            htImagesContactsRelation.Add(2, 200);
            htImagesContactsRelation.Add(3, 400);
        }

        public ContactNumber()
        {
            InitializeComponent();
            InitCaptions();
            SetContactNumber();
            // Reset after SetContactNumber, so the image limit check in GetSizeCode is skipped
            // unless CurrentImagesNumber is assigned before Confirm is pressed.
            CurrentImagesNumber = null;
            ThemeParser.ApplyTheme(this);
        }

        #endregion Cotr

        #region Private metodi

        /// <summary>
        /// Captions come from the resource manager and overwrite the texts set in
        /// InitializeComponent.
        /// </summary>
        private void InitCaptions()
        {
            Text = RM.GetString("contactNumber");
            uiButtonCancel.Text = RM.GetString("cancel");
            uiButtonConfirm.Text = RM.GetString("confirm");
            this.radioButton1.Text = RM.GetString("contacts6000");
            this.radioButton2.Text = RM.GetString("contacts3000");
            this.radioButton3.Text = RM.GetString("contacts100");
            this.uiGroupBox2.Text = RM.GetString("contactNumber");
            this.label4.Text = RM.GetString("insertContactNumber");
        }

        private void uiButtonConfirm_Click(object sender, EventArgs e)
        {
            int?sizeCode = GetSizeCode();

            // A null code means the chosen size is too small for CurrentImagesNumber; nothing is
            // saved and the dialog stays open so another size can be picked.
            if (sizeCode == null)
            {
                MessageBox.Show(RM.GetString("unableToChangeProjectSettings"), RM.GetString("error"),
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The code is stored as its decimal string, for example code 2 as "2", which
            // SetContactNumber parses back the next time the dialog opens.
            AppHelper.PrjManager.GetXMLManager().SetMaxContacts(sizeCode.ToString());

            Close();
        }

        private void uiButtonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        //restituisce il nuovo valore numero massimo di contatti scelto dal cliente
        private int?GetSizeCode()
        {
            var newValue = 0;

            // radioButton3 gives code 1, radioButton2 code 2 and radioButton1 code 3; the value
            // stays 0 only if none is checked.
            if (radioButton3.Checked)
                newValue = 1;
            else if (radioButton2.Checked)
                newValue = 2;
            else if (radioButton1.Checked)
                newValue = 3;

            // Example: with CurrentImagesNumber 250, radioButton2 gives code 2 with limit 200, and
            // since 250 > 200 the method returns null; radioButton1 gives code 3 with limit 400
            // and returns 3.
            if (CurrentImagesNumber != null &&
                CurrentImagesNumber > (int)htImagesContactsRelation[newValue])
            {
                return null;
            }

            return newValue;
        }

        private void SetContactNumber()
        {
            var maxCont = AppHelper.PrjManager.GetXMLManager().GetMaxContacts();

            // The stored value is parsed as an integer, so a non-numeric string makes int.Parse
            // throw from the constructor.
            var value = int.Parse(maxCont);

            switch (value)
            {
                // Code 1 and any unrecognized value select radioButton3, the size with the lowest
                // image limit.
                case 1:
                default:
                    radioButton3.Checked = true;
                    break;
                case 2:
                    radioButton2.Checked = true;

                    break;
                case 3:
                    radioButton1.Checked = true;

                    break;
            }
        }

        #endregion Private metodi

        #region Event handlers

        /// <summary>
        /// The designer wires this only to radioButton1. Pressing Enter on it runs the same path as
        /// clicking Confirm, but only while the Confirm button is enabled.
        /// </summary>
        private void radioButton10000_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char) Keys.Return)
            {
                if(uiButtonConfirm.Enabled)
                    uiButtonConfirm_Click(uiButtonConfirm, null);
            }
        }

        #endregion Event handlers
    }
}
