using System.Drawing;
using System.Windows.Forms;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.Utility;

namespace calravia.TiAxoluteOutdoor
{
    /// <summary>
    /// Links the panel to an internal unit or unlinks it (SCS working mode): the link is the
    /// internal unit's address offset (offset_iu_callout), empty when not linked. Linking keeps
    /// the offset already set, else starts from 0.
    /// </summary>
    public class CommunicationMode : Form
    {
        public CommunicationMode()
        {
            XMLManager xml = AppHelper.PrjManager.GetXMLManager();
            Text = GenericUtility.RM.GetString("communicationMode");
            ClientSize = new Size(320, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            RadioButton linked = new RadioButton { Text = GenericUtility.RM.GetString("deviceLinked"), Location = new Point(20, 15), AutoSize = true };
            RadioButton notLinked = new RadioButton { Text = GenericUtility.RM.GetString("deviceNotLinked"), Location = new Point(20, 45), AutoSize = true };
            string offset = xml.GetOffsetIUAddress();
            linked.Checked = offset != "";
            notLinked.Checked = offset == "";
            Button ok = new Button { Text = GenericUtility.RM.GetString("confirm"), Location = new Point(130, 85), DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = GenericUtility.RM.GetString("cancel"), Location = new Point(220, 85), DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => {
                if (linked.Checked != (offset != ""))
                    xml.SetOffsetIUAddress(linked.Checked ? "0" : "");
            };
            Controls.AddRange(new Control[] { linked, notLinked, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            GenericUtility.ThemeParser.ApplyTheme(this);
        }
    }
}
