using System.Collections.Generic;
using System.Linq;
using calravia.BTUtils.validation;

namespace calravia.common.Grids
{
    /// <summary>
    /// Modes of a node's validity check: every name means either "all checks" (status reset, checks run) or
    /// "fast check" (own entries kept, checks skipped); each page tests its own pair of names.
    /// </summary>
    public enum ValidityCheckModes
    {
        doAllChecks, doFastValidityCheck,
        All = doAllChecks, AllSync = doAllChecks, CHECK_ALL = doAllChecks, Partial = doAllChecks, fill = doAllChecks,
        HARDWARE_RELATION = doAllChecks, FormalChecks = doAllChecks, COMPLETE_ORPHAN = doAllChecks,
        CheckSemantic = doFastValidityCheck, RecursiveSync = doFastValidityCheck, CHECK_LEFT = doFastValidityCheck,
        Neverchecked = doFastValidityCheck, view = doFastValidityCheck, CUSTOMIZATION = doFastValidityCheck,
        IgnoreExtended = doFastValidityCheck, CLICK_ORPHAN = doFastValidityCheck
    }

    /// <summary>State of a property; every "no error" name is 0.</summary>
    public enum PropertyStatusTags
    {
        Ok = 0, PrpOk = 0, STATUS_OK = 0, NONE = 0, OK = 0, NotSet = 0, NoError = 0,
        Warning = 1, Error = 2
    }

    /// <summary>A property's state and message; as a text ("OK", "WA", "KO") it is the property's Tag that the draw manager colours.</summary>
    public class StatusTags
    {
        public PropertyStatusTags PrpStatus { get; private set; }
        public string Message { get; private set; }

        public StatusTags(PropertyStatusTags status, string message)
        {
            PrpStatus = status;
            Message = message;
        }

        public override string ToString()
        {
            return PrpStatus == PropertyStatusTags.Error ? "KO" : PrpStatus == PropertyStatusTags.Warning ? "WA" : "OK";
        }
    }

    public static class GridsUtil
    {
        /// <summary>The tag of a property: KO with its errors, else WA with its warnings, else OK.</summary>
        public static StatusTags GetTagFromStatus(NodeStatus status, int propId)
        {
            string errors = Messages(status.Errors, propId), warnings = Messages(status.Warnings, propId);
            if (errors.Length > 0)
                return new StatusTags(PropertyStatusTags.Error, errors);
            if (warnings.Length > 0)
                return new StatusTags(PropertyStatusTags.Warning, warnings);
            return new StatusTags(PropertyStatusTags.Ok, string.Empty);
        }

        private static string Messages(List<KeyValuePair<string, string>> list, int propId)
        {
            return string.Join("\n", list.Where(e => e.Key == propId.ToString()).Select(e => e.Value));
        }
    }
}
