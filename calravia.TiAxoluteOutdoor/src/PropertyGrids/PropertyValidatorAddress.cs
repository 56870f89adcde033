/*
 * Checks the text typed into an address cell of the property grid. A single value must be numeric
 * within LowerValue and UpperValue. In a range, this cell is one end and another grid property is
 * the other end. Check first rejects blank text, then range-checks each end, and then the pair as
 * an interval. On each failure it sets Message from the resource strings before returning false.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;
using calravia.TiAxoluteOutdoor.Utility;
using FormalChecks = TiAxoluteOutdoor.Utility.FormalChecks;

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
    class PropertyValidatorAddress : PropertyValidatorBase
    {
        private UInt64 _lowerValue;
        private UInt64 _upperValue;
        /// <summary>
        /// Holds the property for the other end of a range. Only the second constructor sets it,
        /// and Check reads it only for the Lower and Upper cases.
        /// </summary>
        private PropertyEnumerator _secondPropEnum;
        private AddressBound _addressBound;

        public PropertyValidatorAddress(PropertyEnumerator propEnum, UInt64 lowerValue, UInt64 upperValue)
            : base(propEnum)
        {
            LowerValue = lowerValue;
            UpperValue = upperValue;
            // With Single, Check never reads SecondPropEnum, so this constructor can leave it
            // unset.
            AddressBound = AddressBound.Single;
        }

        public PropertyValidatorAddress(PropertyEnumerator propEnum, UInt64 lowerValue,
            UInt64 upperValue, AddressBound addressbound, PropertyEnumerator secondPropEnum)
            : base(propEnum)
        {
            LowerValue = lowerValue;
            UpperValue = upperValue;
            AddressBound = addressbound;
            SecondPropEnum = secondPropEnum;
        }

        public UInt64 LowerValue
        {
            get { return _lowerValue; }
            set { _lowerValue = value; }
        }

        public UInt64 UpperValue
        {
            get { return _upperValue; }
            set { _upperValue = value; }
        }

        public PropertyEnumerator SecondPropEnum
        {
            get { return _secondPropEnum; }
            set { _secondPropEnum = value; }
        }

        public AddressBound AddressBound
        {
            get { return _addressBound; }
            set { _addressBound = value; }
        }

        public override bool Check(object value, bool modify)
        {
            // A null value counts as valid, so a cleared cell is not rejected here.
            if (value == null)
                return true;

            string lowerText = string.Empty;
            string upperText = string.Empty;
            String s = value as String;
            s = s.Trim();

            // These two numbers fill the placeholders of the range messages, so the user sees the
            // allowed limits, for example 1 and 255.
            string[] messageParam = { LowerValue.ToString(), UpperValue.ToString() };
            if (s == string.Empty)
            {
                Message = GenericUtility.RM.GetString("emptyValueError");
                return false;
            }

            // The edited text always fills the end named by AddressBound. The other end is read
            // back from the second property's current displayed text.
            switch (AddressBound)
            {
                case AddressBound.Single:
                    if (!FormalChecks.CheckNumericValue(s, LowerValue, UpperValue))
                    {
                        Message = GenericUtility.RM.GetString("mistakenAddressFormal",
                            messageParam);
                        return false;
                    }
                    return true;

                case AddressBound.Lower:
                    lowerText = s;
                    upperText = SecondPropEnum.Property.Value.DisplayString.Trim();
                    break;

                case AddressBound.Upper:
                    lowerText = SecondPropEnum.Property.Value.DisplayString.Trim();
                    upperText = s;
                    break;
            }
            // Both ends are checked against the same LowerValue and UpperValue limits before the
            // interval check. A bad value on the other cell also fails this cell.
            if (!FormalChecks.CheckNumericValue(lowerText, LowerValue, UpperValue) ||
                !FormalChecks.CheckNumericValue(upperText, LowerValue, UpperValue))
            {
                Message = GenericUtility.RM.GetString("mistakenAddressRangeFormal",
                    messageParam);
                return false;
            }

            // The interval test only runs after both ends have passed the numeric check, so it
            // always gets numeric text.
            if (!FormalChecks.CheckIfValidInterval(lowerText, upperText))
            {
                Message = GenericUtility.RM.GetString("mistakenAddressRangeFormal2");
                return false;
            }
            // A Single value never reaches this point, because its case returns earlier.
            return true;
        }
    }
}
