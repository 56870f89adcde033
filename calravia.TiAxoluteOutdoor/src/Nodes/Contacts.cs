/*
 * Sets up the contacts entry of the configuration tree. The constructor sets the name, localized
 * label and icon. Like Cdp, BuildNode creates a PrpContacts grid, initialises it with
 * SetData(null) and lets the grid draw the label. DrawNode then draws the node, places the grid,
 * reselects the stored property and focuses the grid.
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
  internal class Contacts : ITreeNode
  {
    private const string _name = "contacts_node";
    private const string _imageKey = "contacts";
    private NodeAttributes _nodeAtt;
    private int _selectedPropertyId;
    /// <summary>
    /// Private list holding just the contacts icon; it is given to the PrpContacts constructor.
    /// </summary>
    private ImageList _imageList = new ImageList();

    public Contacts() : base()
    {
      _nodeAtt = new NodeAttributes();
      _nodeAtt.Name = Contacts._name;
      _nodeAtt.Label = GenericUtility.RM.GetString(Contacts._imageKey);
      _nodeAtt.ImageKey = Contacts._imageKey;

      System.Resources.ResourceManager rm =
        new System.Resources.ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());

      AppHelper.Controller.FillTreeIcons(Contacts._imageKey,
        (System.Drawing.Icon)rm.GetObject(Contacts._imageKey));
      _imageList.Images.Add(Contacts._imageKey,
        (System.Drawing.Icon)rm.GetObject(Contacts._imageKey));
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
        _propertygrid = new PrpContacts(Contacts._name, _imageList);
        // A BTException from construction, SetData or Draw is only logged via ManageException.
        // Because _propertygrid is assigned first, a failure in SetData or Draw leaves a partly
        // initialised grid in the field.
        _propertygrid.SetData(null);
        _propertygrid.Draw(_nodeAtt.Label);
      }
      catch (BTException btEx)
      {
        GenericUtility.ManageException(btEx, "[Contacts][BuildNode]");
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
        // Every exception, a BTException included, is logged and then rethrown as a new
        // BTException with drawNodeError.
        GenericUtility.LogException("[Contactss][DrawNode]", ex);
        throw new BTException((int)ErrorCodes.drawNodeError);
      }
    }

    public override bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
    {
      return _propertygrid.CheckValidity(checkMode, out nodeStatus);
    }

    /// <summary>
    /// Reselects the property with the given id; DrawNode passes the value held in
    /// ChangedPropertyId.
    /// </summary>
    public override void SelectPropertyItem(int id)
    {
      _propertygrid.SelectProperty(_propertygrid.FindProperty(id).GetVisibleDeepEnumerator());
    }
  }
}
