// Stand-in for the Janus WinForms library, written from this project's calls: buttons, group box, combo and edit boxes.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.UI;
using Janus.Windows.UI.Dock;

namespace Janus.Windows.EditControls
{
    public enum ComboStyle { Combo, DropDownList }

    public class UIButton : Button
    {
        private Icon icon;
        public VisualStyle VisualStyle { get; set; }
        public Office2007ColorScheme Office2007ColorScheme { get; set; }

        public Icon Icon
        {
            get => icon;
            set
            {
                icon = value;
                Image = value?.ToBitmap();
                TextImageRelation = TextImageRelation.ImageBeforeText;
            }
        }
    }

    public class UIRadioButton : RadioButton { }

    public class UIGroupBox : GroupBox, ISupportInitialize
    {
        public PanelVisualStyle VisualStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UIComboBoxItem
    {
        public UIComboBoxItem(object text, object value) { Text = text; Value = value; }
        public object Text { get; }
        public object Value { get; }
        public override string ToString() => Text?.ToString() ?? "";
    }

    public class UIComboBoxItemCollection
    {
        private readonly ComboBox.ObjectCollection items;
        internal UIComboBoxItemCollection(ComboBox.ObjectCollection items) { this.items = items; }

        public UIComboBoxItem Add(object text, object value)
        {
            UIComboBoxItem item = new UIComboBoxItem(text, value);
            items.Add(item);
            return item;
        }
    }

    // A ComboBox whose items carry a text and a value.
    public class UIComboBox : ComboBox
    {
        public UIComboBox() { Items = new UIComboBoxItemCollection(base.Items); }
        public new UIComboBoxItemCollection Items { get; }
        public new UIComboBoxItem SelectedItem => base.SelectedItem as UIComboBoxItem;
        public VisualStyle VisualStyle { get; set; }

        public ComboStyle ComboStyle
        {
            set => DropDownStyle = value == ComboStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }
    }
}

namespace Janus.Windows.GridEX.EditControls
{
    public class EditBox : TextBox
    {
        public TextAlignment TextAlignment { set => TextAlign = Align.Of(value); }
    }

    // A text box that takes digits only when Numeric; Text leaves out the prompt characters.
    public class MaskedEditBox : TextBox
    {
        public bool Numeric { get; set; }
        public char PromptChar { get; set; } = '_';
        public TextAlignment TextAlignment { set => TextAlign = Align.Of(value); }

        public override string Text
        {
            get => base.Text.Replace(PromptChar.ToString(), "");
            set => base.Text = value;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (Numeric && !e.Handled && !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar)) e.Handled = true;
        }
    }

    internal static class Align
    {
        public static HorizontalAlignment Of(TextAlignment a) =>
            a == TextAlignment.Center ? HorizontalAlignment.Center : a == TextAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
    }
}
