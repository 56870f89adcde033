using System;

namespace calravia.TiAxoluteOutdoor
{
    /// <summary>
    /// ComboBox structure
    /// </summary>
    public class ComboItem
    {
        private int _value;
        private string _desc;

        public ComboItem(int value, string desc)
        {
            this._value = value;
            this._desc = desc;
        }

        public int Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string Desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
    }

    /// <summary>
    /// Type used to hold Layout template Information as found in DB
    /// </summary>
    public class LayoutTemplate
    {
        public LayoutTemplate()
        {

        }

        private int _id;
        private string _description;
        private bool _hasImage;
        /// <summary>
        /// The defaults (a 240 x 120 image, 64 KB, 3 text rows) apply unless the template data sets
        /// other values.
        /// </summary>
        private int _maxImageWidth = 240;
        private int _maxImageHeigth = 120;
        private int _maxImageKByte = 64;
        private bool _hasBigText;
        private bool _hasNormalText;
        private int _maxNormalTextRows = 3;

        /// <summary>
        /// Big text may use the three sizes at index 4, 3 and 2 of the shared size table, largest
        /// first. Index 2 overlaps with normal text.
        /// </summary>
        public static float[] BigTextAllowedFontSize = new float[] { HpUtility.FontSizeArray[4], HpUtility.FontSizeArray[3],
                                                                     HpUtility.FontSizeArray[2]};
        /// <summary>
        /// The default font uses the first, largest allowed size. Changing the order of the array
        /// changes this default.
        /// </summary>
        public static System.Drawing.Font BigTextFont = new System.Drawing.Font("Tahoma", BigTextAllowedFontSize[0], System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

        /// <summary>
        /// Normal text uses the sizes at index 2, 1 and 0, with the default taken from index 2.
        /// </summary>
        public static float[] NormalTextAllowedFontSize = new float[] { HpUtility.FontSizeArray[2], HpUtility.FontSizeArray[1],
                                                                        HpUtility.FontSizeArray[0]};
        public static System.Drawing.Font NormalTextFont = new System.Drawing.Font("Tahoma", NormalTextAllowedFontSize[0], System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));

        public const string SupportedImageFormat = "PNG";

        /// <summary>
        /// Template Id
        /// </summary>
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Template description
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Indicates if the template requires an image
        /// </summary>
        public bool HasImage
        {
            get { return _hasImage; }
            set { _hasImage = value; }
        }

        /// <summary>
        /// Maximum image width
        /// </summary>
        public int MaxImageWidth
        {
            get { return _maxImageWidth; }
            set { _maxImageWidth = value; }
        }

        /// <summary>
        /// Max image heigth
        /// </summary>
        public int MaxImageHeigth
        {
            get { return _maxImageHeigth; }
            set { _maxImageHeigth = value; }
        }

        /// <summary>
        /// Maximum image size
        /// </summary>
        public int MaxImageKByte
        {
            get { return _maxImageKByte; }
            set { _maxImageKByte = value; }
        }

        /// <summary>
        /// Indicates if it needs a Big Text
        /// </summary>
        public bool HasBigText
        {
            get { return _hasBigText; }
            set { _hasBigText = value; }
        }

        /// <summary>
        /// The header area exists when the template has big text or an image, or both.
        /// </summary>
        public bool HasHeader()
        {
            return (HasBigText || HasImage);
        }

        /// <summary>
        /// Indicates if it needs a Normal Text
        /// </summary>
        public bool HasNormalText
        {
            get { return _hasNormalText; }
            set { _hasNormalText = value; }
        }

        /// <summary>
        /// Indicates how many text rows are allowed for normal text
        /// </summary>
        public int MaxNormalTextRows
        {
            get { return _maxNormalTextRows; }
            set { _maxNormalTextRows = value; }
        }
    }
}
