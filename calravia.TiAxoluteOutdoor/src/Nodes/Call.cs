/*
 * Supplies the call entry of the configuration tree. The constructor sets the name, localized
 * label and icon. BuildNode creates a PrpCall grid stored in the inherited _propertygrid. DrawNode
 * places that grid, reselects the property remembered in ChangedPropertyId and moves keyboard
 * focus into it.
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
  internal class Call : ITreeNode
  {
    private const string _name = "call_node";
    private const string _imageKey = "call";
    private NodeAttributes _nodeAtt;
    private int _selectedPropertyId;
    private ImageList _imageList = new ImageList();

    public Call() : base()
    {
      _nodeAtt = new NodeAttributes();
      _nodeAtt.Name = Call._name;
      _nodeAtt.Label = GenericUtility.RM.GetString(Call._imageKey);
      _nodeAtt.ImageKey = Call._imageKey;

      System.Resources.ResourceManager rm =
        new System.Resources.ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());

      AppHelper.Controller.FillTreeIcons(Call._imageKey,
        (System.Drawing.Icon)rm.GetObject(Call._imageKey));
      _imageList.Images.Add(Call._imageKey,
        (System.Drawing.Icon)rm.GetObject(Call._imageKey));
    }

    public override TiPropertyGrid PropertyGrid
    {
      get
      {
        return _propertygrid; 
      }
    }

    /// <summary>
    /// Remembers the id of the property to reselect. DrawNode passes it to SelectPropertyItem, and
    /// it is 0 until something sets it.
    /// </summary>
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
        _propertygrid = new PrpCall(Call._name, _imageList);
        base.Draw(_nodeAtt.Label);
      }
      catch (BTException btEx)
      {
        GenericUtility.ManageException(btEx, "[Call][BuildNode]");
      }
    }

    public override void DrawNode()
    {
      try
      {
        // Order matters here. The grid is placed by DrawPropertyGrid before FindForm is called,
        // because FindForm returns null for a control that is not on a form. The property is then
        // selected before the internal grid receives focus.
        base.Draw(_nodeAtt.Label);
        AppHelper.Controller.DrawPropertyGrid(_propertygrid, 0, 0, 2);
        SelectPropertyItem(_selectedPropertyId);
        _propertygrid.FindForm().ActiveControl = _propertygrid.InternalGrid;
      }
      catch (Exception ex)
      {
        // A BTException is rethrown with throw; so its code and stack are kept. Anything else
        // becomes a new BTException with drawNodeError, and the original details survive only in
        // the log.
        GenericUtility.LogException("[Call][DrawNode]", ex);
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
