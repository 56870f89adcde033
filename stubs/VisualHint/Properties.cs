// Stand-in for VisualHint SmartPropertyGrid, written from this project's calls: the properties, values, feels, validators and event args of the grid.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace VisualHint.SmartPropertyGrid
{
    public class PropertyEnumerator
    {
        internal PropertyEnumerator(Property property)
        {
            Property = property;
        }

        public Property Property { get; }

        /// <summary>
        /// The same enumerator comes back here, still on the same property, whereas in
        /// SmartPropertyGrid this call returns a new enumerator that walks the visible properties,
        /// children included.
        /// </summary>
        public PropertyEnumerator GetVisibleDeepEnumerator()
        {
            return this;
        }
    }

    // A row of the grid: a category (Value null, no parent), a SubCategory, or a property holding a value.
    public class Property
    {
        internal readonly PropertyGrid Grid;
        internal readonly Property Parent;
        internal readonly List<Property> Children = new List<Property>();
        internal readonly PropertyEnumerator Enum;

        internal Property(PropertyGrid grid, Property parent, int id, string label)
        {
            Grid = grid;
            Parent = parent;
            Id = id;
            DisplayName = label;
            Enum = new PropertyEnumerator(this);
        }

        public int Id { get; }
        public string DisplayName { get; set; }
        public string Comment { get; set; }
        public object Tag { get; set; }
        public PropertyFeel Feel { get; set; }
        public int ImageIndex { get; set; } = -1;
        public PropertyValue Value { get; internal set; }
        public bool Enabled { get; internal set; } = true;
        public bool Expanded { get; internal set; } = true;
        public bool Selected { get { return Grid.SelectedProperty == this; } }
        public Control InPlaceCtrlInAction { get { return Selected ? Grid.InPlaceControl : null; } }

        internal int Depth { get { return Parent == null ? 0 : Parent.Depth + 1; } }

        public Rectangle GetSignRect(Rectangle itemRect, PropertyEnumerator propEnum)
        {
            int column = Grid.LeftColumnWidth;
            return new Rectangle(itemRect.X + Depth * column + (column - 9) / 2, itemRect.Y + (itemRect.Height - 9) / 2, 9, 9);
        }
    }

    public class SubCategory : Property
    {
        internal SubCategory(PropertyGrid grid, Property parent, int id, string label) : base(grid, parent, id, label)
        {
        }
    }

    public class PropertyValue
    {
        public enum DrawValueIn { Grid, Editor }

        private readonly Property _owner;
        internal readonly Type Type;
        private object _value;
        internal string[] Choices;

        internal PropertyValue(Property owner, Type type, object value)
        {
            _owner = owner;
            Type = type;
            _value = PreviousValue = value;
        }

        public object PreviousValue { get; private set; }
        public bool ReadOnly { get; set; }
        public PropertyLook Look { get; set; }
        public PropertyValidatorBase Validator { get; set; }
        public ImageList ImageList { get; set; }
        public Size ImageSize { get; set; }

        public string DisplayStringWithoutLook
        {
            get { return Convert.ToString(_value, CultureInfo.CurrentCulture) ?? string.Empty; }
        }

        public string DisplayString
        {
            get
            {
                var mask = Look as PropertyMaskedEditLook;
                return mask == null ? DisplayStringWithoutLook : mask.Format(DisplayStringWithoutLook);
            }
        }

        public object GetValue()
        {
            return _value;
        }

        // Changes the value without raising PropertyChanged (the grid raises it only for the user's edits).
        public void SetValue(object value)
        {
            object converted;
            PreviousValue = _value;
            _value = TryConvert(value, out converted) ? converted : value;
            _owner.Grid.ValueSet(_owner);
        }

        internal bool TryConvert(object value, out object converted)
        {
            converted = value;
            if (value == null || Type == null || Type.IsInstanceOfType(value))
                return true;
            try
            {
                converted = Convert.ChangeType(value, Type, CultureInfo.CurrentCulture);
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return false;
            }
        }
    }

    public class PropertyFeel
    {
        internal readonly string Name;

        internal PropertyFeel(string name)
        {
            Name = name;
        }
    }

    /// <summary>
    /// PropertyLook has no members here, so a plain look does nothing; DisplayString applies only
    /// PropertyMaskedEditLook.
    /// </summary>
    public class PropertyLook
    {
    }

    // Mask characters: 9 a digit or blank, 0 a digit, & any character, C any character or blank.
    public class PropertyMaskedEditLook : PropertyLook
    {
        internal readonly string Mask;
        internal readonly char PromptChar;

        public PropertyMaskedEditLook(string mask, char promptChar)
        {
            Mask = mask;
            PromptChar = promptChar;
        }

        internal string Format(string text)
        {
            return text.Length < Mask.Length ? text.PadRight(Mask.Length, PromptChar) : text;
        }

        internal bool Accepts(int position, char c)
        {
            if (position >= Mask.Length)
                return false;
            char m = Mask[position];
            return c == PromptChar || (m != '9' && m != '0') || char.IsDigit(c);
        }

        internal bool Fits(string text)
        {
            for (int i = 0; i < Mask.Length || i < text.Length; i++)
            {
                char c = i < text.Length ? text[i] : PromptChar;
                if (!Accepts(i, c) || (c == PromptChar && (Mask[i] == '0' || Mask[i] == '&')))
                    return false;
            }
            return true;
        }
    }

    public class PropertyValidatorBase
    {
        public PropertyValidatorBase()
        {
        }

        /// <summary>
        /// The enumerator is ignored in this stub, so a validator keeps no link to the property it
        /// checks.
        /// </summary>
        public PropertyValidatorBase(PropertyEnumerator propEnum)
        {
        }

        // The message of the last refusal; the grid passes it on in ValueValidation.
        public static string Message { get; set; }

        public virtual bool Check(object value, bool modify)
        {
            return true;
        }
    }

    // Accepts whole numbers from Min to Max; a trackbar takes its range from it.
    public class PropertyValidatorMinMax : PropertyValidatorBase
    {
        internal readonly int Min;
        internal readonly int Max;

        public PropertyValidatorMinMax(int min, int max) : this(null, min, max)
        {
        }

        public PropertyValidatorMinMax(PropertyEnumerator propEnum, int min, int max) : base(propEnum)
        {
            Min = min;
            Max = max;
        }

        public override bool Check(object value, bool modify)
        {
            int number;
            if (int.TryParse(Convert.ToString(value, CultureInfo.CurrentCulture), out number) && number >= Min && number <= Max)
                return true;
            Message = string.Format("The value must be a whole number from {0} to {1}.", Min, Max);
            return false;
        }
    }

    [Flags]
    public enum ValueValidationResults { String = 1, Cast = 2, Converter = 4 }

    public enum ValueNotValidBehaviorModes { ShowInterfaceTip }

    public enum ToolTipModes { Both }

    public enum ReadOnlyVisuals { Gray }

    [Flags]
    public enum TabKeyNavigationModes { ProperyGrid = 1, EncloseInterface = 2 }

    public class PropertyEventArgs : EventArgs
    {
        public PropertyEventArgs(PropertyEnumerator propEnum) { PropertyEnum = propEnum; }
        public PropertyEnumerator PropertyEnum { get; }
    }

    public class PropertyChangedEventArgs : PropertyEventArgs
    {
        public PropertyChangedEventArgs(PropertyEnumerator propEnum) : base(propEnum) { }
    }

    public class PropertySelectedEventArgs : PropertyEventArgs
    {
        public PropertySelectedEventArgs(PropertyEnumerator propEnum) : base(propEnum) { }
    }

    public class PropertyExpandedEventArgs : PropertyEventArgs
    {
        public PropertyExpandedEventArgs(PropertyEnumerator propEnum) : base(propEnum) { }
    }

    public class DisplayedValuesNeededEventArgs : PropertyEventArgs
    {
        public DisplayedValuesNeededEventArgs(PropertyEnumerator propEnum) : base(propEnum) { }
        public object[] DisplayedValues { get; set; }
    }

    public class PropertyButtonClickedEventArgs : PropertyEventArgs
    {
        public PropertyButtonClickedEventArgs(PropertyEnumerator propEnum) : base(propEnum) { }
        public bool PropertyChanged { get; set; }
    }

    public class ValueValidationEventArgs : PropertyEventArgs
    {
        public ValueValidationEventArgs(PropertyEnumerator propEnum, ValueValidationResults result, string message) : base(propEnum)
        {
            ValueValidationResult = result;
            Message = message;
        }

        public ValueValidationResults ValueValidationResult { get; }
        public string Message { get; }
    }

    public class InPlaceCtrlVisibleEventArgs : EventArgs
    {
        public InPlaceCtrlVisibleEventArgs(Control inPlaceCtrl) { InPlaceCtrl = inPlaceCtrl; }
        public Control InPlaceCtrl { get; }
    }

    // The in-place editor of the "list" feel; SelectedIndex is the index of the chosen entry in the displayed values.
    public class PropInPlaceList : ComboBox
    {
        internal PropInPlaceList()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }
    }

    // The in-place editor of the "trackbar" feel; with RealtimeChange each move of the slider is a change.
    public class PropInPlaceTrackbar : TrackBar
    {
        internal PropInPlaceTrackbar()
        {
            AutoSize = false;
            TickStyle = TickStyle.None;
        }

        public bool RealtimeChange { get; set; }
    }

    public class ResourceHandler
    {
    }

    public static class Win32Calls
    {
        [Flags]
        public enum DT { VCENTER = 0x4, SINGLELINE = 0x20, NOPREFIX = 0x800, END_ELLIPSIS = 0x8000 }

        // The DT flags have the values of the matching TextFormatFlags.
        public static void DrawText(Graphics graphics, string text, ref Rectangle rect, Font font, Color color, int flags)
        {
            TextRenderer.DrawText(graphics, text, font, rect, color, (TextFormatFlags)flags);
        }
    }
}
