using System.Globalization;
using System.Linq;

namespace TiAxoluteOutdoor.Utility
{
    /// <summary>
    /// Format checks of the values typed into the property grids and dialogs.
    /// </summary>
    public static class FormalChecks
    {
        /// <summary>Digits only (no sign), within min..max inclusive.</summary>
        public static bool CheckNumericValue(string value, decimal min, decimal max)
        {
            decimal v;
            return CheckIfNumeric(value) && decimal.TryParse(value, NumberStyles.None, CultureInfo.InvariantCulture, out v) && v >= min && v <= max;
        }

        public static bool CheckIfNumeric(string value)
        {
            return !string.IsNullOrEmpty(value) && value.All(c => c >= '0' && c <= '9');
        }

        /// <summary>Both ends numeric and the lower one not above the upper one.</summary>
        public static bool CheckIfValidInterval(string lower, string upper)
        {
            return CheckIfNumeric(lower) && CheckIfNumeric(upper) && decimal.Parse(lower) <= decimal.Parse(upper);
        }

        public static bool CheckNumericValueWithLenLimits(string value, int minLen, int maxLen)
        {
            return CheckIfNumeric(value) && value.Length >= minLen && value.Length <= maxLen;
        }

        /// <summary>The door-open password: 1 to 9 digits (the grid's mask).</summary>
        public static bool CheckOpenPassword(string value)
        {
            return CheckNumericValueWithLenLimits(value, 1, 9);
        }

        /// <summary>The project name: 1 to 20 characters (the grid's mask), not only blanks, no control characters.</summary>
        public static bool CheckProjectName(string value)
        {
            return !string.IsNullOrWhiteSpace(value) && value.Length <= 20 && !value.Any(char.IsControl);
        }
    }
}
