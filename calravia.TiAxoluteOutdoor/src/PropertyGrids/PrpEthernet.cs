/*
 * Shows and edits a device's Ethernet settings in a property grid backed by the project's XML
 * manager: the addressing mode, the IP address, the subnet mask and the router. SetData copies the
 * XML values into the four string fields. Draw then builds one root category with four properties,
 * and the event handlers and CheckValidity look those properties up by the ids 1 to 4. The mode is
 * picked from a two-entry list and written in OnPropertyChanged, while the three addresses are
 * edited in an IpAddressForm dialog and written in OnPropertyButtonClicked. CheckValidity rechecks
 * the stored XML values, not the grid text, and records errors in the shared CurrentNodeStatus,
 * which Draw reads back as property tags.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using calravia.common.Exceptions;
using calravia.common.Grids;
using calravia.common.Logging;
using calravia.common.Grids.PropertyGrids;
using calravia.TiAxoluteOutdoor.Utility;

#endregion

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
    // Ethernet properties grid
    internal class PrpEthernet : GUI.PropertyGrids.TiPropertyGrid
    {
        #region private variables

        /// <summary>
        /// Display text for the mode, already turned from the XML code into the localized yes/no
        /// word by FromXmlEthMode. It is empty when the stored code is neither "1" nor "2".
        /// </summary>
        private string _ethernetMode;
        /// <summary>
        /// Raw XML strings for the address, mask and router, shown unchanged in the grid. SetData
        /// must fill all four fields before Draw reads them.
        /// </summary>
        private string _ethernetIPAddress;
        private string _ethernetMask;
        private string _ethernetIPRouter;

        #endregion 

        #region Public methods

        /// <summary>
        /// Loads the error and check status icons into a single image list that Draw attaches to
        /// the mode property, so ImageListValues must exist before Draw runs.
        /// </summary>
        public PrpEthernet(string nodeName, ImageList imageList)
            :
            base(imageList, nodeName)
        {
            // Create the resource manager used to load resource images
            ImgResourceManager = new ResourceManager("calravia.TiAxoluteOutdoor.ImgResourceManager",
                                                 System.Reflection.Assembly.GetExecutingAssembly());

            // Create image list for combobox
            ImageListValues = new ImageList[1];
            for (int i = 0; i < ImageListValues.Length; i++)
            {
                ImageListValues[i] = new ImageList();
            }

            // Fill image list with status images: not okay
            FillValuesIcons(
                (Icon)ImgResourceManager.GetObject("error"),
                0, 1);

            // Fill image list with status images: okay
            FillValuesIcons(
                (Icon)ImgResourceManager.GetObject("check"),
                0, 1);
        }

        #endregion 

        #region Protected methods
        /// <summary>
        /// The data argument is not read; every value comes from the XML manager. A failure in any
        /// of the four reads is logged under this method's tag and reaches the caller only as a
        /// BTException with CannotFillNodeValues. Fields assigned before the failure keep their new
        /// values.
        /// </summary>
        public override void SetData(object data)
        {
            try
            {
                _ethernetMode = FromXmlEthMode(AppHelper.PrjManager.GetXMLManager().GetEthMode());
                _ethernetIPAddress = AppHelper.PrjManager.GetXMLManager().GetEthIPAddress();
                _ethernetMask = AppHelper.PrjManager.GetXMLManager().GetEthMask();
                _ethernetIPRouter = AppHelper.PrjManager.GetXMLManager().GetEthIPRouter();
            }
            catch (Exception ex)
            {
                GenericUtility.LogException("[PrpEthernet][FillValues]", ex);
                throw new BTException(BTExceptionConstants.CannotFillNodeValues);
            }
        }

        /// <summary>
        /// The root takes the current Id and each property takes the next one. The ids handed out
        /// here must stay equal to the numbers 1 to 4 that the handlers and CheckValidity switch
        /// on, so inserting or reordering a property shifts all of them. Any exception is logged
        /// and rethrown as a BTException with PRP_CANT_BE_DRAWN.
        /// </summary>
        public override void Draw(string nodeLabel)
        {
            try
            {
                // Clear property grid
                base.Draw(nodeLabel);

                // Create one root category and set external properties
                RootEnum = AppendRootCategory(Id, nodeLabel);
                RootEnum.Property.ImageIndex = 0;
                RootEnum.Property.Tag = "OK";
                RootEnum.Property.Comment = GenericUtility.RM.GetString("ethernetDesc");
                Id++;

                // Draw ethernet mode property
                var propEnum = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("enableDHCP"), //ethernet mode
                                              typeof (string),
                                              _ethernetMode, GenericUtility.RM.GetString("enableDHCPDesc"));
                // The mode property gets a fixed "OK" string tag rather than a status tag, so an
                // error that CheckValidity records against it changes neither its tag nor its
                // comment here. OnPropertyChanged compares this tag with "KO".
                propEnum.Property.Tag = "OK";
                propEnum.Property.Value.ImageList = ImageListValues[0];
                propEnum.Property.Value.ImageSize = new Size(16, 16);
                // OnDisplayedValuesNeeded supplies the yes/no entries for this list.
                propEnum.Property.Feel = GetRegisteredFeel("list");
                Id++;

                var help = GenericUtility.RM.GetString("ipAddressDesc");
                propEnum = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("ipAddress"),
                                              typeof (string),
                                              _ethernetIPAddress, help);
                // The tag comes from the shared node status for this property's id. If
                // CheckValidity stored an error for the address, its message replaces the help
                // text; with an OK status the help text is shown.
                PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
                propEnum.Property.Tag = PrpTag; 
                propEnum.Property.Comment = PrpTag.PrpStatus != PropertyStatusTags.STATUS_OK
                                         ? PrpTag.Message
                                         : help;
                // The button opens the address dialog in OnPropertyButtonClicked, and the new text
                // is written to XML there, not in OnPropertyChanged.
                propEnum.Property.Feel = GetRegisteredFeel("button");
                Id++;

                help = GenericUtility.RM.GetString("subnetMaskDesc");
                propEnum = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("subnetMask"),
                                              typeof (string),
                                              _ethernetMask, help);
                PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
                propEnum.Property.Tag = PrpTag; 
                propEnum.Property.Comment = PrpTag.PrpStatus != PropertyStatusTags.STATUS_OK
                                         ? PrpTag.Message
                                         : help;
                propEnum.Property.Feel = GetRegisteredFeel("button");
                Id++;

                help = GenericUtility.RM.GetString("ipRouterDesc");
                propEnum = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("ipRouter"),
                                              typeof (string),
                                              _ethernetIPRouter, help);
                // The router shares the subnet error that CheckValidity records against both id 2
                // and id 4, so after a mismatch both properties show the same message.
                PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
                propEnum.Property.Tag = PrpTag; 
                propEnum.Property.Comment = PrpTag.PrpStatus != PropertyStatusTags.STATUS_OK
                                         ? PrpTag.Message
                                         : help;
                propEnum.Property.Feel = GetRegisteredFeel("button");
            }
            catch (Exception ex)
            {
                GenericUtility.LogException("[PrpEthernet][Populate]", ex);
                throw new BTException(BTExceptionConstants.PRP_CANT_BE_DRAWN);
            }
        }

        /// <summary>
        /// Turns the stored mode code into the word shown in the grid: "1" gives the localized
        /// "yes", "2" gives "no", and anything else, including null, gives an empty string.
        /// CheckValidity reports that empty string as a mistaken value. OnPropertyChanged applies
        /// the reverse mapping, where list index 0 ("no") writes "2".
        /// </summary>
        private string FromXmlEthMode(string valFromXml)
        {
            switch (valFromXml)
            {
                case "2":
                    return GenericUtility.RM.GetString("no");
                case "1":
                    return GenericUtility.RM.GetString("yes");
                default:
                    return string.Empty;
            }
        }

        protected override void OnDisplayedValuesNeeded(DisplayedValuesNeededEventArgs e)
        {
            try
            {
                base.OnDisplayedValuesNeeded(e);

                // Get propertyEnum
                int idPrp = e.PropertyEnum.Property.Id;
                string[] names = null;

                // Only property 1, the mode, gets list entries. For other ids the method returns
                // before touching e.DisplayedValues, leaving whatever the base set. The entries
                // are ordered "no" then "yes", and OnPropertyChanged relies on that order when it
                // turns the selected index into an XML code.
                switch (idPrp)
                {
                    case 1:
                        names = new string[2];
                        names[0] = GenericUtility.RM.GetString("no");
                        names[1] = GenericUtility.RM.GetString("yes");
                        break;
                    default:
                        return;
                }

                // Add values in combobox
                e.DisplayedValues = names;
            }
            catch (BTException)
            {
                // Only BTException is caught here; other exceptions leave the method.
                GenericUtility.ManageException(new BTException(BTExceptionConstants.PRP_SET_COMBOBOX_VALUE), 
                                               "[PrpEthernet][OnDisplayedValuesNeeded]");
            }
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            try
            {
                base.OnPropertyChanged(e);

                bool valueChanged = false;

                // Get the prev_val and the curr_val from the edited property
                string prevValue = PreviousValue;
                // The display text is trimmed before the comparison, so text that differs from
                // PreviousValue only in surrounding spaces counts as unchanged.
                string currValue = e.PropertyEnum.Property.Value.DisplayString.Trim();

                // Get propertyEnum
                int idPrp = e.PropertyEnum.Property.Id;

                // Nothing is written when the trimmed text equals the stored previous value or
                // when the property is tagged "KO"; the addresses, already written by the button
                // handler, are revalidated even then.
                if (currValue != prevValue)
                {
                    // Control property tag
                    if (idPrp != 1 || e.PropertyEnum.Property.Tag.ToString() != "KO")
                    {
                        // Because of the idPrp != 1 test, the "KO" tag check applies only to the
                        // mode. The address properties carry a status-tag object rather than a
                        // string.
                        switch (idPrp)
                        {
                            case 1:
                                // The list's selected index decides the code: index 0, the "no"
                                // entry, stores "2" and any other index stores "1".
                                AppHelper.PrjManager.GetXMLManager().SetEthMode(((PropInPlaceList)InPlaceControl).SelectedIndex ==
                                                                                0
                                                                                    ? "2"
                                                                                    : "1");
                                valueChanged = true;
                                break;
                            default:
                                // The addresses are already in the XML from the button handler, so
                                // for them this only marks the change for the steps below.
                                valueChanged = true;
                                break;    
                        }
                    }
                }

                // Set that property was changed
                if (valueChanged)
                {
                    // Storing the new text makes a repeat event with the same text a no-op.
                    // CheckProjectValidity then refreshes the validity state, and the tree node
                    // records which property changed.
                    PreviousValue = currValue;

                    // Set validity icon
                    AppHelper.Controller.CheckProjectValidity(this);

                    AppHelper.TreeManager.SelectedNode.ChangedPropertyId = e.PropertyEnum.Property.Id;
                }
            }
            catch (Exception)
            {
                // Any failure, such as InPlaceControl not being a PropInPlaceList, is reported as
                // PRP_CANT_BE_MODIFIED before the redraw below.
                GenericUtility.ManageException(new BTException(BTExceptionConstants.PRP_CANT_BE_MODIFIED),
                                               "[PrpEthernet][OnPropertyChanged]");

                // Restore to the previous state
                AppHelper.TreeManager.SelectedNode.DrawNode();
            }
        }

        /// <summary>
        /// Opens the address dialog for properties 2, 3 and 4 and writes the result straight to the
        /// XML. The dialog works on the IpAddress object passed to SetValue. After the dialog
        /// closes, that object's ip text is compared with the grid's previous value, not with the
        /// current one. Only when they differ is the text put into the grid, e.PropertyChanged set
        /// and the matching XML setter called.
        /// </summary>
        protected override void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {
            try
            {
                base.OnPropertyButtonClicked(e);

                // Get propertyEnum
                int idPrp = e.PropertyEnum.Property.Id;
                var currentValue = e.PropertyEnum.Property.Value.GetValue() as string;
                // If the grid holds no previous value, ToString throws here and the catch below
                // handles it.
                var previousValue = e.PropertyEnum.Property.Value.PreviousValue.ToString();

                // Open property editor in this control, set current value then show it   
                // (onPropertyChanged is called only if a new value has been selected in the form)
                var type = (idPrp == 3) ? IPType.mask : IPType.classicIP;
                var subType = IPSubType.ip;
                switch(idPrp)
                {
                    case 2:
                        subType = IPSubType.ip;
                        break;
                    case 3:
                        subType = IPSubType.mask;
                        break;
                    case 4:
                        subType = IPSubType.router;
                        break;
                }
                var frm = new IpAddressForm(e.PropertyEnum.Property.DisplayName, type, subType);
                var ip = new IpAddress(currentValue);
                frm.SetValue(ip);
                // The dialog's result is not checked, so the comparison below alone decides
                // whether anything is written.
                frm.ShowDialog();

                // If changed value
                if (ip.ip != previousValue)
                {
                    // Set value to grid
                    e.PropertyEnum.Property.Value.SetValue(ip.ip);
                    e.PropertyChanged = true;
                    // An id outside 2 to 4 updates the grid value but writes nothing to the XML.
                    switch(idPrp)
                    {
                        case 2:
                            AppHelper.PrjManager.GetXMLManager().SetEthIPAddress(ip.ip);
                            break;
                        case 3:
                            AppHelper.PrjManager.GetXMLManager().SetEthMask(ip.ip);
                            break;
                        case 4:
                            AppHelper.PrjManager.GetXMLManager().SetEthIPRouter(ip.ip);
                            break;
                    }
                }
            }
            catch (Exception)
            {
                GenericUtility.ManageException(new BTException(BTExceptionConstants.PRP_CANT_BE_MODIFIED),
                                               "[PrpEthernet][OnPropertyButtonClicked]");

                // Restore to the previous state
                AppHelper.TreeManager.SelectedNode.DrawNode();
            }
        }
        #endregion

        /// <summary>
        /// Validation reads the XML, not the grid. CHECK_ALL clears every entry in the shared
        /// CurrentNodeStatus and other modes clear only the dependent ones. CHECK_LEFT stops after
        /// that reset without checking anything. The method always returns true; problems are
        /// reported only through nodeStatus.
        /// </summary>
        public override bool CheckValidity(ValidityCheckModes checkMode, out calravia.BTUtils.validation.NodeStatus nodeStatus)
        {
            nodeStatus = CurrentNodeStatus;
            if (checkMode == ValidityCheckModes.CHECK_ALL)
                nodeStatus.ResetAll();
            else
                nodeStatus.ResetDependent();

            // Check value if not for left checking
            if (checkMode != ValidityCheckModes.CHECK_LEFT)
            {
                string val;
                var prop = FindProperty(1).Property;
                // An empty result means the stored mode is neither "1" nor "2", and the error is
                // filed under the mode property's id.
                val = FromXmlEthMode(AppHelper.PrjManager.GetXMLManager().GetEthMode());
                if (val == string.Empty)
                {
                    var message = GenericUtility.RM.GetString("mistakenValue");
                    nodeStatus.AddErrorInternal(prop.Id.ToString(), message);
                }

                prop = FindProperty(2).Property;
                var prop2 = FindProperty(4).Property;
                // Each of the three stored values is split on dots into octet strings.
                var ip = AppHelper.PrjManager.GetXMLManager().GetEthIPAddress().Split('.');
                var mask = AppHelper.PrjManager.GetXMLManager().GetEthMask().Split('.');
                var routerip = AppHelper.PrjManager.GetXMLManager().GetEthIPRouter().Split('.');
                bool subnetsMatch = true;
                // The loop bound comes from the mask; the comparison stops at the first octet that
                // is missing or not numeric in the mask, address or router.
                var iUbound = mask.GetUpperBound(0);
                for (var i = 0; i <= iUbound; i++)
                {
                    int bytemask, ipByte, routerByte;
                    if (i >= ip.Length || i >= routerip.Length ||
                        !int.TryParse(mask[i], out bytemask) ||
                        !int.TryParse(ip[i], out ipByte) ||
                        !int.TryParse(routerip[i], out routerByte))
                        break;
                    // Each octet is masked on both sides. An address octet 1 and a router octet 2
                    // under mask octet 255 give 1 and 2, a mismatch; the same pair under mask
                    // octet 0 gives 0 and 0, a match.
                    if ((ipByte & bytemask) != (routerByte & bytemask))
                    {
                        subnetsMatch = false;
                        break;
                    }
                }
                // Stopping the loop early leaves subnetsMatch true, so octets that could not be
                // compared never raise this error. A mismatch flags the address and the router
                // with the same message; the mask itself is not flagged.
                if (!subnetsMatch)
                {
                    var message = GenericUtility.RM.GetString("ipMaskError");
                    nodeStatus.AddErrorInternal(prop.Id.ToString(), message);
                    nodeStatus.AddErrorInternal(prop2.Id.ToString(), message);
                }
            }

            return true;
        }
    }
}
