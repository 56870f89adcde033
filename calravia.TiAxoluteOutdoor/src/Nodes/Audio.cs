/*
 * Tree node for audio settings: the constructor sets the node's attributes and loads its icon from
 * the assembly's TreeViewIcons resources, registering it with the controller and a local image
 * list. BuildNode then creates the PrpAudio property grid, which DrawNode, CheckValidity and
 * SelectPropertyItem all use, so BuildNode must run before them.
 */
using System;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.PropertyGrids;
using calravia.TiAxoluteOutdoor.Utility;
using calravia.common.Grids;
using calravia.common.Exceptions;
using calravia.BTUtils.validation;

namespace calravia.TiAxoluteOutdoor.Nodes
{
    /// <summary>Rappresenta un nodo Audio nel Tree View.
    /// La classe Audio deriva da <c>ITreeNode</c>
    /// </summary>

    class Audio : ITreeNode
    {
        /// <summary>
        /// _name is passed to PrpAudio as the grid name; _imageKey serves as the label resource
        /// key, the image key and the icon resource name.
        /// </summary>
        private const string _name = "audio_node";
        private const string _imageKey = "audio";
        private NodeAttributes _nodeAtt;
        private int _selectedPropertyId;
        /// <summary>
        /// Holds only this node's icon and is handed to the property grid in BuildNode.
        /// </summary>
        private System.Windows.Forms.ImageList _imageList = new System.Windows.Forms.ImageList();

        public Audio()
        {
            _nodeAtt = new NodeAttributes();
            _nodeAtt.Name = _name;
            _nodeAtt.Label = GenericUtility.RM.GetString(_imageKey);
            _nodeAtt.ImageKey = _imageKey;
            var rm = new System.Resources.ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());

            // Registers the icon under the same key so the controller can show it for this node.
            AppHelper.Controller.FillTreeIcons(_imageKey, (System.Drawing.Icon)rm.GetObject(_imageKey));
            _imageList.Images.Add(_imageKey, (System.Drawing.Icon)rm.GetObject(_imageKey));
        }

        /// <summary>Restituisce la PropertyGrid <c>TiPropertyGrid</c> del Nodo corrente</summary>
        public override GUI.PropertyGrids.TiPropertyGrid PropertyGrid
        {
            get { return _propertygrid; }
        }

        /// <summary>
        /// Id of the last selected property, 0 until set; DrawNode reselects it on each redraw.
        /// </summary>
        public override int ChangedPropertyId
        {
            get { return _selectedPropertyId; }
            set { _selectedPropertyId = value; }
        }

        /// <summary>Restituisce un intera struttura che definisce gli attributi del Nodo corrente</summary>
        /// <see cref="calravia.TiAxoluteOutdoor.Managers.NodeAttributes"/>
        public override NodeAttributes GetNodeAttributes()
        {
            return _nodeAtt;
        }

        public override void BuildNode()
        {
            try
            {
                // Only a BTException is caught; it is handled with a tag naming this method and
                // not rethrown.
                _propertygrid = new PrpAudio(_name, _imageList);
                Draw(_nodeAtt.Label);
            }
            catch (BTException btex)
            {
                calravia.TiAxoluteOutdoor.Utility.GenericUtility.ManageException(btex, "[Audio][BuildNode]");
            }
        }

        /// <summary>
        /// Setta la <c>PropertyGrid</c> al controllo principale
        /// </summary> 
        public override void DrawNode()
        {
            try
            {
                Draw(_nodeAtt.Label);
                AppHelper.Controller.DrawPropertyGrid(_propertygrid, 0, 0, 2);
                SelectPropertyItem(_selectedPropertyId);

                // Gives keyboard focus to the inner grid of the form hosting the property grid.
                _propertygrid.FindForm().ActiveControl = _propertygrid.InternalGrid;
            }
            catch (Exception ex)
            {
                GenericUtility.LogException("[Audio][DrawNode]", ex);
                // Any failure is logged, then replaced by a BTException carrying only the
                // drawNodeError code.
                throw new BTException((int)ErrorCodes.drawNodeError);
            }
        }

        /// <summary>Esegue il controllo sulla validità dei valori del Nodo corrente</summary> 
        public override bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
        {
            return _propertygrid.CheckValidity(checkMode, out nodeStatus);
        }

        /// <summary>Seleziona l'item corrente di una <c>TiPropertyGrid</c></summary>
        /// <param name="id">L'ID dell'item da selezionare</param>
        public override void SelectPropertyItem(int id)
        {
            // Finds the item by id and selects it through its visible deep enumerator.
            _propertygrid.SelectProperty(_propertygrid.FindProperty(id).GetVisibleDeepEnumerator());
        }
    }
}
