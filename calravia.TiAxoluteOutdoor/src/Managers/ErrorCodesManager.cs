/*
 * Declares the numeric error codes that the managers cast to int when building a BTException;
 * ErrorCodesManager itself has no members.
 */
using calravia.TiAxoluteOutdoor.Utility;
using calravia.common.Exceptions;
using System.Windows.Forms;

namespace calravia.TiAxoluteOutdoor.Managers
{
    public class ErrorCodesManager
    {
    }

    /// <summary>
    /// BTException codes of this program; each name is the key of its text (ErrorManager.GetErrorMessage).
    /// </summary>
    public enum ErrorCodes
    {
        /// <summary>
        /// Values are explicit and have gaps, for example (int)ErrorCodes.clearFolderError is 2007,
        /// so the numbers cannot be derived from declaration order.
        /// </summary>
        projectSaveError = 2, newProjectError = 4, initNodesError = 1000, buildTreeError = 1001, drawNodeError = 1002,
        drawPageError = 1006, fillListError = 1007, changeValueError = 1008, readPageValuesError = 1009,
        projectLoadError = 2001, clearFolderError = 2007, resourcesNotFound = 2008, resourcesLoadError = 2010, confZipError = 2011,
        wrongHomepageImageFormat = 3001, wrongImageDimensions = 3002, wrongHomepageImageSize = 3003,
        projectOpenError = 9001, copyFolderError = 9002, localizerError = 10000
    }
}
