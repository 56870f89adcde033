/*
 * Provides the CDP connection entry of the configuration tree. It differs from most sibling nodes
 * in two ways. It shows the shared subconnections icon under its own cdp key. Its BuildNode fills
 * the PrpCdp grid with SetData(null) and draws through the grid instead of the node's base Draw.
 * Connections lists cdp as a subcategory only when the communication mode is "1".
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
  internal class Cdp : ITreeNode
  {
    private const string _name = "cdp_node";
    private const string _imageKey = "cdp";
    private NodeAttributes _nodeAtt;
    private int _selectedPropertyId;
    private ImageList _imageList = new ImageList();

    public Cdp() : base()
    {
      _nodeAtt = new NodeAttributes();
      _nodeAtt.Name = Cdp._name;
      _nodeAtt.Label = GenericUtility.RM.GetString(Cdp._imageKey);
      _nodeAtt.ImageKey = Cdp._imageKey;

      System.Resources.ResourceManager rm =
        new System.Resources.ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());

      // Both registrations use the subconnections icon but store it under the cdp key, so lookups
      // by _nodeAtt.ImageKey still find an image.
      AppHelper.Controller.FillTreeIcons(Cdp._imageKey,
        (System.Drawing.Icon)rm.GetObject("subconnections"));
      _imageList.Images.Add(Cdp._imageKey,
        (System.Drawing.Icon)rm.GetObject("subconnections"));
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
        _propertygrid = new PrpCdp(Cdp._name, _imageList);
        // SetData(null) runs before the grid's own Draw, which receives the node label. The tree
        // node's base Draw is not called here; for this node it happens only in DrawNode.
        _propertygrid.SetData(null);
        _propertygrid.Draw(_nodeAtt.Label);
      }
      catch (BTException btEx)
      {
        GenericUtility.ManageException(btEx, "[Cdp][BuildNode]");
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
        GenericUtility.LogException("[Cdp][DrawNode]", ex);
        if (ex is BTException)
          throw;
        else
          throw new BTException((int)ErrorCodes.drawNodeError);
      }
    }

    /// <summary>
    /// Validity and nodeStatus come entirely from the PrpCdp grid, so this requires BuildNode to
    /// have assigned _propertygrid.
    /// </summary>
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
