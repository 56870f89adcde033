/*
 * Tests the project's pages of the settings tree through the UI helpers. Each test makes a fresh
 * project with NewProject and fetches a page's grid with Page. It changes a row by Type, Pick or
 * Press, registering beforehand with Answer what the opened dialog should do, and reads the value
 * back from the project XML through Conf. Validity tests instead write a bad value straight into
 * the XML, build the page and run CheckProjectValidity. They then read the row's Tag ("OK", "KO",
 * "WA") and Comment, the node's colour and the project's validity flag. The working mode decides
 * which pages exist: cdp_node appears with mode 1 and not with 0.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using calravia.BTUtils.validation;
using calravia.common.Grids;
using calravia.TiAxoluteOutdoor;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.Utility;
using VisualHint.SmartPropertyGrid;
using Xunit;
using static calravia.Tests.Part010.ProgramUi;

namespace calravia.Tests.Part010.Pages
{
    /// <summary>
    /// The project's pages of the settings tree (MyHome, general parameters, connections, security),
    /// driven as a user does: select the node, edit a row, answer the dialog it opens.
    /// </summary>
    [Collection(ProgramUi.Name)]
    public class ProjectPagesTests
    {
        /// <summary>
        /// Searches the whole tree for the node by name, requires exactly one match, and joins its
        /// children's names with commas, e.g. "ethernet_node,scs_node,cdp_node".
        /// </summary>
        static string Children(string node) =>
            string.Join(",", ((MainForm)AppController.MainFormRef).treeView.Nodes.Find(node, true).Single().Nodes.Cast<TreeNode>().Select(n => n.Name));

        [Fact]
        public void TheProjectNameIsRenamedEverywhere()
        {
            Ui(() => {
                MainForm form = NewProject("Villa", 0);
                // Row 1 of the root page is the project name; the new name must reach both the
                // conf XML and the tree's root text.
                Type(Page("root_node"), 1, "Casa Rossa");
                Assert.Equal("Casa Rossa", Conf("//setup//generale/nome"));
                Assert.Equal("Casa Rossa", form.treeView.Nodes[0].Text);
                Assert.True(AppHelper.PrjManager.IsModified());
            });
        }

        [Fact]
        public void TheWorkingModeRebuildsTheTreeWithOrWithoutCdp()
        {
            Ui(() => {
                NewProject("Mode", 0);
                // radioButton1 gives com mode "1" and adds cdp_node under connections;
                // radioButton2 later gives "0" and removes it again.
                Answer<WorkingMode>(d => { Find<RadioButton>(d, "radioButton1").Checked = true; Find<Button>(d, "uiButtonEnd").PerformClick(); });
                Press(Page("root_node"), 3);
                Assert.Equal("1", Conf("//pe_param//call_param/com_mode"));
                Assert.Equal("ethernet_node,scs_node,cdp_node", Children("connections_node"));
                // In mode 1, row 3 of the connections page carries the cdp label, and row 3 of the
                // root page shows the Ethernet text.
                Assert.Equal(Text("cdp"), Page("connections_node").FindProperty(3).Property.DisplayName);
                Assert.Equal(Text("ethernet"), Page("root_node").FindProperty(3).Property.Value.DisplayString);
                Assert.NotNull(Page("cdp_node"));

                Answer<WorkingMode>(d => { Find<RadioButton>(d, "radioButton2").Checked = true; Find<Button>(d, "uiButtonEnd").PerformClick(); });
                Press(Page("root_node"), 3);
                Assert.Equal("0", Conf("//pe_param//call_param/com_mode"));
                Assert.Equal("ethernet_node,scs_node", Children("connections_node"));
            });
        }

        [Fact]
        public void LinkingTheDeviceShowsItsAddressOnTheScsPage()
        {
            Ui(() => {
                NewProject("Link", 0);
                // The radio button is chosen by its localized text, and AcceptButton closes the
                // dialog.
                Answer<CommunicationMode>(d => {
                    d.Controls.OfType<RadioButton>().Single(r => r.Text == Text("deviceLinked")).Checked = true;
                    d.AcceptButton.PerformClick();
                });
                Press(Page("root_node"), 4);
                Assert.Equal("0", Conf("//ip_data//devices/offset_iu_callout"));
                Assert.Equal(Text("deviceLinked"), Page("root_node").FindProperty(4).Property.Value.DisplayString);

                var scs = Page("scs_node");
                // Once linked, the SCS page has no row 2, and its row 3 holds the call-out offset
                // typed here.
                Assert.Null(scs.FindProperty(2));
                Type(scs, 3, "12");
                Assert.Equal("12", Conf("//ip_data//devices/offset_iu_callout"));
            });
        }

        [Fact]
        public void TheLanguageIsAGeneralParameter()
        {
            Ui(() => {
                MainForm form = NewProject("Language", 0);
                Assert.Equal("clock_node,language_node", Children("generalparams_node"));
                var general = Page("generalparams_node");
                Assert.Equal(Text("generalParametersDesc"), general.FindProperty(0).Property.Comment);
                Assert.Equal(Text("language"), general.FindProperty(2).Property.DisplayName);
                // Index 3 of the language row's list stores "de".
                Pick(Page("language_node"), 1, 3);
                Assert.Equal("de", Conf("//setup//generale/language"));

                // Saved as chosen, not in the program's language.
                var conf = new XmlDocument();
                // SaveAs returns the saved archive, opened with the default password. Its conf.xml
                // must hold the language chosen, and the value in memory must stay the same after
                // saving.
                conf.Load(Path.Combine(Unzip(ProjectTests.SaveAs(form), AppAttributes.DefaultPwd), "conf.xml"));
                Assert.Equal("de", conf.SelectSingleNode("//setup//generale/language").InnerText);
                Assert.Equal("de", Conf("//setup//generale/language"));
            });
        }

        [Fact]
        public void TheClockIsMasterWithAFrequencyOrSlave()
        {
            Ui(() => {
                NewProject("Clock", 0);
                var clock = Page("clock_node");
                // Row 3 is disabled while master is off. Picking index 0 on row 2 writes master
                // 600, and index 4 on row 3 then writes 86400.
                Assert.False(clock.FindProperty(3).Property.Enabled);
                Pick(clock, 2, 0);
                Assert.Equal("600", Conf("//setup//generale//clock/master"));
                Pick(clock, 3, 4);
                Assert.Equal("86400", Conf("//setup//generale//clock/master"));
                // Row 1 and row 4 are stored as codes: index 7 gives fuso "105", and index 2 gives
                // dateformat "2".
                Pick(clock, 1, 7);
                Assert.Equal("105", Conf("//setup//generale//clock/fuso"));
                Pick(clock, 4, 2);
                Assert.Equal("2", Conf("//setup//generale//clock/dateformat"));
                // Index 1 of row 2 writes master "0" and disables row 3 again.
                Pick(clock, 2, 1);
                Assert.Equal("0", Conf("//setup//generale//clock/master"));
                Assert.False(clock.FindProperty(3).Property.Enabled);
            });
        }

        /// <summary>The IP dialog confirms a good address only; a router out of the address's subnet
        /// marks the page, the node and the project in error until the dialog sets one within it.</summary>
        [Fact]
        public void TheIpDialogTakesGoodAddressesAndTheSubnetIsChecked()
        {
            Ui(() => {
                NewProject("Lan", 0);
                // Index 0 of the mode row writes lan mode "2" before the router is set.
                Pick(Page("ethernet_node"), 1, 0);
                Assert.Equal("2", Conf("//setup//ethernet//lan/mode"));

                bool refused = false;
                Answer<IpAddressForm>(d => {
                    SetIp(d, "0", "1", "2", "3");
                    refused = !d.uiButtonConfirm.Enabled;
                    SetIp(d, "10", "0", "0", "1");
                    d.uiButtonConfirm.PerformClick();
                });
                Press(Page("ethernet_node"), 4);
                Assert.True(refused);
                Assert.Equal("10.0.0.1", Conf("//setup//ethernet//lan/router"));
                var page = Page("ethernet_node");
                Assert.Equal("KO", page.FindProperty(2).Property.Tag.ToString());
                Assert.Equal(Text("ipMaskError"), page.FindProperty(4).Property.Comment);
                Assert.Equal(Color.Red, NodeColor("ethernet_node"));
                Assert.False(AppHelper.PrjManager.GetXMLManager().GetPrjValidity());

                Answer<IpAddressForm>(d => { SetIp(d, "192", "168", "1", "254"); d.uiButtonConfirm.PerformClick(); });
                Press(Page("ethernet_node"), 4);
                Assert.Equal("192.168.1.254", Conf("//setup//ethernet//lan/router"));
                Assert.Equal("OK", Page("ethernet_node").FindProperty(4).Property.Tag.ToString());
                Assert.Equal(Color.Black, NodeColor("ethernet_node"));
                Assert.True(AppHelper.PrjManager.GetXMLManager().GetPrjValidity());
            });
        }

        /// <summary>A project with no router is checked without a fault; the IP dialog says the empty
        /// value is wrong and still sets the router typed in.</summary>
        [Fact]
        public void AnEmptyRouterIsCheckedAndSetByTheIpDialog()
        {
            var said = new List<string>();
            Ui(() => {
                NewProject("NoRouter", 0);
                Pick(Page("ethernet_node"), 1, 0);
                // An empty router is written straight into the XML, and the check still leaves the
                // node black.
                AppHelper.PrjManager.GetXMLManager().SetEthIPRouter("");
                AppHelper.Controller.CheckProjectValidity(null, true, true);
                Assert.Equal(Color.Black, NodeColor("ethernet_node"));

                // One OK answers the message the IP dialog gives about the empty value;
                // Assert.Single after Ui checks that no other message appeared.
                Reply(said, DialogResult.OK);
                Answer<IpAddressForm>(d => { SetIp(d, "192", "168", "1", "254"); d.uiButtonConfirm.PerformClick(); });
                Press(Page("ethernet_node"), 4);
                Assert.Equal("192.168.1.254", Conf("//setup//ethernet//lan/router"));
            });
            Assert.Single(said);
        }

        /// <summary>
        /// SCS row 2 and the CDP page are tested in a mode-1 project, since cdp_node is missing
        /// when the mode is 0.
        /// </summary>
        [Theory]
        [InlineData(0, "scs_node", 1, "7", "//ip_data//devices/eu")]
        [InlineData(1, "scs_node", 2, "300", "//ip_data//devices/offset_eu")]
        [InlineData(1, "cdp_node", 1, "4500", "//ip_data//sbs//device1/sys_addr")]
        [InlineData(0, "authentication_node", 1, "98765", "//setup//sicurezza/pwd_open")]
        public void ATypedValueIsWrittenToConf(int workingMode, string node, int id, string value, string xpath)
        {
            Ui(() => {
                NewProject("Typed", workingMode);
                Type(Page(node), id, value);
                Assert.Equal(value, Conf(xpath));
                Assert.True(AppHelper.PrjManager.IsModified());
            });
        }

        [Theory]
        [InlineData(0, "root_node", 1, "Vil\tla", "err.mistakenProjectName", null)]
        [InlineData(0, "scs_node", 1, "96", "mistakenAddressFormal", "95")]
        [InlineData(0, "authentication_node", 1, "", "emptyValueError", null)]
        [InlineData(0, "password_node", 1, "1234", "mistakenPassword", null)]
        [InlineData(0, "password_node", 2, "", "emptyValueError", null)]
        public void ABadTypedValueIsRefused(int workingMode, string node, int id, string value, string message, string max)
        {
            Ui(() => {
                NewProject("Refused", workingMode);
                var page = Page(node);
                // The value shown before typing, compared afterwards to prove the bad value was
                // not taken.
                string before = page.FindProperty(id).Property.Value.DisplayStringWithoutLook;
                // Cleared first, so a message left by an earlier test cannot make the assertion
                // pass.
                PropertyValidatorBase.Message = null;
                Type(page, id, value);
                Assert.Equal(before, Page(node).FindProperty(id).Property.Value.DisplayStringWithoutLook);
                // A message with a bound is formatted with "0" and max: typing 96 on SCS row 1
                // expects mistakenAddressFormal formatted with 0 and 95.
                Assert.Equal(max == null ? Text(message) : GenericUtility.RM.GetString(message, "0", max), PropertyValidatorBase.Message);
                // A refused value leaves the project unmodified.
                Assert.False(AppHelper.PrjManager.IsModified());
            });
        }

        [Theory]
        [InlineData(0, "root_node", 1, "//setup//generale/nome", "", "err.mistakenProjectName")]
        [InlineData(0, "clock_node", 1, "//setup//generale//clock/fuso", "x", "mistakenFuso")]
        [InlineData(0, "clock_node", 3, "//setup//generale//clock/master", "often", "mistakenFrequence")]
        [InlineData(0, "clock_node", 4, "//setup//generale//clock/dateformat", "7", "mistakenDateFormat")]
        [InlineData(0, "language_node", 1, "//setup//generale/language", "xx", "mistakenLanguage")]
        [InlineData(0, "ethernet_node", 1, "//setup//ethernet//lan/mode", "3", "mistakenValue")]
        [InlineData(0, "scs_node", 1, "//ip_data//devices/eu", "96", "mistakenAddress")]
        [InlineData(1, "scs_node", 2, "//ip_data//devices/offset_eu", "100001", "mistakenAddressOffsetIU")]
        [InlineData(0, "scs_node", 3, "//ip_data//devices/offset_iu_callout", "100001", "mistakenAddressOffsetIU")]
        [InlineData(1, "cdp_node", 1, "//ip_data//sbs//device1/sys_addr", "100001", "mistakenPasswordOpen")]
        [InlineData(0, "authentication_node", 1, "//setup//sicurezza/pwd_open", "12a", "mistakenPasswordOpen")]
        [InlineData(0, "call_node", 2, "//pe_param//call_param/insert_type", "2", "mistakenInsertType")]
        [InlineData(0, "contacts_node", 2, "//pe_param//contacts/size", "18", "mistakenSize")]
        [InlineData(0, "contacts_node", 3, "//pe_param//contacts/order_type", "2", "mistakenOrderType")]
        [InlineData(0, "contacts_node", 4, "//pe_param//contacts/order_by", "x", "mistakenOrderBy")]
        [InlineData(0, "video_node", 1, "//pe_param//display_settings//screensaver/timeout", "61", "mistakenTimeout")]
        [InlineData(0, "video_node", 2, "//pe_param//display_settings/brightness", "256", "mistakenTimeout")]
        [InlineData(0, "audio_node", 2, "//pe_param//audio_settings/volume_mic", "101", "mistakenBrightness")]
        [InlineData(0, "lightPoint_node", 2, "//pe_param//light_settings/light_addr", "10", "mistakenLightPoint")]
        [InlineData(0, "password_node", 1, "//pe_param//password/administrator", "1234", "mistakenPassword")]
        public void ABadValueInTheProjectMarksItsPageAndNode(int workingMode, string node, int id, string xpath, string value, string message)
        {
            Ui(() => {
                NewProject("Checked", workingMode);
                // The bad value goes straight into the XML, bypassing the row's editor, e.g.
                // "1234" as administrator password.
                AppHelper.PrjManager.GetXMLManager().XmlDoc.SelectSingleNode(xpath).InnerText = value;
                // Builds the node's page before the check so its rows can be marked.
                Page(node);
                AppHelper.Controller.CheckProjectValidity(null, true, true);
                NodeStatus status;
                // The fast check of the node's class fills status.Errors with pairs of row id, as
                // a string, and message text, e.g. "1" and the mistakenPassword text for
                // password_node.
                AppHelper.TreeManager.GetClassFromNodeName(node).CheckValidity(ValidityCheckModes.doFastValidityCheck, out status);
                Assert.Contains(new KeyValuePair<string, string>(id.ToString(), Text(message)), status.Errors);
                Assert.Equal(Color.Red, NodeColor(node));
                Assert.False(AppHelper.PrjManager.GetXMLManager().GetPrjValidity());
            });
        }

        /// <summary>An IU offset read from a project in Ethernet mode has no row on the SCS page and is not checked.</summary>
        [Fact]
        public void TheScsPageChecksOnlyTheAddressesItShows()
        {
            Ui(() => {
                NewProject("Offsets", 1);
                // In a mode-1 project, the IU offset 5 has no row and is not reported, while the
                // offset 100001 on row 2 turns KO and makes the node red.
                AppHelper.PrjManager.GetXMLManager().SetOffsetIUAddress("5");
                AppHelper.PrjManager.GetXMLManager().SetOffsetAddress("100001");
                Page("scs_node");
                AppHelper.Controller.CheckProjectValidity(null, true, true);
                Assert.Null(Page("scs_node").FindProperty(3));
                Assert.Equal("KO", Page("scs_node").FindProperty(2).Property.Tag.ToString());
                Assert.Equal(Color.Red, NodeColor("scs_node"));
            });
        }

        [Fact]
        public void AProjectNameOutOfTheLanguagesCharactersIsAWarning()
        {
            Ui(() => {
                NewProject("Warned", 0);
                // The ranges live on the shared controller. With only 0020-007E allowed, "€"
                // (U+20AC) lies outside, and the finally puts an empty list back for the following
                // tests.
                AppHelper.Controller.LocalizatorRegExps = new List<string> { "0020-007E" };
                try
                {
                    Type(Page("root_node"), 1, "Villa €");
                    Property row = Page("root_node").FindProperty(1).Property;
                    // A character outside the ranges gives a warning, WA and orange, yet the
                    // project still counts as invalid; the comment names the character found.
                    Assert.Equal("WA", row.Tag.ToString());
                    Assert.Equal(GenericUtility.RM.GetString("err.foundInvalidChars", "€"), row.Comment);
                    Assert.Equal(Color.Orange, NodeColor("root_node"));
                    Assert.False(AppHelper.PrjManager.GetXMLManager().GetPrjValidity());
                }
                finally
                {
                    AppHelper.Controller.LocalizatorRegExps = new List<string>();
                }
            });
        }

        /// <summary>
        /// Fills ipText1 to ipText4 in order; parts needs at least four entries, and any after the
        /// fourth are ignored.
        /// </summary>
        static void SetIp(IpAddressForm d, params string[] parts)
        {
            for (int i = 0; i < 4; i++)
                Find<Control>(d, "ipText" + (i + 1)).Text = parts[i];
        }
    }
}
