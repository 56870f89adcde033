/*
 * Builds and maintains the configuration tree shown in the window. InitNodes creates one node
 * object per section and records them in _nodesCollection, BuildAllNodes lets each object build
 * its own content, and BuildTreeView draws them through AppHelper.Controller as a fixed hierarchy
 * rooted at MyHome. InitNodes must run before the other two, because they read the fields and the
 * list it fills. The optional Cdp node is created and drawn only when the project XML reports
 * communication mode "1", a test made separately in both methods. Afterwards
 * SetTreeNodeElementNumber and SetTreeNodeColor restyle drawn nodes to show counts and error or
 * warning state, and ChangeTreeRootLabel passes a new project name on to subscribers.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;


using calravia.BTUtils.validation;
using calravia.common.Exceptions;
using calravia.TiAxoluteOutdoor.Utility;

namespace calravia.TiAxoluteOutdoor.Managers
{
    #region Class: TreeViewManager
    /// <summary>
    /// Class to build and refresh the treeview.
    /// </summary>
    public class TreeViewManager
    {
        /// <summary>Indexes of the item-list button images (GUI.ItemManager).</summary>
        public enum TreeViewImageIndex { BIN01, ADD01 }
        #region Members
        /// <summary>
        /// The array with all node names of the xml tree to build.
        /// </summary>
        public ArrayList NodesCollection
        {
            get { return _nodesCollection;}
            // Replacing the list does not update the per-section fields, so BuildTreeView still
            // draws the objects created by InitNodes, while BuildAllNodes and GetClassFromNodeName
            // walk the new list.
            set { _nodesCollection = value;}
        }
        /// <summary>
        /// The array to keep tracking of the node (errors,labels)
        /// </summary>
        public NodeStatus[] NodesStatus
        {
            // Allocated by InitNodes with the same length as NodesCollection: 18 entries, or 19
            // when the Cdp node is present.
            get { return _nodesStatus; }
            set { _nodesStatus = value; }
        }

        /// <summary>
        /// Filled in a fixed order by InitNodes; BuildAllNodes and GetClassFromNodeName walk it in
        /// that order, and its entry at index 0 becomes the initial selection.
        /// </summary>
        private ArrayList _nodesCollection = new ArrayList();
        #endregion



        /// <summary>
        /// Raised only by ChangeTreeRootLabel, with the new label text as its argument.
        /// </summary>
        public event TreeRootLabelChangesEventHandler TreeRootLabelChanges;


        /// <summary>
        /// My Home Node
        /// </summary>
        ITreeNode _myHomeNode;
        /// <summary>
        /// GeneralParameters Node
        /// </summary>
        ITreeNode _generalParametersNode;
        /// <summary>
        /// Clock Node
        /// </summary>
        ITreeNode _clockNode;
        /// <summary>
        /// Language Node (the device language, under general parameters)
        /// </summary>
        ITreeNode _languageNode;
        /// <summary>
        /// Security Node
        /// </summary>
        ITreeNode _securityNode;

        /// <summary>
        /// Authentication Node
        /// </summary>
        ITreeNode _authenticationNode;
        /// <summary>
        ///	Connections Node
        /// </summary>
        ITreeNode _connectionsNode;
        /// <summary>
        ///Ethernet Node
        /// </summary>
        ITreeNode _ethernetNode;
        /// <summary>
        /// Scs Node
        /// </summary>
        ITreeNode _scsNode;
        /// <summary>
        /// Cdp Node
        /// </summary>
        ITreeNode _cdpNode;
        /// <summary>
        /// Settings Node
        /// </summary>
        ITreeNode _settingsNode;

        /// <summary>
        /// Call Node
        /// </summary>
        ITreeNode _callNode;
        /// <summary>
        /// Contacts Node
        /// </summary>
        ITreeNode _contactsNode;
        /// <summary>
        /// Setup Node
        /// </summary>
        ITreeNode _setupNode;
        /// <summary>
        /// Video Node
        /// </summary>
        ITreeNode _videoNode;
        /// <summary>
        /// Audio Node
        /// </summary>
        ITreeNode _audioNode;
        /// <summary>
        /// LightPoint Node
        /// </summary>
        ITreeNode _lightPointNode;
        /// <summary>
        /// Homepage Node
        /// </summary>
        ITreeNode _homepageNode;

        /// <summary>
        /// Password Node
        /// </summary>
        ITreeNode _passwordNode;

        /// <summary>
        /// The working selected treeview node.
        /// </summary>
        ITreeNode _selectedNode;

        /// <summary>
        /// ITreeNode
        /// </summary>
        public ITreeNode SelectedNode
        {
            // BuildAllNodes sets this to the first collected node, MyHome; other code can move the
            // selection through the setter.
            get { return _selectedNode; }
            set { _selectedNode = value; }
        }
        /// <summary>
        /// Array NodeStatus
        /// </summary>
        NodeStatus[] _nodesStatus;
        /// <summary>
        ///Treenode
        /// </summary>
        TreeNode _rootNode;


        /// <summary>
        /// Refills the node list from scratch, so calling it again discards the previous node
        /// objects and status array instead of appending to them.
        /// </summary>
        public void InitNodes()
        {
            try
            {
                GenericUtility.Log("[-> [TreeViewManager][InitNodes] start node init...");
                // Clearing first keeps a repeated initialisation from adding a second copy of
                // every section to the list.
                _nodesCollection.Clear();


                // The order of construction here fixes the order of _nodesCollection, which
                // BuildAllNodes follows and whose first entry becomes the selected node.
                _myHomeNode = new Nodes.MyHome();
                _nodesCollection.Add(_myHomeNode);
                GenericUtility.Log("[TreeViewManager][InitNodes] MyHome OK");

                _generalParametersNode = new Nodes.GeneralParameters();
                _nodesCollection.Add(_generalParametersNode);
                GenericUtility.Log("[TreeViewManager][InitNodes] GeneralParameters OK");

                _clockNode = new Nodes.Clock();
                _nodesCollection.Add(_clockNode);
                GenericUtility.Log("[TreeViewManager][InitNodes] Clock OK");

                _languageNode = new Nodes.Language();
                _nodesCollection.Add(_languageNode);

                _securityNode = new Nodes.Security();
                _nodesCollection.Add(_securityNode);
                GenericUtility.Log("[TreeViewManager][InitNodes] Security OK");

                _authenticationNode = new Nodes.Authentication();
                _nodesCollection.Add(_authenticationNode);
                GenericUtility.Log("[TreeViewManager][InitNodes] Authentication OK");

                _connectionsNode = new Nodes.Connections();
                _nodesCollection.Add(_connectionsNode);
                GenericUtility.Log("[TreeViewManager][InitNodes] Connections OK");

                _ethernetNode = new Nodes.Ethernet();
                _nodesCollection.Add(_ethernetNode);
                GenericUtility.Log("[TreeViewManager][InitNodes] Ethernet OK");

                _scsNode = new Nodes.Scs();
                _nodesCollection.Add(_scsNode);
                GenericUtility.Log("[TreeViewManager][InitNodes] Scs OK");

                // Cdp exists only in communication mode "1"; otherwise it is left out of the list
                // and _cdpNode keeps its previous value, which is null on a fresh manager.
                if (AppHelper.PrjManager.GetXMLManager().GetComMode() == "1")
                {
                    _cdpNode = new Nodes.Cdp();
                    _nodesCollection.Add(_cdpNode);
                    GenericUtility.Log("[TreeViewManager][InitNodes] Cdp OK");
                }

                _settingsNode = new Nodes.Settings();
                _nodesCollection.Add(_settingsNode);
                GenericUtility.Log("[TreeViewManager][InitNodes] Settings OK");

                _callNode = new Nodes.Call();
                _nodesCollection.Add(_callNode);
                GenericUtility.Log("[TreeViewManager][InitNodes] Call OK");

                _contactsNode = new Nodes.Contacts();
                _nodesCollection.Add(_contactsNode);
                GenericUtility.Log("[TreeViewManager][InitNodes] Contacts OK");

                _setupNode = new Nodes.Setup();
                _nodesCollection.Add(_setupNode);
                GenericUtility.Log("[TreeViewManager][InitNodes] Setup OK");

                _videoNode = new Nodes.Video();
                _nodesCollection.Add(_videoNode);
                GenericUtility.Log("[TreeViewManager][InitNodes] Video OK");

                _audioNode = new Nodes.Audio();
                _nodesCollection.Add(_audioNode);
                GenericUtility.Log("[TreeViewManager][InitNodes] Audio OK");

                _lightPointNode = new Nodes.LightPoint();
                _nodesCollection.Add(_lightPointNode);
                GenericUtility.Log("[TreeViewManager][InitNodes] LightPoint OK");

                _homepageNode = new Nodes.Homepage();
                _nodesCollection.Add(_homepageNode);
                GenericUtility.Log("[TreeViewManager][InitNodes] Homepage OK");

                _passwordNode = new Nodes.Password();
                _nodesCollection.Add(_passwordNode);
                GenericUtility.Log("[TreeViewManager][InitNodes] Password OK");

                GenericUtility.Log("]-> [TreeViewManager][InitNodes] end node init!");

                // Sized after every conditional addition so its length matches the final list;
                // elements are left at their default value.
                _nodesStatus = new NodeStatus[_nodesCollection.Count];
            }
            catch (Exception ex)
            {
                // Any failure during construction is logged here with its details, then replaced
                // by a BTException carrying only the INIT_NODES code, so callers see the code but
                // not the original exception.
                GenericUtility.LogException("[TreeViewManagers][InitNodes]", ex);
                throw new BTException((int)ICABTException.INIT_NODES);
            }

        }



        /// <summary>
        /// Must follow InitNodes; each node object builds its own content in list order, and
        /// exceptions from BuildNode propagate without wrapping. With an empty list the indexer
        /// below throws ArgumentOutOfRangeException.
        /// </summary>
        public void BuildAllNodes()
        {
            foreach (object obj in _nodesCollection)
                ((ITreeNode)obj).BuildNode();
            // Picks MyHome, the first entry InitNodes adds; the as cast yields null only if that
            // entry is not an ITreeNode.
            SelectedNode = _nodesCollection[0] as ITreeNode;
        }



        public void ExpandTree()
        {
            // _rootNode is assigned only in BuildTreeView, so calling this before the tree is
            // drawn throws NullReferenceException.
            _rootNode.ExpandAll();
        }

        /// <summary>
        /// Builds the treeview from the attributes of each node object.
        /// </summary>
        public void BuildTreeView()
        {
            // Every section field is dereferenced, so InitNodes must have run. The result is
            // MyHome at level 0, then General Parameters (Clock, Language), Connections (Ethernet,
            // Scs, optional Cdp), Security (Authentication) and Settings (Call, Contacts, Setup
            // with Video, Audio and LightPoint beneath it, Homepage, Password).
            try
            {
                GenericUtility.Log("[-> [TreeViewManager][BuildTreeView] start tree construction...");
                NodeAttributes na;

                #region Level 0
                na = 
                    _myHomeNode.GetNodeAttributes();
                _rootNode = 
                    AppHelper.Controller.AddRootNode(na.Name, na.Label, na.ImageKey);
                // Each drawn TreeNode is stored on the attributes object returned by
                // GetNodeAttributes, linking the section object to its on-screen node for later
                // styling.
                na.PhyTreeNode = _rootNode;
                _rootNode.ExpandAll();
                #endregion


                #region General Parameters Section
                na = 
                    _generalParametersNode.GetNodeAttributes();
                // firstLevelNode serves as the parent of the current section; each section
                // reassigns it before adding its own children.
                TreeNode firstLevelNode = 
                    AppHelper.Controller.AddFirstLevelNode(na.Name, na.Label, na.ImageKey);
                na.PhyTreeNode = firstLevelNode;
                firstLevelNode.ExpandAll();

                #region Clock Child Node
                na = 
                    _clockNode.GetNodeAttributes();
                na.PhyTreeNode = 
                    AppHelper.Controller.AddSecondLevelNode(firstLevelNode, na.Name, na.Label, na.ImageKey);
                #endregion

                na = _languageNode.GetNodeAttributes();
                na.PhyTreeNode = AppHelper.Controller.AddSecondLevelNode(firstLevelNode, na.Name, na.Label, na.ImageKey);
                #endregion

                #region Connections Section
                na = 
                    _connectionsNode.GetNodeAttributes();
                firstLevelNode = 
                    AppHelper.Controller.AddFirstLevelNode(na.Name, na.Label, na.ImageKey);
                na.PhyTreeNode = firstLevelNode;
                firstLevelNode.ExpandAll();

                #region Ethernet Child Node
                na = 
                    _ethernetNode.GetNodeAttributes();
                na.PhyTreeNode = AppHelper.Controller.AddSecondLevelNode(firstLevelNode, na.Name, na.Label, na.ImageKey);
                #endregion

                #region Scs Child Node
                na = 
                    _scsNode.GetNodeAttributes();
                na.PhyTreeNode = AppHelper.Controller.AddSecondLevelNode(firstLevelNode, na.Name, na.Label, na.ImageKey);
                #endregion

                #region Cdp Child Node
                // Repeats the communication-mode test from InitNodes, and the mode must be
                // unchanged since then: if it returns "1" now but did not then, _cdpNode is null
                // and the resulting exception surfaces as the PROGRAMMING_TREE_NODES BTException.
                if (AppHelper.PrjManager.GetXMLManager().GetComMode() == "1")
                {
                    na = 
                        _cdpNode.GetNodeAttributes();
                    na.PhyTreeNode = 
                        AppHelper.Controller.AddSecondLevelNode(firstLevelNode, na.Name, na.Label, na.ImageKey);
                } 
                #endregion
                #endregion

                #region Security
                na = 
                    _securityNode.GetNodeAttributes();
                firstLevelNode = 
                    AppHelper.Controller.AddFirstLevelNode(na.Name, na.Label, na.ImageKey);
                na.PhyTreeNode = firstLevelNode;
                firstLevelNode.ExpandAll();
                #region Authentication Child Node
                na = 
                    _authenticationNode.GetNodeAttributes();
                // Here firstLevelNode becomes the Authentication node itself; the Settings section
                // reassigns it before anything else is parented to it.
                firstLevelNode = 
                    AppHelper.Controller.AddSecondLevelNode(firstLevelNode, na.Name, na.Label, na.ImageKey);
                na.PhyTreeNode = firstLevelNode;
                #endregion
                #endregion

                #region Settings
                na = 
                    _settingsNode.GetNodeAttributes();
                firstLevelNode = 
                    AppHelper.Controller.AddFirstLevelNode(na.Name, na.Label, na.ImageKey);
                na.PhyTreeNode = firstLevelNode;
                firstLevelNode.ExpandAll();
                #region Call Child Node
                na = 
                    _callNode.GetNodeAttributes();
                na.PhyTreeNode =  AppHelper.Controller.AddSecondLevelNode(firstLevelNode, na.Name, na.Label, na.ImageKey);
                #endregion
                #region Contacts Child Node Central parent
                //Contacts
                na = 
                    _contactsNode.GetNodeAttributes();
                na.PhyTreeNode = 
                    AppHelper.Controller.AddSecondLevelNode(firstLevelNode, na.Name, na.Label, na.ImageKey);
                #endregion
                #region Setup Child Node Central parent
                //Setup
                na = 
                    _setupNode.GetNodeAttributes();
                // Setup is kept as thirdparent because Video, Audio and LightPoint are placed
                // beneath it rather than directly beneath Settings.
                TreeNode thirdparent = 
                    AppHelper.Controller.AddSecondLevelNode(firstLevelNode, na.Name, na.Label, na.ImageKey);
                na.PhyTreeNode = thirdparent;
                // Expands Settings, including the Setup node just added, before the third-level
                // children are attached.
                firstLevelNode.ExpandAll();
                #region Video Child Node
                //Video
                na = 
                    _videoNode.GetNodeAttributes();
                // AddThirdLevelNode receives both the Settings node and Setup; the returned node
                // is stored back on the attributes object in the same way as the others.
                na.PhyTreeNode = 
                    AppHelper.Controller.AddThirdLevelNode(firstLevelNode, thirdparent, na.Name, na.Label, na.ImageKey);
                #endregion
                #region Audio Child Node
                //Audio
                na = 
                    _audioNode.GetNodeAttributes();
                na.PhyTreeNode = 
                    AppHelper.Controller.AddThirdLevelNode(firstLevelNode, thirdparent, na.Name, na.Label, na.ImageKey);
                #endregion
                #region LightPoint Child Node
                //LightPoint
                na = 
                    _lightPointNode.GetNodeAttributes();
                na.PhyTreeNode =
                    AppHelper.Controller.AddThirdLevelNode(firstLevelNode, thirdparent, na.Name, na.Label, na.ImageKey);
                #endregion
                #endregion
                #region Homepage Child Node Central parent
                //Homepage
                na = 
                    _homepageNode.GetNodeAttributes();
                // Homepage and Password return to the second level under Settings, after the Setup
                // subtree.
                na.PhyTreeNode = 
                    AppHelper.Controller.AddSecondLevelNode(firstLevelNode, na.Name, na.Label, na.ImageKey);
                #endregion
                #region Password Last Child Node 
                //Password
                na = 
                    _passwordNode.GetNodeAttributes();
                na.PhyTreeNode = 
                    AppHelper.Controller.AddSecondLevelNode(firstLevelNode, na.Name, na.Label, na.ImageKey);
        
                #endregion
                #endregion

              



                // Expands the whole tree from MyHome once every node exists, so the children added
                // after the earlier ExpandAll calls are shown too.
                ExpandTree();

                GenericUtility.Log("]-> [TreeViewManager][BuildTreeView] end tree construction!");
            }
            catch (Exception ex)
            {
                // As in InitNodes, the original exception is only logged and a code-only
                // BTException is thrown; this method does not remove nodes already added before
                // the failure.
                GenericUtility.LogException("[TreeViewManager][BuildTreeView]", ex);
                throw new BTException((int)ICABTException.PROGRAMMING_TREE_NODES);
            }

        }
        /// <summary>
        /// Linear search in list order using case-sensitive string equality on Name. Returns the
        /// first match, or null when no listed section has that name, which includes Cdp when it
        /// was not created.
        /// </summary>
        public ITreeNode GetClassFromNodeName(string name)
        {
            foreach (ITreeNode node in _nodesCollection)
            {
                if (node.GetNodeAttributes().Name == name)
                {
                    return node;
                }
            }
            return null;
        }
        /// <summary>
        /// Informs the subscribers of a change in the project name.
        /// </summary>
        public void ChangeTreeRootLabel(string newLabel)
        {
            // The event is invoked without a null check, so at least one handler must be
            // subscribed or this throws NullReferenceException.
            this.TreeRootLabelChanges(newLabel);
        }

        /// <summary>
        /// set the number of childs of treenodes. 
        /// If is more than 0, draws the number aside the node name. If less than 0, draws nothing aside.
        /// 
        /// </summary>
        /// <param name="phyTreeNode">The treeview node reference to modify appearance</param>
        /// <param name="number">The number of errors/warnings that stay below this branch.</param>
        public void SetTreeNodeElementNumber(TreeNode phyTreeNode, string originalLabel, int number)
        {
            // Restoring the original label first keeps repeated calls from stacking counts: with
            // originalLabel "Clock" and number 3 the text is "Clock (3)" each time, never "Clock
            // (3) (3)".
            phyTreeNode.Text = originalLabel;
            // Zero and negative counts both show the bare label.
            if (number > 0)
            {
                // Bold variant of the node's current font; the else branch sets a fixed Tahoma 9pt
                // regular font instead of restoring whatever font the node had before.
                Font theFont = new Font(phyTreeNode.NodeFont, FontStyle.Bold);
                phyTreeNode.NodeFont = theFont;
                phyTreeNode.Text = phyTreeNode.Text + " (" + number + ")";
            }
            else
            {
                Font theFont = new Font(new Font("Tahoma", 9f), FontStyle.Regular);
                phyTreeNode.NodeFont = theFont;
            }
        }

        /// <summary>
        /// color the label of a treenode.
        /// usually it's black color for normal nodes, orange if any/more warnings, red if any/more errors.
        /// Given the instance of the treenode and NodeStatus, checks errors number and warnings number.
        /// </summary>
        /// <param name="phyTreeNode">The treenode instance from the treeview to act on.</param>
        /// <param name="s">its NodesStatus element.</param>
        public void SetTreeNodeColor(TreeNode phyTreeNode, NodeStatus s)
        {
            // Errors outrank warnings: Errors 1 with Warnings 5 gives red, Errors 0 with Warnings
            // 2 gives orange, and both empty gives black.
            bool findError = s.Errors.Count > 0;
            bool findWarning = s.Warnings.Count > 0;
            // Every branch ends with Tahoma 9pt regular, so calling this after
            // SetTreeNodeElementNumber removes the bold font that method applied while the count
            // stays in the text.
            Font theFont = new Font(new Font("Tahoma", 9f), FontStyle.Regular);
            Color color = Color.Black;
            if (findWarning && !findError)
            {
                color = Color.Orange;
                theFont = new Font(new Font("Tahoma", 9f), FontStyle.Regular);
            }
            if (findError)
            {
                color = Color.Red;
                theFont = new Font(new Font("Tahoma", 9f), FontStyle.Regular);
            }
            // Only the font and text colour change here; the node's Text is left as it is.
            phyTreeNode.NodeFont = theFont;
            phyTreeNode.ForeColor = color;


        }
    }
    #endregion
}
