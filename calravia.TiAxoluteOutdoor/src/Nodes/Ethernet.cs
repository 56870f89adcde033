/*
 * Handles the ethernet entry, one of the subcategories listed by Connections. It shares the
 * subconnections icon with Cdp but registers it under its own ethernet key. BuildNode creates a
 * PrpEthernet grid in the inherited _propertygrid and draws the node. DrawNode redraws the node,
 * places the grid, reselects the property held in ChangedPropertyId and gives the grid focus.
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
  internal class Ethernet : ITreeNode
  {
    private const string _name = "ethernet_node";
    private const string _imageKey = "ethernet";
    private NodeAttributes _nodeAtt;
    private int _selectedPropertyId;
    private ImageList _imageList = new ImageList();

    public Ethernet() : base()
    {
      _nodeAtt = new NodeAttributes();
      _nodeAtt.Name = Ethernet._name;
      _nodeAtt.Label = GenericUtility.RM.GetString(Ethernet._imageKey);
      _nodeAtt.ImageKey = Ethernet._imageKey;

      System.Resources.ResourceManager rm =
        new System.Resources.ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());

      // This is the same icon as Cdp's, registered under the ethernet key so that lookups by
      // _nodeAtt.ImageKey find it.
      AppHelper.Controller.FillTreeIcons(Ethernet._imageKey,
        (System.Drawing.Icon)rm.GetObject("subconnections"));
      _imageList.Images.Add(Ethernet._imageKey,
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
        // Only a BTException is caught and swallowed here, and a grid that failed to build leaves
        // _propertygrid unchanged. Any other exception type propagates.
        _propertygrid = new PrpEthernet(Ethernet._name, _imageList);
        base.Draw(_nodeAtt.Label);
      }
      catch (BTException btEx)
      {
        GenericUtility.ManageException(btEx, "[Ethernet][BuildNode]");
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
        GenericUtility.LogException("[Ethernet][DrawNode]", ex);
        // An existing BTException is rethrown unchanged. Any other failure, such as FindForm
        // returning null while the grid is not on a form, becomes a BTException with
        // drawNodeError.
        if (ex is BTException)
          throw;
        else
          throw new BTException((int)ErrorCodes.drawNodeError);
      }
    }

    /// <summary>
    /// Delegates validation to the PrpEthernet grid, which also sets nodeStatus.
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
