// Stand-in for VisualHint SmartPropertyGrid, written from this project's calls: the draw manager whose virtual Draw* methods paint the grid.
using System.Drawing;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    public class DotnetDrawManager
    {
        internal const TextFormatFlags LabelFlags = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;

        public PropertyGrid Grid { get; internal set; }
        public bool DrawSelectedStateAsFocusRect { get; set; }

        public virtual void DrawLeftColumnBackground(Graphics graphics, Rectangle rect, PropertyEnumerator propEnum)
        {
            Fill(graphics, SystemColors.Control, rect);
        }

        public virtual void DrawPropertyValueBackground(Graphics graphics, Rectangle rect, PropertyEnumerator propEnum, PropertyValue.DrawValueIn drawValueIn)
        {
            Fill(graphics, propEnum.Property.Enabled ? Grid.GridBackColor : SystemColors.Control, rect);
        }

        public virtual void DrawCategoryLabelBackground(Graphics graphics, Rectangle rect, PropertyEnumerator propEnum)
        {
            Fill(graphics, propEnum.Property.Selected ? Grid.SelectedBackColor : SystemColors.ControlLight, rect);
        }

        public virtual void DrawSubCategoryLabelBackground(Graphics graphics, int labelRectX, Rectangle rect, PropertyEnumerator propEnum)
        {
            Fill(graphics, propEnum.Property.Selected ? Grid.SelectedBackColor : SystemColors.ControlLight, rect);
        }

        public virtual void DrawCategoryLabelText(Graphics graphics, Rectangle rect, Rectangle labelRect, Color textColor, PropertyEnumerator propEnum)
        {
            using (var font = new Font(Grid.Font, FontStyle.Bold))
                TextRenderer.DrawText(graphics, propEnum.Property.DisplayName, font, labelRect, textColor, LabelFlags);
        }

        public virtual void DrawSubCategoryLabelText(Graphics graphics, Rectangle rect, Rectangle labelRect, Color textColor, PropertyEnumerator propEnum)
        {
            TextRenderer.DrawText(graphics, propEnum.Property.DisplayName, Grid.Font, labelRect, textColor, LabelFlags);
        }

        public virtual void DrawCommentsBackground(Graphics graphics, Rectangle commentRect)
        {
            Fill(graphics, SystemColors.Control, commentRect);
            ControlPaint.DrawBorder(graphics, commentRect, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        public virtual void DrawCommentsGap(Graphics graphics, Rectangle rect)
        {
            Fill(graphics, Grid.BackColor, rect);
        }

        // A boxed "+" for a collapsed category, "-" for an expanded one.
        public virtual void DrawPlusMinusSign(Graphics graphics, Control control, Rectangle itemRect, PropertyEnumerator propEnum)
        {
            Rectangle sign = propEnum.Property.GetSignRect(itemRect, propEnum);
            graphics.FillRectangle(SystemBrushes.Window, sign);
            graphics.DrawRectangle(SystemPens.ControlDark, sign);
            int x = sign.X + sign.Width / 2, y = sign.Y + sign.Height / 2;
            graphics.DrawLine(SystemPens.ControlText, x - 2, y, x + 2, y);
            if (!propEnum.Property.Expanded)
                graphics.DrawLine(SystemPens.ControlText, x, y - 2, x, y + 2);
        }

        internal static void Fill(Graphics graphics, Color color, Rectangle rect)
        {
            using (var brush = new SolidBrush(color))
                graphics.FillRectangle(brush, rect);
        }
    }
}
