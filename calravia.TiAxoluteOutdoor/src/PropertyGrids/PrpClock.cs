/*
 * Shows and edits a clock node's time zone, master or slave setting, update frequency and date
 * format in a property grid backed by the project's XML manager. SetData turns stored codes into
 * labels, Draw adds four rows with icon lists, OnDisplayedValuesNeeded fills each drop-down, and
 * OnPropertyChanged converts the selected index back through the ToXml methods. One stored master
 * value serves two rows: "0" means slave, and any other value means master and is also read as the
 * update frequency in seconds. Because of this, writes from the clock setting row and the
 * frequency row replace each other. CheckValidity reads stored values and finds rows by id, so
 * Draw must have run first.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using calravia.common.Exceptions;
using calravia.common.Grids;
using calravia.common.Grids.PropertyGrids;
using calravia.TiAxoluteOutdoor.Utility;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
using VisualHint.SmartPropertyGrid;

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
    /// <summary>
    /// Property grid for timezone node
    /// </summary>
    internal class PrpClock : TiPropertyGrid
    {
        #region Fields
        /// <summary>
        /// These hold the display labels produced by SetData and shown by Draw; edits write
        /// straight to the XML manager and do not update these fields.
        /// </summary>
        private string _valFuso;
        private string _valClockSetting;
        private string _valFrequence;
        private string _valDateFormat;
        #endregion

        #region Constructor
        /// <summary>
        /// unique constructor
        /// </summary>
        /// <param name="nodeName">Node name</param>
        /// <param name="imageList">List of images</param>
        public PrpClock(string nodeName, ImageList imageList)
            : base(imageList, nodeName)
        {
            // The value icons are loaded from the named resource set embedded in this assembly.
            this.ImgResourceManager = new ResourceManager("calravia.TiAxoluteOutdoor.ImgResourceManager", Assembly.GetExecutingAssembly());

            // There is one image list per row: index 0 for time zone, 1 for clock setting, 2 for
            // update frequency and 3 for date format, matching the list each row is given in Draw.
            ImageListValues = new ImageList[4];
            for (int i = 0; i < ImageListValues.Length; i++)
            {
                ImageListValues[i] = new ImageList();
            }

            // The last argument agrees with each drop-down's entry count: 25 time zones, 5
            // frequencies and 3 date formats. List 1 gets one master icon and one slave icon for
            // its two entries.
            this.FillValuesIcons((Icon)this.ImgResourceManager.GetObject("timezone"), 0, 25);
            this.FillValuesIcons((Icon)this.ImgResourceManager.GetObject("clock_master"), 1, 1);
            this.FillValuesIcons((Icon)this.ImgResourceManager.GetObject("clock_slave"), 1, 1);
            this.FillValuesIcons((Icon)this.ImgResourceManager.GetObject("update"), 2, 5);
            this.FillValuesIcons((Icon)this.ImgResourceManager.GetObject("calendar"), 3, 3);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Fills values from xml
        /// </summary>
        /// <param name="data">Source xml data</param>
        public override void SetData(object data)
        {
            try
            {
                // carica le impostazioni su questa nodo
                _valFuso = FromXmlFuso(AppHelper.PrjManager.GetXMLManager().GetFuso());
                // Both labels come from the same stored value. "0" gives slave and an empty
                // frequency, while "600" gives master and the 10 minute label.
                _valClockSetting = FromXmlClockSetting(AppHelper.PrjManager.GetXMLManager().GetMaster());
                _valFrequence = FromXmlFrequence(AppHelper.PrjManager.GetXMLManager().GetMaster());
                _valDateFormat = FromXmlDateFormat(AppHelper.PrjManager.GetXMLManager().GetDateFormat());
            }
            catch (Exception ex)
            {
                // mostra il messaggio di errore
                GenericUtility.LogException("[PrpClock][FillValues]", ex);
                // The cause is only logged; callers receive a BTException with
                // CannotFillNodeValues.
                throw new BTException(BTExceptionConstants.CannotFillNodeValues);
            }
        }

        /// <summary>
        /// Draws the properties
        /// </summary>
        /// <param name="nodeLabel">properties label</param>
        public override void Draw(string nodeLabel)
        {
            try
            {
                base.Draw(nodeLabel);
                
                // root node
                RootEnum = AppendRootCategory(Id, nodeLabel);
                RootEnum.Property.ImageIndex = 0;
                RootEnum.Property.Tag = "OK";
                RootEnum.Property.Comment = GenericUtility.RM.GetString("clockDesc");

                // The rows must come out as ids 1 to 4 in this order, since the switch cases and
                // the FindProperty(1), (3) and (4) calls address them by those numbers.
                Id++;
                // time zone
                PropertyEnumerator pe = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("timeZone"), typeof(string), _valFuso, GenericUtility.RM.GetString("fusoDesc"));
                // Tags here are set to "OK" directly rather than taken from the node status, so
                // errors CheckValidity records do not alter these rows' tag or comment in Draw.
                pe.Property.Tag = "OK";
                pe.Property.Value.ImageSize = new Size(16, 16);
                pe.Property.Feel = GetRegisteredFeel("list");
                // Each row is given the image list at its own index in ImageListValues, so the
                // icon order in the constructor follows the entry order of each drop-down.
                pe.Property.Value.ImageList = ImageListValues[0];

                Id++;
                // clock setting
                pe = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("clockSetting"), typeof(string), _valClockSetting, GenericUtility.RM.GetString("setClock"));
                pe.Property.Tag = "OK";
                pe.Property.Value.ImageSize = new Size(16, 16);
                pe.Property.Feel = GetRegisteredFeel("list");
                pe.Property.Value.ImageList = ImageListValues[1];

                Id++;
                // update frequence
                pe = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("updateFrequence"), typeof(string), _valFrequence, GenericUtility.RM.GetString("selectUpdateFrequence"));
                pe.Property.Tag = "OK";
                pe.Property.Value.ImageSize = new Size(16, 16);
                pe.Property.Feel = GetRegisteredFeel("list");
                pe.Property.Value.ImageList = ImageListValues[2];

                Id++;
                // date format
                pe = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("dateFormat"), typeof(string), _valDateFormat, GenericUtility.RM.GetString("dateFormatDesc"));
                pe.Property.Tag = "OK";
                pe.Property.Value.ImageSize = new Size(16, 16);
                pe.Property.Feel = GetRegisteredFeel("list");
                pe.Property.Value.ImageList = ImageListValues[3];

                // Enable or disable update frequence if the clock is master or slave
                EnableProperty(FindProperty(3),(AppHelper.PrjManager.GetXMLManager().GetMaster()!="0"));
            }
            catch (Exception ex)
            {
                // mostra il messaggio di errore
                GenericUtility.LogException("[PrpClock][Populate]", ex);
                // As in SetData, the cause is logged and a BTException with
                // CannotPopulatePropertyGrid is thrown instead.
                throw new BTException(BTExceptionConstants.CannotPopulatePropertyGrid);
            }
		}

        /// <summary>
        /// Handle the event OnDisplayedValuesNeeded
        /// (the event is called just before the value will be displayed)
        /// </summary>
        /// <param name="e">DisplayedValuesNeededEventArgs</param>
        protected override void OnDisplayedValuesNeeded(DisplayedValuesNeededEventArgs e)
        {
            // Only BTException is caught below; other exceptions leave this handler.
            try
            {
                base.OnDisplayedValuesNeeded(e);

                int propId = e.PropertyEnum.Property.Id;
                string[] temp = null;

                switch (propId)
                {
                    case 1:
                        // Time zone
                        temp = new string[25];          // -12 -> +12
                        // Entry i+12 holds offset i, so index 0 is -12, index 12 is 0 and index 24
                        // is +12. Positive offsets go through the "+num" format, while zero and
                        // negative offsets use plain text; ToXmlFuso reverses the same index
                        // shift.
                        for (int i = -12; i <= 12; i++)
                        {
                            temp[i + 12] = GenericUtility.RM.GetString("GMT", (i > 0) ? GenericUtility.RM.GetString("+num",i.ToString()) : i.ToString());
                        }
                        break;

                    case 2:
                        // CLOCK SETTING ITEM
                        temp = new string[2];
                        // Index 0 is master and 1 is slave; ToXmlClockSetting and the enable test
                        // in OnPropertyChanged both depend on this order.
                        temp[0] = GenericUtility.RM.GetString("master");
                        temp[1] = GenericUtility.RM.GetString("slave");
                        break;

                    case 3:
                        // UPDATE FREQUENCE
                        temp = new string[5];  // 5 items
                        // Order matches ToXmlFrequence: index 0 stores "600", index 1 stores
                        // "1800", and so on up to index 4, which stores "86400".
                        temp[0] = GenericUtility.RM.GetString("10min");
                        temp[1] = GenericUtility.RM.GetString("30min");
                        temp[2] = GenericUtility.RM.GetString("1hour");
                        temp[3] = GenericUtility.RM.GetString("6hours");
                        temp[4] = GenericUtility.RM.GetString("eachDay");
                        break;

                    case 4:
                        // DATE FORMAT
                        temp = new string[3];  // 3 items
                        // The index is the stored code, since ToXmlDateFormat writes the index as
                        // text.
                        temp[0] = GenericUtility.RM.GetString("ggmmaa");
                        temp[1] = GenericUtility.RM.GetString("mmggaa");
                        temp[2] = GenericUtility.RM.GetString("aammgg");
                        break;
                }

                e.DisplayedValues = temp;
            }
            catch (BTException)
            {
             	// mostra il messaggio di errore
                GenericUtility.ManageException(new BTException(BTExceptionConstants.CannotChangePropObjValues), "[PrpClock][OnDisplayedValuesNeeded]");
            }
        }

        /// <summary>
        /// Handle the event OnPropertyChanged
        /// </summary>
        /// <param name="e">OnPropertyChangedEventArgs</param>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            try
            {
                base.OnPropertyChanged(e);

                bool somethingChanged = false;
                string oldValue = PreviousValue;
                // The trimmed display text is compared with PreviousValue so that reselecting the
                // same entry writes nothing.
                string currentValue = e.PropertyEnum.Property.Value.DisplayStringWithoutLook.Trim();
                int propId = e.PropertyEnum.Property.Id;

                if (currentValue != oldValue)
                {
                    switch (propId)
                    {
                        case 1:
                            // FUSO
                            somethingChanged = true;
                            // For example, index 7 gives offset -5, which is stored as "105".
                            AppHelper.PrjManager.GetXMLManager().SetFuso(ToXmlFuso(((PropInPlaceList)this.InPlaceControl).SelectedIndex));
                            break;

                        case 2:
                            // CLOCK SETTING
                            somethingChanged = true;
                            // Choosing master stores "600" (10 minutes), enables the frequency row
                            // and shows that label in it. Choosing slave stores "0", disables the
                            // row and clears its text.
                            AppHelper.PrjManager.GetXMLManager().SetMaster(ToXmlClockSetting(((PropInPlaceList)this.InPlaceControl).SelectedIndex));
                            PropertyEnumerator pe = this.FindProperty(3);
                            EnableProperty(pe, (((PropInPlaceList)this.InPlaceControl).SelectedIndex == 0));
                            // set the frequency to 10 min 
                            FindProperty(3).Property.Value.SetValue(
                                ((((PropInPlaceList)this.InPlaceControl).SelectedIndex == 0) ? FromXmlFrequence("600") : string.Empty));
                            break;

                        case 3:
                            // UPDATE FREQUENCE
                            somethingChanged = true;
                            // The frequency is stored in the master value as well, replacing what
                            // the clock setting row wrote. An index outside 0 to 4 would store an
                            // empty string.
                            AppHelper.PrjManager.GetXMLManager().SetMaster(ToXmlFrequence(((PropInPlaceList)this.InPlaceControl).SelectedIndex));
                            break;

                        case 4:
                            // DATE FORMAT
                            somethingChanged = true;
                            // The index is stored as the date format code, so index 1 stores "1".
                            AppHelper.PrjManager.GetXMLManager().SetDateFormat(ToXmlDateFormat(((PropInPlaceList)this.InPlaceControl).SelectedIndex));
                            break;
                    }
                }

                // This is reached only after a handled change. PreviousValue is updated, the
                // project is re-validated with this grid, and the changed id is recorded on the
                // selected tree node.
                if (somethingChanged)
                {
                    PreviousValue = currentValue;
                    AppHelper.Controller.CheckProjectValidity(this);
                    AppHelper.TreeManager.SelectedNode.ChangedPropertyId = e.PropertyEnum.Property.Id;
                }
            }
            catch (Exception)
            {
                // The failure is reported as CannotChangeNodeValue without rethrowing, then the
                // selected node is redrawn.
                GenericUtility.ManageException(new BTException(BTExceptionConstants.CannotChangeNodeValue), "[PrpClock][OnPropertyChanged]");
                // in caso di errore ridisegna il nodo
                AppHelper.TreeManager.SelectedNode.DrawNode();
            }
        }
        #endregion

        /// <summary>
        /// Checks the validity of a node
        /// </summary>
        /// <param name="checkMode">Check mode: partial/complete</param>
        /// <param name="nodeStatus">Node status storing the node inconsistencies</param>
        public override bool CheckValidity(ValidityCheckModes checkMode, out BTUtils.validation.NodeStatus nodeStatus)
        {
            // istanzia un nuovo StatusTag
            nodeStatus = this.CurrentNodeStatus;
            
            // resetta i tags in caso di partial check o il contatore in caso di complete check
            if (checkMode == ValidityCheckModes.Partial)
            {
                nodeStatus.ResetAll();
            }
            else
            {
                nodeStatus.ResetDependent();
            }

            // controlli non necessari
            if (checkMode != ValidityCheckModes.Neverchecked)
            {
                // Each check reads the stored XML value and records problems in nodeStatus under
                // the id of the row found by FindProperty.
                string checkOut;
                string msg = string.Empty;

                // eventuali warning
                PropertyEnumerator pe;
                Property temp;

                // controlla il contenuto del fuso
                pe = this.FindProperty(1);
                temp = pe.Property;
                // The time zone is flagged only when FromXmlFuso cannot parse it, for example a
                // stored value shorter than three characters.
                checkOut = FromXmlFuso(AppHelper.PrjManager.GetXMLManager().GetFuso());
                if (checkOut == string.Empty)
                {
                    msg = GenericUtility.RM.GetString("mistakenFuso");
                    nodeStatus.AddErrorInternal(temp.Id.ToString(), msg);
                }
                // controlla il contenuto del FREQUENZA AGGIORNAMENTO
                pe = this.FindProperty(3);
                temp = pe.Property;
                // Slave "0" and any value outside the frequency table both give an empty label.
                // The extra test therefore lets every value that CheckIfNumeric accepts pass, "0"
                // included, and only the rest are flagged.
                checkOut = FromXmlFrequence(AppHelper.PrjManager.GetXMLManager().GetMaster());
                if (checkOut == string.Empty && !global::TiAxoluteOutdoor.Utility.FormalChecks.CheckIfNumeric(AppHelper.PrjManager.GetXMLManager().GetMaster()))
                {
                    msg = GenericUtility.RM.GetString("mistakenFrequence");
                    nodeStatus.AddErrorInternal(temp.Id.ToString(), msg);
                }
                // controlla il contenuto del DATE FORMAT
                pe = this.FindProperty(4);
                temp = pe.Property;
                // Codes "0", "1" and "2" convert to labels; any other value is flagged as a
                // mistaken date format.
                checkOut = FromXmlDateFormat(AppHelper.PrjManager.GetXMLManager().GetDateFormat());
                if (checkOut == string.Empty && AppHelper.PrjManager.GetXMLManager().GetDateFormat() != "0")
                {
                    msg = GenericUtility.RM.GetString("mistakenDateFormat");
                    nodeStatus.AddErrorInternal(temp.Id.ToString(), msg);
                }
            }

            // The result is true on every path; findings are reported only through nodeStatus.
            return true;
        }
        
        #region Conversion methods
        // conversione dei numeri
        private string FromXmlFuso(string valFromXml)
        {
            // The stored form is a sign digit followed by two hour digits. "105" gives sign 1 and
            // 5, which val - 2*val turns into -5, while "003" gives +3 through the "+num" format.
            // Any sign other than 1 counts as positive. A short or non-numeric value makes
            // Substring or int.Parse throw, and the catch turns that into an empty string.
            try
            {
                int sign = int.Parse(valFromXml.Substring(0, 1));
                int val = int.Parse(valFromXml.Substring(1, 2));
                string valString;
                if (sign == 1)
                {
                    val = val - 2 * val;
                    valString = val.ToString();
                }
                else
                {
                    valString = GenericUtility.RM.GetString("+num",val.ToString());
                }
                return GenericUtility.RM.GetString("GMT",valString);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Reverses the list shift and pads single digits to two. Index 0 gives -12, stored as
        /// "112"; index 9 gives -3, stored as "103"; index 12 gives "000"; index 24 gives "012".
        /// </summary>
        private string ToXmlFuso(int index)
        {
            int tempVal = index - 12;
            if (tempVal < 0)
            {
                return "1" + ((-tempVal < 10) ? ("0" + (-tempVal).ToString()) : (-tempVal).ToString());
            }
            else
            {
                return "0" + ((tempVal < 10) ? ("0" + tempVal.ToString()) : tempVal.ToString());
            }
        }

        /// <summary>
        /// Only "0" reads as slave; any other text, frequencies and empty included, reads as
        /// master.
        /// </summary>
        private string FromXmlClockSetting(string valFromXml)
        {
            if (valFromXml == "0")   // "0" = slave
            {
                return GenericUtility.RM.GetString("slave");
            }
            return GenericUtility.RM.GetString("master");
        }

        /// <summary>
        /// Index 0 (master) stores the 10 minute frequency "600" rather than a separate master
        /// flag; every other index stores the slave marker "0".
        /// </summary>
        private string ToXmlClockSetting(int index)
        {
            if (index == 0)
            {
                return "600";
            }
            return "0"; 
        }

        /// <summary>
        /// Values are seconds between updates, so "600" is 10 minutes and "86400" is one day. "0",
        /// the slave marker, maps to an empty label just like unknown values do.
        /// </summary>
        private string FromXmlFrequence(string valFromXml)
        {
            switch (valFromXml)
            {
                case "0":
                    return string.Empty;
                case "600":
                    return GenericUtility.RM.GetString("10min");
                case "1800":
                    return GenericUtility.RM.GetString("30min");
                case "3600":
                    return GenericUtility.RM.GetString("1hour");
                case "21600":
                    return GenericUtility.RM.GetString("6hours");
                case "86400":
                    return GenericUtility.RM.GetString("eachDay");
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps the list index to seconds, in the same order as the frequency drop-down; any other
        /// index yields an empty string.
        /// </summary>
        private string ToXmlFrequence(int index)
        {
            switch (index)
            {
                case 0:
                    return "600";
                case 1:
                    return "1800";
                case 2:
                    return "3600";
                case 3:
                    return "21600";
                case 4:
                    return "86400";
            }
            return string.Empty;
        }

        /// <summary>
        /// These are the codes the date format drop-down stores, in list order; anything else gives
        /// the empty label that CheckValidity reports.
        /// </summary>
        private string FromXmlDateFormat(string valFromXml)
        {
            switch (valFromXml)
            {
                case "0":
                    return GenericUtility.RM.GetString("ggmmaa");
                case "1":
                    return GenericUtility.RM.GetString("mmggaa");
                case "2":
                    return GenericUtility.RM.GetString("aammgg");
            }
            return string.Empty;
        }

        /// <summary>
        /// The list index is stored unchanged, so index 2 stores "2", which FromXmlDateFormat reads
        /// back as the third format.
        /// </summary>
        private string ToXmlDateFormat(int index)
        {
            return index.ToString();
        }
        #endregion
    }
}
