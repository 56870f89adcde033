using calravia.TiAxoluteOutdoor.Utility;
using calravia.common.Exceptions;
using System.Windows.Forms;

namespace calravia.TiAxoluteOutdoor.Managers
{
    /// <summary>
    /// Declares no members, so it neither holds nor reports any error codes.
    /// </summary>
    public class ErrorCodesManager
    {
    }
}
