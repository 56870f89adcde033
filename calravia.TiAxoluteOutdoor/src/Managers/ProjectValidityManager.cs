/*
 * Recomputes the validity of every tree node and reports the result. It walks
 * TreeManager.NodesCollection in order, checks each node, colours its tree entry and adds its
 * status to a NodeListStatus that ProjectStatusChanged receives at the end. The progress events
 * bracket the walk, and failures are handed to GenericUtility.ManageException instead of reaching
 * the caller.
 */
using System;
using calravia.TiAxoluteOutdoor.Utility;
using calravia.BTUtils.validation;
using calravia.common.Grids;
using calravia.common.Exceptions;

namespace calravia.TiAxoluteOutdoor.Managers
{
    class ProjectValidityManager
    {
        #region compartimenti
        #region eventi (status bar & soci)
        
        public event ProjectStatusChangedEventHandler ProjectStatusChanged;
        public event StartProgressEventHandler StartProgress;
        public event StopProgressEventHandler StopProgress;
        public event ReportProgressEventHandler ReportProgress;
        #endregion
        #endregion
        #region metodi
        /// <summary>
        /// The node passed as currentNode always gets all checks, and the others get only the fast
        /// check unless doAllChecks is true; only that node is redrawn, and only when
        /// redrawRequired is set.
        /// </summary>
        internal void RecalculatePrjValidity(ITreeNode currentNode, bool redrawRequired,bool doAllChecks)
        {
            try
            {
                int nodes = AppHelper.TreeManager.NodesCollection.Count;
                StartProgress(nodes);
                NodeListStatus prjStatus = new NodeListStatus();
                ITreeNode currNode;

                NodeStatus currStatus;
                for (int i = 0; i <= nodes - 1; i++)
                {
                    currNode = AppHelper.TreeManager.NodesCollection[i] as ITreeNode;

                    // Progress runs from 1 to the node count given to StartProgress, so the last
                    // node reports the maximum.
                    ReportProgress(i + 1);
                    ValidityCheckModes valMode;
                    if (currNode == currentNode || doAllChecks)
                        valMode = ValidityCheckModes.doAllChecks;
                    else
                        valMode = ValidityCheckModes.doFastValidityCheck;

                    try
                    {
                        currNode.CheckValidity(valMode, out currStatus);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }

                    if (currNode == currentNode)
                    {
                        if (redrawRequired)
                            currNode.DrawNode();
                    }
                    AppHelper.TreeManager.SetTreeNodeColor(currNode.GetNodeAttributes().PhyTreeNode, currStatus);
                    prjStatus.AddNodeStatus(currStatus);
                }

                if (ProjectStatusChanged != null)
                    ProjectStatusChanged(this, prjStatus);

                StopProgress();
            }
            catch (Exception ex)
            {
                // A BTException is reported as it is, and any other exception is replaced by a
                // BTException with the err.initPrgError text; nothing is rethrown.
                if (ex is BTException) 
                    GenericUtility.ManageException(ex, "[ProjectValidityManager][RecalculatePrjValidity]");
                else
                    GenericUtility.ManageException(new BTException("err.initPrgError"), "[ProjectValidityManager][RecalculatePrjValidity]");
            }
        }
        /// <summary>
        /// Shorthand that runs the fast check on every node except currentNode.
        /// </summary>
        internal void RecalculatePrjValidity(ITreeNode currentNode, bool redrawRequired)
        {
            RecalculatePrjValidity(currentNode, redrawRequired, false);
        }
        #endregion
    }
}
