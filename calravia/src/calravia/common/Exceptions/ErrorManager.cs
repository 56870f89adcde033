using System;
using calravia.common.ResManager;

namespace calravia.common.Exceptions
{
    public static class ErrorManager
    {
        /// <summary>
        /// The text of an error: a BTException whose code has a name in codes (an enum) gives the resource
        /// of that name, formatted with its arguments; any other exception gives its message, looked up as a key.
        /// </summary>
        public static string GetErrorMessage(Exception e, TxtResourceManager rm, Type codes)
        {
            BTException bt = e as BTException;
            if (bt != null && Enum.IsDefined(codes, bt.Code))
                return rm.GetString(Enum.GetName(codes, bt.Code), bt.Params);
            return rm.GetString(e.Message);
        }
    }
}
