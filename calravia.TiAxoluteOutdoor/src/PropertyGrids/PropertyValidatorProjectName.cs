/*
 * Validates a project name. Null passes. The trimmed text must pass FormalChecks.CheckProjectName,
 * and any failure sets a single resource message.
 */
using System;
using System.Text;
using VisualHint.SmartPropertyGrid;
using calravia.TiAxoluteOutdoor.Utility;
using FormalChecks = TiAxoluteOutdoor.Utility.FormalChecks;

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
    class PropertyValidatorProjectName : PropertyValidatorBase
    {
        public override bool Check(object value, bool modify)
        {
            if (value == null)
                return true;

            String text = value as String;
            text = text.Trim();
            // No separate empty check is made here, so a blank name is accepted or rejected only
            // by CheckProjectName.
            if (!FormalChecks.CheckProjectName(text))
            {
                Message = GenericUtility.RM.GetString("err.mistakenProjectName");
                return false;
            }
            return true;
        }
    }

 }
