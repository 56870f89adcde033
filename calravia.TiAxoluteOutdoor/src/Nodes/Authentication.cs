/*
 * Puts the authentication entry into the configuration tree. The constructor sets the node's name,
 * localized label and icon. BuildNode creates a PrpAuthentication property grid. DrawNode shows
 * that grid and restores the last selected property. The grid lives in the _propertygrid field
 * inherited from ITreeNode, so BuildNode must run before DrawNode, CheckValidity or
 * SelectPropertyItem, which all dereference it.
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
  internal class Authentication : ITreeNode
  {
    private const string _name = "authentication_node";
    private const string _imageKey = "authentication";
    private NodeAttributes _nodeAtt;
    private int _selectedPropertyId;
    /// <summary>
    /// Holds only this node's icon. It is passed to the property grid in BuildNode and is separate
    /// from the shared tree icons registered with the controller.
    /// </summary>
    private ImageList _imageList = new ImageList();

    public Authentication() : base()
    {
      _nodeAtt = new NodeAttributes();
      _nodeAtt.Name = Authentication._name;
      _nodeAtt.Label = GenericUtility.RM.GetString(Authentication._imageKey);
      _nodeAtt.ImageKey = Authentication._imageKey;

      // The icon is read twice from the TreeViewIcons resources, once for the controller's shared
      // tree icons and once for the private image list, and both copies are stored under the same
      // _imageKey.
      System.Resources.ResourceManager rm =
        new System.Resources.ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());

      AppHelper.Controller.FillTreeIcons(Authentication._imageKey,
        (System.Drawing.Icon)rm.GetObject(Authentication._imageKey));
      _imageList.Images.Add(Authentication._imageKey,
        (System.Drawing.Icon)rm.GetObject(Authentication._imageKey));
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
        // A BTException here is logged through ManageException and not rethrown, so _propertygrid
        // keeps whatever value it had before. Any other exception type reaches the caller.
        _propertygrid = new PrpAuthentication(Authentication._name, _imageList);
        base.Draw(_nodeAtt.Label);
      }
      catch (BTException btEx)
      {
        GenericUtility.ManageException(btEx, "[Authentication][BuildNode]");
      }
    }

    public override void DrawNode()
    {
      try
      {
        base.Draw(_nodeAtt.Label);
        AppHelper.Controller.DrawPropertyGrid(_propertygrid, 0, 0, 2);
        SelectPropertyItem(_selectedPropertyId);
        _propertygrid.FindForm().ActiveControl = _propertygrid.InternalGrid;
      }
      catch (Exception ex)
      {
        GenericUtility.LogException("[Authentication][DrawNode]", ex);
        if (ex is BTException)
          throw;
        else
          throw new BTException((int)ErrorCodes.drawNodeError);
      }
    }

    public override bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
    {
      return _propertygrid.CheckValidity(checkMode, out nodeStatus);
    }

    public override void SelectPropertyItem(int id)
    {
      _propertygrid.SelectProperty(_propertygrid.FindProperty(id).GetVisibleDeepEnumerator());
    }
  }
}
