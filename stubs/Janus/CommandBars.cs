// Stand-in for the Janus WinForms library, written from this project's calls: command manager, rebars and command bars.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.UI;

namespace Janus.Windows.UI.CommandBars
{
    public enum CommandBarType { ToolBar, Menu }
    public enum CommandStyle { Default, TextImage }
    public enum CommandType { Command, Separator, ToggleButton, ComboBoxCommand }

    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(UICommand command) { Command = command; }
        public UICommand Command { get; }
    }

    public delegate void CommandEventHandler(object sender, CommandEventArgs e);

    public class UICommandCollection : List<UICommand>
    {
        public UICommand this[string key] => Find(c => string.Equals(c.Key, key, StringComparison.OrdinalIgnoreCase));
    }

    // A command placed on a bar or under another command stands for the manager's command with the same key:
    // it shows that command's text, image, check state and sub-commands; Enabled and Visible are its own unless Default.
    public class UICommand
    {
        private readonly UICommandCollection commands = new UICommandCollection();
        private string text;
        private Image image;
        private bool isChecked;
        private InheritableBoolean enabled, visible;
        internal UICommandManager Manager;
        internal UICommand Master;

        public UICommand(string key) { Key = key; }
        public string Key { get; set; }
        public string Name { get; set; }
        public CommandStyle CommandStyle { get; set; }
        public CommandType CommandType { get; set; }
        public InheritableBoolean IsEditableControl { get; set; }
        public InheritableBoolean Checked { get; set; }
        public UICommandCollection Commands => commands.Count == 0 && Master != null ? Master.Commands : commands;

        public string Text
        {
            get => Master != null ? Master.Text : text;
            set { if (Master != null) Master.Text = value; else text = value; Changed(); }
        }

        public Image Image
        {
            get => image ?? Master?.Image;
            set { image = value; Changed(); }
        }

        public bool IsChecked
        {
            get => Master != null ? Master.IsChecked : isChecked;
            set { if (Master != null) Master.IsChecked = value; else isChecked = value; Changed(); }
        }

        public InheritableBoolean Enabled { get => enabled; set { enabled = value; Changed(); } }
        public InheritableBoolean Visible { get => visible; set { visible = value; Changed(); } }
        internal bool IsEnabled => enabled == InheritableBoolean.Default ? Master?.IsEnabled ?? true : enabled == InheritableBoolean.True;
        internal bool IsVisible => visible == InheritableBoolean.Default ? Master?.IsVisible ?? true : visible == InheritableBoolean.True;

        internal void Link(UICommandManager manager)
        {
            Manager = manager;
            UICommand master = manager.Commands[Key];
            Master = master != this ? master : null;
            foreach (UICommand c in Commands) c.Link(manager);
        }

        private void Changed()
        {
            if (Manager == null) return;
            foreach (UICommandBar bar in Manager.CommandBars) bar.ShowState();
        }
    }

    public class UICommandManager : Component, ISupportInitialize
    {
        public UICommandManager(IContainer container) { container?.Add(this); }
        public UICommandCollection Commands { get; } = new UICommandCollection();
        public List<UICommandBar> CommandBars { get; } = new List<UICommandBar>();
        public Control ContainerControl { get; set; }
        public Guid Id { get; set; }
        public object Tag { get; set; }
        public UIRebar TopRebar { get; set; }
        public UIRebar BottomRebar { get; set; }
        public UIRebar LeftRebar { get; set; }
        public UIRebar RightRebar { get; set; }
        public void BeginInit() { }
        public void EndInit() { foreach (UICommand c in Commands) c.Link(this); }
    }

    // Lays out its command bars in rows by RowIndex.
    public class UIRebar : Panel, ISupportInitialize
    {
        public List<UICommandBar> CommandBars { get; } = new List<UICommandBar>();
        public UICommandManager CommandManager { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int y = 0;
            foreach (var row in Controls.OfType<UICommandBar>().GroupBy(b => b.RowIndex).OrderBy(g => g.Key))
            {
                int x = 0, h = 0;
                foreach (UICommandBar bar in row)
                {
                    bar.Location = new Point(x, y);
                    x += bar.Width;
                    h = Math.Max(h, bar.Height);
                }
                y += h;
            }
            if ((Dock == DockStyle.Top || Dock == DockStyle.Bottom) && Height != y) Height = y;
        }
    }

    // A menu bar or tool bar showing its commands; a click raises CommandClick with the clicked command.
    public class UICommandBar : ToolStrip, ISupportInitialize
    {
        public UICommandBar()
        {
            Dock = DockStyle.None;
            GripStyle = ToolStripGripStyle.Hidden;
        }

        public event CommandEventHandler CommandClick;
        public UICommandCollection Commands { get; } = new UICommandCollection();
        public UICommandManager CommandManager { get; set; }
        public CommandBarType CommandBarType { get; set; }
        public string Key { get; set; }
        public int RowIndex { get; set; }
        public VisualStyle VisualStyle { get; set; }
        /// <summary>
        /// These bar options are only stored in this stub, so a bar can't be closed or customized,
        /// unlike Janus, where they let the user close or customize a command bar.
        /// </summary>
        public InheritableBoolean AllowClose { get; set; }
        public InheritableBoolean AllowCustomize { get; set; }
        public InheritableBoolean LockCommandBar { get; set; }
        public InheritableBoolean ShowAddRemoveButton { get; set; }
        public InheritableBoolean ShowCustomizeButton { get; set; }
        public Point FloatingLocation { get; set; }
        public Size FloatingSize { get; set; }

        public void BeginInit() { }

        public void EndInit()
        {
            Items.Clear();
            foreach (UICommand c in Commands)
            {
                if (CommandManager != null) c.Link(CommandManager);
                Items.Add(Make(c, CommandBarType == CommandBarType.Menu ? 1 : 0));
            }
            ShowState();
        }

        public override void Refresh()
        {
            ShowState();
            base.Refresh();
        }

        // level 0: tool bar button, 1: menu bar item, 2: drop-down item.
        private ToolStripItem Make(UICommand c, int level)
        {
            if (c.CommandType == CommandType.Separator) return new ToolStripSeparator();
            UICommandCollection subs = c.Commands;
            ToolStripItem item = level > 0 ? new ToolStripMenuItem()
                : subs.Count > 0 ? new ToolStripDropDownButton() : (ToolStripItem)new ToolStripButton();
            item.Tag = c;
            if (subs.Count == 0) item.Click += (s, e) => CommandClick?.Invoke(this, new CommandEventArgs(c));
            else foreach (UICommand sub in subs) ((ToolStripDropDownItem)item).DropDownItems.Add(Make(sub, 2));
            return item;
        }

        internal void ShowState() => ShowState(Items);

        private static void ShowState(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                if (!(item.Tag is UICommand c)) continue;
                item.Text = c.Text;
                item.Image = c.Image;
                item.Enabled = c.IsEnabled;
                item.Visible = c.IsVisible;
                if (item is ToolStripButton b) b.Checked = c.IsChecked;
                if (item is ToolStripMenuItem m) m.Checked = c.IsChecked;
                if (item is ToolStripDropDownItem d) ShowState(d.DropDownItems);
            }
        }
    }
}
