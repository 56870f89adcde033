/*
 * Defines the homepage entry of the configuration tree. The constructor prepares the node
 * attributes and registers the homepage icon both with the controller's tree icons and with a
 * private ImageList. BuildNode creates a PrpHomepage grid in the inherited _propertygrid. DrawNode
 * shows the grid, reselects the property remembered in ChangedPropertyId and focuses it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
using VisualHint.SmartPropertyGrid;
using calravia.TiAxoluteOutdoor.Utility;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.common.Exceptions;
using calravia.common.Grids;
using calravia.TiAxoluteOutdoor.PropertyGrids;
using calravia.BTUtils.validation;

namespace calravia.TiAxoluteOutdoor.Nodes
{
  internal class Homepage : ITreeNode
  {
    private const string _name = "homepage_node";
    private const string _imageKey = "homepage";
    private NodeAttributes _nodeAtt;
    private int _selectedPropertyId;
    private ImageList _imageList = new ImageList();

    public Homepage() : base()
    {
      _nodeAtt = new NodeAttributes();
      _nodeAtt.Name = Homepage._name;
      _nodeAtt.Label = GenericUtility.RM.GetString(Homepage._imageKey);
      _nodeAtt.ImageKey = Homepage._imageKey;

      System.Resources.ResourceManager rm =
        new System.Resources.ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());

      AppHelper.Controller.FillTreeIcons(Homepage._imageKey,
        (System.Drawing.Icon)rm.GetObject(Homepage._imageKey));
      _imageList.Images.Add(Homepage._imageKey,
        (System.Drawing.Icon)rm.GetObject(Homepage._imageKey));
    }

    public override TiPropertyGrid PropertyGrid
    {
      get
      {
        return _propertygrid; 
      }
    }

    public override int ChangedPropertyId
    {
      get
      {
        return _selectedPropertyId;
      }
      set
      {
        _selectedPropertyId = value;
      }
    }

    public override NodeAttributes GetNodeAttributes()
    {
      return _nodeAtt;
    }

    public override void BuildNode()
    {
      try
      {          
        // A BTException thrown while building is handled by ManageException and not rethrown, so
        // nothing in the call's outcome tells the caller that the grid was not built.
        _propertygrid = new PrpHomepage(Homepage._name, _imageList);
        base.Draw(_nodeAtt.Label);
      }
      catch (BTException btEx)
      {
        GenericUtility.ManageException(btEx, "[Homepage][BuildNode]");
      }
    }

    public override void DrawNode()
    {
      try
      {
        base.Draw(_nodeAtt.Label);
        AppHelper.Controller.DrawPropertyGrid(_propertygrid, 0, 0, 2);
        SelectPropertyItem(_selectedPropertyId);
        // Focus goes to InternalGrid after the selection is made, so keyboard input reaches the
        // grid with the remembered property already selected.
        _propertygrid.FindForm().ActiveControl = _propertygrid.InternalGrid;
      }
      catch (Exception ex)
      {
        GenericUtility.LogException("[Homepage][DrawNode]", ex);
        // Any exception, a BTException included, is logged and then replaced by a BTException with
        // drawNodeError.
        throw new BTException((int)ErrorCodes.drawNodeError);
      }
    }

    public override bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
    {
      return _propertygrid.CheckValidity(checkMode, out nodeStatus);
    }
    /// <summary>
    /// Selects the item with the given id; when DrawNode calls this, the id comes from
    /// ChangedPropertyId.
    /// </summary>
    public override void SelectPropertyItem(int id)
    {
      _propertygrid.SelectProperty(_propertygrid.FindProperty(id).GetVisibleDeepEnumerator());
    }
  }
}
