/*
 * Validator that accepts a null value and rejects a blank string. Any other text must pass
 * FormalChecks.CheckNumericValueWithLenLimits with the configured length bounds, and each failure
 * sets Message to a localized error.
 */
using VisualHint.SmartPropertyGrid;
using System.Windows.Forms;
using TiAxoluteOutdoor.Utility;
using static calravia.TiAxoluteOutdoor.Utility.GenericUtility;

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
	internal class PropertyValidatorNumericPwd : PropertyValidatorBase
	{
		private int _minLen;
		private int _maxLen;
		
		public PropertyValidatorNumericPwd(int minLen, int maxLen)
		{
				this._minLen = minLen;
				this._maxLen = maxLen;
		}

		public override bool Check(object value, bool modify)
		{
			// A null value counts as valid and leaves Message unchanged.
			if (value == null)
			{
				return true;
			}
			
			string str = value as string;
			// Surrounding spaces are ignored, so "  " is reported as empty rather than as a
			// mistaken password.
			str = str.Trim();
			if (str == string.Empty)
			{
				Message = RM.GetString("emptyValueError");
				return false;
			}
			if (!FormalChecks.CheckNumericValueWithLenLimits(str, _minLen, _maxLen))
		    {
		        Message = RM.GetString("mistakenPassword");
		        return false;
		    }
			return true;
		}
	}
}
