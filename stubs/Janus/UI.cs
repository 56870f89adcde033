// Stand-in for the Janus WinForms library, written from this project's calls: styles, status bar and form adorner.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;

namespace Janus.Windows.UI
{
    public enum InheritableBoolean { Default, True, False }
    public enum VisualStyle { Office2003, Office2007, Office2010 }
    public enum Office2007ColorScheme { Default, Black }
}

namespace Janus.Windows.UI.Dock
{
    public enum PanelVisualStyle { Standard, Office2003, Office2007 }
}

namespace Janus.Windows.Common
{
    public class VisualStyleManager : Component
    {
        public VisualStyleManager(IContainer container) { container?.Add(this); }
    }
}

namespace Janus.Windows.Ribbon
{
    public class OfficeFormAdorner : Component, ISupportInitialize
    {
        public OfficeFormAdorner(IContainer container) { container?.Add(this); }
        public Form Form { get; set; }
        public Color Office2007CustomColor { get; set; }
        public Font TitleBarFont { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Janus.Windows.UI.StatusBar
{
    public enum StatusBarPanelType { Text, ProgressBar }

    // A status strip whose panels are found by key.
    public class UIStatusBar : StatusStrip
    {
        public UIStatusBar() { Panels = new UIStatusBarPanelCollection(this); }
        public UIStatusBarPanelCollection Panels { get; }
        /// <summary>
        /// VisualStyle and VisualStyleManager are only stored here, so the strip keeps the plain
        /// WinForms look whichever is set.
        /// </summary>
        public VisualStyle VisualStyle { get; set; }
        public Common.VisualStyleManager VisualStyleManager { get; set; }
        public bool ShowToolTips { get => ShowItemToolTips; set => ShowItemToolTips = value; }
    }

    public class UIStatusBarPanelCollection : List<UIStatusBarPanel>
    {
        private readonly UIStatusBar bar;
        internal UIStatusBarPanelCollection(UIStatusBar bar) { this.bar = bar; }

        public UIStatusBarPanel this[string key] => Find(p => p.Key == key);

        public void AddRange(UIStatusBarPanel[] panels)
        {
            base.AddRange(panels);
            foreach (UIStatusBarPanel p in panels) bar.Items.Add(p.Item);
        }
    }

    // Shows its text, image and tool tip in a label, or its value in a progress bar.
    public class UIStatusBarPanel
    {
        private ToolStripItem item;
        private string text, toolTip;
        private Image image;
        private int value, max = 100;

        public string Key { get; set; }
        public StatusBarPanelType PanelType { get; set; }
        /// <summary>
        /// BorderColor is stored but never drawn, since Show copies only the text, image, tool tip
        /// and progress values onto the strip item.
        /// </summary>
        public Color BorderColor { get; set; }
        public string Text { get => text; set { text = value; Show(); } }
        public Image Image { get => image; set { image = value; Show(); } }
        public string ToolTipText { get => toolTip; set { toolTip = value; Show(); } }
        public int ProgressBarValue { get => value; set { this.value = value; Show(); } }
        public int ProgressBarMaxValue { get => max; set { max = value; Show(); } }

        internal ToolStripItem Item
        {
            get
            {
                if (item == null)
                {
                    item = PanelType == StatusBarPanelType.ProgressBar ? new ToolStripProgressBar() : (ToolStripItem)new ToolStripStatusLabel();
                    Show();
                }
                return item;
            }
        }

        private void Show()
        {
            if (item == null) return;
            item.ToolTipText = toolTip;
            if (item is ToolStripProgressBar bar)
            {
                bar.Maximum = Math.Max(max, 0);
                bar.Value = Math.Max(0, Math.Min(value, bar.Maximum));
            }
            else
            {
                item.Text = text;
                item.Image = image;
            }
        }
    }
}
