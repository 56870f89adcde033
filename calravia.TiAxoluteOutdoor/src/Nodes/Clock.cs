/*
 * Builds the clock entry, which GeneralParameters lists as one of its subcategories. The
 * constructor prepares the label and icon. BuildNode creates a PrpClock grid in the inherited
 * _propertygrid. DrawNode displays the grid, reselects the property stored in ChangedPropertyId
 * and moves keyboard focus into it.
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
  internal class Clock : ITreeNode
  {
    private const string _name = "clock_node";
    private const string _imageKey = "clock";
    private NodeAttributes _nodeAtt;
    private int _selectedPropertyId;
    private ImageList _imageList = new ImageList();

    public Clock() : base()
    {
      _nodeAtt = new NodeAttributes();
      _nodeAtt.Name = Clock._name;
      _nodeAtt.Label = GenericUtility.RM.GetString(Clock._imageKey);
      _nodeAtt.ImageKey = Clock._imageKey;

      System.Resources.ResourceManager rm =
        new System.Resources.ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());

      AppHelper.Controller.FillTreeIcons(Clock._imageKey,
        (System.Drawing.Icon)rm.GetObject(Clock._imageKey));
      _imageList.Images.Add(Clock._imageKey,
        (System.Drawing.Icon)rm.GetObject(Clock._imageKey));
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
        // If PrpClock's constructor throws a BTException, ManageException handles it and swallows
        // it. DrawNode can then run against a grid that was never built here.
        _propertygrid = new PrpClock(Clock._name, _imageList);
        base.Draw(_nodeAtt.Label);
      }
      catch (BTException btEx)
      {
        GenericUtility.ManageException(btEx, "[Clock][BuildNode]");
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
        // Unlike Call, this wraps every exception, a BTException included, in a new BTException
        // with drawNodeError. Callers see only that code, and the original error survives only in
        // the log.
        GenericUtility.LogException("[Clock][DrawNode]", ex);
        throw new BTException((int)ErrorCodes.drawNodeError);
      }
    }

    public override bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
    {
      return _propertygrid.CheckValidity(checkMode, out nodeStatus);
    }

    /// <summary>
    /// FindProperty locates the grid item by id, and GetVisibleDeepEnumerator turns it into the
    /// enumerator form that SelectProperty takes.
    /// </summary>
    public override void SelectPropertyItem(int id)
    {
      _propertygrid.SelectProperty(_propertygrid.FindProperty(id).GetVisibleDeepEnumerator());
    }
  }
}
