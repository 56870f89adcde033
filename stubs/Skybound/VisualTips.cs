// Stand-in for Skybound VisualTips, written from this project's calls: a tip shown with a plain ToolTip.
using System;
using System.Drawing;
using System.Windows.Forms;
using Skybound.VisualTips.Rendering;

namespace Skybound.VisualTips
{
    public enum VisualTipDisplayMode { WhileMouseInside }

    [Flags]
    public enum VisualTipDisplayOptions { AnchorToTarget = 1, AutoPosition = 2, NotifyTargetOnDisplay = 4 }

    public class VisualTip
    {
        public string Title { get; set; }
        public string Text { get; set; }
        public string FooterText { get; set; }
        public Image Image { get; set; }
        public Font Font { get; set; } = Control.DefaultFont;
    }

    public class VisualTipProvider
    {
        private readonly ToolTip _toolTip = new ToolTip();
        private readonly Timer _timer = new Timer { Interval = 100 };
        private Control _target;
        private DateTime _shownAt;
        private Point _mouseAt;

        // The tip goes after a few seconds; WhileMouseInside, also once the mouse moves off its control, so that it
        // takes no click meant for what it covers.
        public VisualTipProvider()
        {
            _timer.Tick += (s, e) => {
                Point mouse = Control.MousePosition;
                if (DateTime.Now - _shownAt > TimeSpan.FromSeconds(5) || (DisplayMode == VisualTipDisplayMode.WhileMouseInside
                    && mouse != _mouseAt && !_target.RectangleToScreen(_target.ClientRectangle).Contains(mouse)))
                    Hide();
            };
        }

        public VisualTipOfficeRenderer Renderer { get; set; }
        public VisualTipDisplayMode DisplayMode { get; set; }
        /// <summary>
        /// Stored but never applied in this stub, unlike VisualTips, where it sets the transparency
        /// of the tip window.
        /// </summary>
        public double Opacity { get; set; }
        public bool IsTipDisplayed { get { return _target != null; } }

        /// <summary>
        /// Does nothing in this stub, so no tip is tied to the target, unlike VisualTips, where the
        /// set tip appears when the mouse rests on the target.
        /// </summary>
        public void SetVisualTip(object target, VisualTip tip)
        {
        }

        // Shows the tip's title and text under the given screen rectangle of the control, until the control is
        // hidden or goes away at the latest.
        public void ShowTip(VisualTip tip, Rectangle screenRect, Control control, VisualTipDisplayOptions options)
        {
            Hide();
            _target = control;
            _toolTip.ToolTipTitle = tip.Title ?? string.Empty;
            // The stub never draws the tip's image, unlike VisualTips; any image only turns on the
            // Warning icon.
            _toolTip.ToolTipIcon = tip.Image != null ? ToolTipIcon.Warning : ToolTipIcon.None;
            if (Renderer != null && !Renderer.TextColor.IsEmpty)
                _toolTip.ForeColor = Renderer.TextColor;
            string text = string.IsNullOrEmpty(tip.FooterText) ? tip.Text : tip.Text + Environment.NewLine + tip.FooterText;
            control.Disposed += TargetGone;
            control.VisibleChanged += TargetGone;
            _toolTip.Show(text ?? string.Empty, control, control.PointToClient(new Point(screenRect.Left, screenRect.Bottom)));
            _shownAt = DateTime.Now;
            _mouseAt = Control.MousePosition;
            _timer.Start();
        }

        private void TargetGone(object sender, EventArgs e)
        {
            if (_target.IsDisposed || !_target.Visible)
                Hide();
        }

        private void Hide()
        {
            _timer.Stop();
            if (_target == null)
                return;
            _target.Disposed -= TargetGone;
            _target.VisibleChanged -= TargetGone;
            if (!_target.IsDisposed)
                _toolTip.Hide(_target);
            _target = null;
        }
    }
}

namespace Skybound.VisualTips.Rendering
{
    public enum VisualTipOfficePreset { Smoke }

    public enum VisualTipOfficeBackgroundEffect { Solid }

    public class VisualTipOfficeRenderer
    {
        public VisualTipOfficePreset Preset { get; set; }
        public VisualTipOfficeBackgroundEffect BackgroundEffect { get; set; }
        public Color TextColor { get; set; }
    }
}
