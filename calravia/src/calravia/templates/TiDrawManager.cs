/*
 * Custom paint routines for a SmartPropertyGrid draw manager. Most overrides clip their target
 * rectangle to the Graphics clip bounds, build a brush or pen, fill or outline the area, and
 * dispose the GDI+ objects in a finally block. Colors follow property state. Disabled values get a
 * gray gradient. Selected labels use the grid's selection color only while the grid holds focus or
 * an in-place control is active. The Tag strings "OK", "WA" and "KO" choose label text colors and,
 * for subcategories, a red background. Several overrides call the base drawing first and paint
 * over it.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using VisualHint.SmartPropertyGrid;


namespace calravia.templates
{
    /// <summary>
    /// Draw manager for the personality grid
    /// </summary>
    public class TiDrawManager : DotnetDrawManager
    {
        /// <summary>
        /// see the method of base class
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="rect"></param>
        /// <param name="propEnum"></param>
        public override void DrawLeftColumnBackground(System.Drawing.Graphics graphics, System.Drawing.Rectangle rect, PropertyEnumerator propEnum)
        {
            // Fills, in Gainsboro, only the part of the cell that lies inside the current clip
            // bounds.
            SolidBrush brush = null;
            try
            {
                Rectangle finalRect = Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds));
                // Rectangle.Intersect returns Rectangle.Empty when the areas do not overlap, so
                // nothing outside the repaint region is drawn.
                if (finalRect.IsEmpty)
                    return;
                //color
                brush = new System.Drawing.SolidBrush(Color.Gainsboro);
                graphics.FillRectangle(brush, finalRect);
            }
            finally
            {
                // Disposing in finally releases the GDI+ brush even when FillRectangle throws.
                if (brush != null)
                {
                    brush.Dispose();
                    brush = null;
                }
            }
        }
        /// <summary>
        /// see the method of base class
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="rect"></param>
        /// <param name="enumerator"></param>
        /// <param name="drawValueIn"></param>
        public override void DrawPropertyValueBackground(System.Drawing.Graphics graphics, System.Drawing.Rectangle rect, PropertyEnumerator enumerator, PropertyValue.DrawValueIn drawValueIn)
        {
            Brush brush = null;
            try
            {
                // The base background is drawn first, and the fill below then covers its clipped
                // part.
                base.DrawPropertyValueBackground(graphics, rect, enumerator, drawValueIn);
                Rectangle finalRect = Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds));
                // IsEmpty is true only for an all-zero rectangle, so a zero-height intersection at
                // a non-zero position passes this test. Its height is then raised to 1, because a
                // gradient brush cannot be built on a zero-height rectangle.
                if (finalRect.IsEmpty)
                    return;
                //color
                if (finalRect.Height == 0)
                    finalRect.Height = 1;

                // Disabled properties get a horizontal LightGray-to-WhiteSmoke gradient; enabled
                // ones get a plain WhiteSmoke fill.
                if (!enumerator.Property.Enabled)
                    brush = new System.Drawing.Drawing2D.LinearGradientBrush(finalRect, Color.LightGray, Color.WhiteSmoke, LinearGradientMode.Horizontal);
                else
                    brush = new System.Drawing.SolidBrush(Color.WhiteSmoke);

                graphics.FillRectangle(brush, finalRect);
            }
            finally
            {
                if (brush != null)
                {
                    brush.Dispose();
                    brush = null;
                }
            }
        }
       
        /// <summary>
        /// see the method of base class
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="rect"></param>
        /// <param name="enumSelf"></param>
        public override void DrawCategoryLabelBackground(System.Drawing.Graphics graphics, System.Drawing.Rectangle rect, PropertyEnumerator enumSelf)
        {
            Brush brush = null;
            // The empty catch discards any exception raised while painting this label, so it does
            // not reach the grid's paint call.
            try
            {
                base.DrawCategoryLabelBackground(graphics, rect, enumSelf);
                Rectangle finalRect = Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds));
                // Zero-height or zero-width intersections return without painting, so the gradient
                // brush below is never built on a degenerate rectangle.
                if (finalRect.IsEmpty)
                    return;
                //color
                if (finalRect.Height == 0 || finalRect.Width == 0)
                    return;

                // A selected category shows the grid's SelectedBackColor only while the grid
                // contains focus or an in-place editor is active. Without focus it uses a
                // WhiteSmoke-to-LightGray gradient, and unselected categories get a
                // WhiteSmoke-to-light-blue gradient.
                if (enumSelf.Property.Selected)
                {
                    if (Grid.GridContainsFocus || enumSelf.Property.InPlaceCtrlInAction != null)
                    {
                        Color c = this.Grid.SelectedBackColor;
                        brush = new SolidBrush(c);
                    }
                    else
                        brush = new System.Drawing.Drawing2D.LinearGradientBrush(finalRect, Color.WhiteSmoke, Color.LightGray, LinearGradientMode.BackwardDiagonal);
                }
                else
                    brush = new System.Drawing.Drawing2D.LinearGradientBrush(finalRect, Color.WhiteSmoke, Color.FromArgb(195, 218, 249), LinearGradientMode.BackwardDiagonal);

                graphics.FillRectangle(brush, finalRect);
            }
            catch
            {
            }
            finally
            {
                if (brush != null)
                {
                    brush.Dispose();
                    brush = null;
                }
            }

        }

         /// <summary>
         /// see the method of base class
         /// </summary>
         /// <param name="graphics"></param>
         /// <param name="labelRectX"></param>
         /// <param name="rect"></param>
         /// <param name="enumSelf"></param>
        public override void DrawSubCategoryLabelBackground(System.Drawing.Graphics graphics, int labelRectX, System.Drawing.Rectangle rect, PropertyEnumerator enumSelf)
        {
            Brush brush = null;
            try
            {
                base.DrawSubCategoryLabelBackground(graphics, labelRectX, rect, enumSelf);
                Rectangle finalRect = Rectangle.Intersect(rect, Rectangle.Round(graphics.ClipBounds));
                if (finalRect.IsEmpty)
                    return;
                //color
                if (finalRect.Height == 0)
                    finalRect.Height = 1;

                // A Tag whose text is "KO" gets the red gradient whatever the selection. A null or
                // any other Tag follows the category rule for selection and focus, with a
                // NavajoWhite gradient when it is not highlighted.
                if (enumSelf.Property.Tag == null || enumSelf.Property.Tag.ToString()!="KO")
                    if (enumSelf.Property.Selected)
                    {
                        if (Grid.GridContainsFocus || enumSelf.Property.InPlaceCtrlInAction != null)
                        {
                            Color c = this.Grid.SelectedBackColor;
                            brush = new SolidBrush(c);
                        }
                        else
                            brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color.WhiteSmoke, Color.NavajoWhite, LinearGradientMode.Vertical);
                    }
                    else
                       brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color.WhiteSmoke, Color.NavajoWhite, LinearGradientMode.Vertical);
                else
                    brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, Color.WhiteSmoke, Color.FromArgb(255, 76, 76), LinearGradientMode.Vertical);

                // The gradients are sized to the whole label rect while the fill is limited to
                // finalRect, so a partial repaint continues the same gradient instead of
                // restarting it inside the clipped strip.
                graphics.FillRectangle(brush, finalRect);
            }
            finally
            {
                if (brush != null)
                {
                    brush.Dispose();
                    brush = null;
                }
            }
        }

        /// <summary>
        /// see the method of base class
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="rect"></param>
        /// <param name="labelRect"></param>
        /// <param name="textColor"></param>
        /// <param name="enumSelf"></param>
        public override void DrawSubCategoryLabelText(Graphics graphics, Rectangle rect, Rectangle labelRect, Color textColor, PropertyEnumerator enumSelf)
        {
            // _useBoldFontForCategories is initialized to true and nothing in this class changes
            // it, so subcategory labels use a bold copy of the grid font.
            Font font = _useBoldFontForCategories ? new Font(this.Grid.Font, FontStyle.Bold) : this.Grid.Font;
            // The flags draw one vertically centered line, end it with an ellipsis when it is too
            // wide, and show '&' as a literal character instead of a mnemonic underline.
            Win32Calls.DrawText(graphics, enumSelf.Property.DisplayName, ref labelRect, font, textColor, (int)(Win32Calls.DT.SINGLELINE | Win32Calls.DT.VCENTER | Win32Calls.DT.END_ELLIPSIS | Win32Calls.DT.NOPREFIX));
        }


        /// <summary>
        /// see the method of base class
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="rect"></param>
        /// <param name="labelRect"></param>
        /// <param name="textColor"></param>
        /// <param name="enumSelf"></param>
        public override void DrawCategoryLabelText(Graphics graphics, Rectangle rect, Rectangle labelRect, Color textColor, PropertyEnumerator enumSelf)
        {
            Font font = _useBoldFontForCategories ? new Font(this.Grid.Font, FontStyle.Bold) : this.Grid.Font;
            // Tag text sets the label color: "OK" black, "WA" orange, "KO" red, and a null Tag
            // black. Any other Tag keeps the textColor the grid passed in.
            if (enumSelf.Property.Tag != null)
            {
                if (enumSelf.Property.Tag.ToString() == "OK")
                {
                    textColor = Color.Black;
                }
                else if (enumSelf.Property.Tag.ToString() == "WA")
                {
                    textColor = Color.Orange;
                }
                else if (enumSelf.Property.Tag.ToString() == "KO")
                {
                    textColor = Color.Red;
                }
            }
            else
            {
                textColor = Color.Black;
            }
            Win32Calls.DrawText(graphics, enumSelf.Property.DisplayName, ref labelRect, font, textColor, (int)(Win32Calls.DT.SINGLELINE | Win32Calls.DT.VCENTER | Win32Calls.DT.END_ELLIPSIS | Win32Calls.DT.NOPREFIX));
        }


        /// <summary>
        /// see the method of base class
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="commentRect"></param>
        public override void DrawCommentsBackground(Graphics graphics, Rectangle commentRect)
        {
            Brush brush = null;


            try
            {
                // The gradient is sized from the clipped area, but the fill covers the whole
                // commentRect. When the clip misses that area, the intersection is empty, building
                // the brush throws, and the empty catch skips all painting.
                Rectangle finalRect = Rectangle.Intersect(commentRect, Rectangle.Round(graphics.ClipBounds));
                brush = new System.Drawing.Drawing2D.LinearGradientBrush(finalRect, Color.WhiteSmoke, Color.LightGray, LinearGradientMode.Vertical);
                graphics.FillRectangle(brush, commentRect);
                // DrawRectangle covers Width + 1 by Height + 1 pixels, so shrinking both by one
                // keeps the GrayText border inside commentRect.
                commentRect.Width = commentRect.Width - 1;
                commentRect.Height = commentRect.Height - 1;
                graphics.DrawRectangle(System.Drawing.SystemPens.FromSystemColor(System.Drawing.SystemColors.GrayText), commentRect);
            }
            catch
            {
            }
            finally
            {
                if (brush != null)
                {
                    brush.Dispose();
                    brush = null;
                }
            }

        }



        /// <summary>
        /// see the method of base class
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="rect"></param>
        public override void DrawCommentsGap(Graphics graphics, Rectangle rect)
        {
            SolidBrush brush = null;

            try
            {
                // The gap is painted with the grid's BackColor.
                brush = new SolidBrush(Grid.BackColor);
                graphics.FillRectangle(brush, rect);
            }
            finally
            {
                if (brush != null)
                {
                    brush.Dispose();
                    brush = null;
                }
            }
        }
        /// <summary>
        /// see the method of base class
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="control"></param>
        /// <param name="itemRect"></param>
        /// <param name="propEnum"></param>
        public override void DrawPlusMinusSign(Graphics graphics, Control control, Rectangle itemRect, PropertyEnumerator propEnum)
        {
            Pen p = null;
            Brush gradientBrush = null;

            try
            {
                Property prop = propEnum.Property;
                // Properties whose Id is 0 get no sign at all.
                if (prop.Id != 0)
                {
                    Rectangle plusRect = prop.GetSignRect(itemRect, propEnum);
                    // Skips the work when the sign's rectangle lies wholly outside the repaint
                    // region.
                    if (Rectangle.Intersect(plusRect, Rectangle.Round(graphics.ClipBounds)).IsEmpty)
                        return;

                    // With visual styles active, the base class draws the sign; the custom drawing
                    // below applies only to classic rendering.
                    if (Application.RenderWithVisualStyles)
                    {
                        base.DrawPlusMinusSign(graphics, control, itemRect, propEnum);
                    }
                    else
                    {


                        Color outerColor;
                        // Every branch of this test picks CornflowerBlue, so the border color
                        // stays the same whether the property is selected or focused.
                        if (prop.Selected)
                        {
                            //User preference about focus rect
                            if ((Grid.GridContainsFocus && !DrawSelectedStateAsFocusRect) ||
                                !(propEnum.Property is SubCategory) && (Grid.Focused || Grid.ContainsFocus))
                            {
                                outerColor = Color.CornflowerBlue;
                            }
                            else
                            {
                                outerColor = Color.CornflowerBlue;
                            }
                        }
                        else
                        {
                            outerColor = Color.CornflowerBlue;
                        }

                        // A diagonal WhiteSmoke-to-CornflowerBlue gradient fills the box before
                        // its border is outlined.
                        gradientBrush = new LinearGradientBrush(plusRect, Color.WhiteSmoke, Color.CornflowerBlue, LinearGradientMode.ForwardDiagonal);
                        graphics.FillRectangle(gradientBrush, plusRect);

                        p = new Pen(outerColor);
                        graphics.DrawRectangle(p, plusRect);
                        p = new Pen(Color.Black);
                        // The sign is centered in the box. For plusRect at (10, 20) with size 9×9,
                        // the center is (14, 24), and the minus bar runs from x 12 to 16. For a
                        // collapsed property, a vertical bar from y 22 to 26 turns it into a plus.
                        Point middle = new Point(plusRect.X + plusRect.Width / 2, plusRect.Y + plusRect.Height / 2);
                        graphics.DrawLine(p, middle.X - 2, middle.Y, middle.X + 2, middle.Y);

                        if (!prop.Expanded)
                            graphics.DrawLine(p, middle.X, middle.Y - 2, middle.X, middle.Y + 2);
                        p.Dispose();
                    }
                }
            }
            finally
            {
                // Releases whichever pen and gradient brush are still referenced, also after the
                // early return or an exception.
                if (p != null)
                {
                    p.Dispose();
                    p = null;
                }
                if (gradientBrush != null)
                {
                    gradientBrush.Dispose();
                    gradientBrush = null;
                }

            }
        }

        /// <summary>
        /// Use of bold font at categories label
        /// </summary>
        private bool _useBoldFontForCategories = true;
    }

}
