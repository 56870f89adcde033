/*
 * Builds font copies at a scaled or given size and measures how wide a string renders. The width
 * starts from the MeasureString estimate, then the text plus a trailing bar is drawn on a 32-by-1
 * bitmap and the estimate is trimmed by scanning pixels from the right.
 */
namespace calravia.TiAxoluteOutdoor
{
    using System.Drawing;

    internal class HpUtility
    {
        #region fields
        /// <summary>
        /// Starts as five zeros; the setter can replace it with an array of any length, shared by
        /// every caller.
        /// </summary>
        private static float[] fontSizeArray = new float[5];
    

        #endregion fields


        internal static float[] FontSizeArray
        {
            get { return HpUtility.fontSizeArray; }
            set { HpUtility.fontSizeArray = value; }
        }


        #region static methods

        public static Font GetScaledFont(Font font, float currentScale)
        {
            // Family, style and unit are kept and only the size is multiplied, so a scale of 1.5
            // turns 10 into 15.
            Font retVal = new Font(font.FontFamily, font.Size * currentScale, font.Style, font.Unit);

            return retVal;
        }//GetScaledFont
        public static Font GetFont(Font font, float newSize)
        {
            Font retVal = new Font(font.FontFamily, newSize, font.Style, font.Unit);

            return retVal;
        }//GetFont

        public static int MeasureDisplayStringWidth(Graphics graphics, string text, Font font)
        {
            Bitmap bitmap = new Bitmap(32, 1, graphics);
            SizeF size = graphics.MeasureString(text, font);
            Graphics measureGraphics = Graphics.FromImage(bitmap);
            
            int width = (int)size.Width;

            if (measureGraphics != null)
            {
                // Clear white background
                measureGraphics.Clear(Color.White);

                // Draw string to find the ends of the text
                measureGraphics.DrawString(text + "|", font, Brushes.Black,
                    32 - width, -font.Height / 2);

                // Read pixels finding the end of the stretch of colors
                for (int i = 31; i >= 0; i--)
                {
                    // Each white column scanned from the right subtracts one from the estimate;
                    // the first non-white pixel stops the scan after its own column is also
                    // subtracted.
                    width -= 1;
                    if (bitmap.GetPixel(i, 0).R != 255)
                    {
                            break;
                    }
                }
            }

            if (measureGraphics != null)
            {
                measureGraphics.Dispose();
            }
            bitmap.Dispose();

            return width;
        }//MeasureDisplayStringWidth
    
        #endregion static methods



    }//HpUtility
}//calravia.TiAxoluteOutdoor
