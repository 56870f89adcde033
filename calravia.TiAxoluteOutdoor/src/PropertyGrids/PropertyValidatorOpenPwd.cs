/*
 * Validates the open-password cell. Null passes. Otherwise the trimmed text must be non-empty and
 * pass FormalChecks.CheckOpenPassword. Each failure sets Message from its own resource string.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;
using calravia.TiAxoluteOutdoor.Utility;
using FormalChecks = TiAxoluteOutdoor.Utility.FormalChecks;

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
    class PropertyValidatorOpenPwd : PropertyValidatorBase
    {
        public override bool Check(object value, bool modify)
        {
            if (value == null)
                return true;

            // A non-string value leaves text null and Trim throws.
            String text = value as String;
            text = text.Trim();
            if (text == string.Empty)
            {
                Message = GenericUtility.RM.GetString("emptyValueError");
                return false;
            }

            // Empty text is rejected just above with its own message. So this check only ever sees
            // non-blank text, and its failure message stays specific to the format.
            if (!FormalChecks.CheckOpenPassword(text))
            {
                Message = GenericUtility.RM.GetString("mistakenPasswordOpen");
                return false;
            }
            return true;
        }
    }

 }
