/*
 * Creates the connections category of the configuration tree. Instead of a dedicated settings
 * grid, BuildNode builds a PrpGenericCategory from subcategory keys: ethernet and scs, plus cdp
 * when the project's communication mode is "1". DrawNode only draws the node and places the
 * category grid. It does not restore a selected property or move focus, although ChangedPropertyId
 * is still stored.
 */
using System;
using System.Collections.Generic;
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
using System.Collections.Generic;

namespace calravia.TiAxoluteOutdoor.Nodes
{
  internal class Connections : ITreeNode
  {
    private const string _name = "connections_node";
    private const string _imageKey = "connections";
    private NodeAttributes _nodeAtt;
    private int _selectedPropertyId;
    private ImageList _imageList = new ImageList();

    public Connections() : base()
    {
      _nodeAtt = new NodeAttributes();
      _nodeAtt.Name = Connections._name;
      _nodeAtt.Label = GenericUtility.RM.GetString(Connections._imageKey);
      _nodeAtt.ImageKey = Connections._imageKey;

      System.Resources.ResourceManager rm =
       new System.Resources.ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());

      AppHelper.Controller.FillTreeIcons(Connections._imageKey,
        (System.Drawing.Icon)rm.GetObject(Connections._imageKey));
      _imageList.Images.Add(Connections._imageKey,
        (System.Drawing.Icon)rm.GetObject(Connections._imageKey));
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
        List<string> _subcat = new List<string>();
        _subcat.Add("ethernet");
        _subcat.Add("scs");

        // The mode is read once, at build time, and compared as an exact string. Mode "1" gives
        // [ethernet, scs, cdp]; "0" or any other string gives [ethernet, scs]. A later mode change
        // takes effect only when BuildNode runs again.
        if (AppHelper.PrjManager.GetXMLManager().GetComMode() == "1")
        _subcat.Add("cdp");

        // The keys are handed to the category grid in the order they were added to _subcat.
        _propertygrid = new PrpGenericCategory(Connections._name, _subcat, _imageList);
        base.Draw(_nodeAtt.Label);
      }
      catch (BTException btEx)
      {
        GenericUtility.ManageException(btEx, "[Connections][BuildNode]");
      }
    }

    public override void DrawNode()
    {
      try
      {
        base.Draw(_nodeAtt.Label);
        AppHelper.Controller.DrawPropertyGrid(_propertygrid, 0, 0, 2);
      }
      catch (Exception ex)
      {
        // Any exception, a BTException included, is logged and then replaced by a BTException
        // carrying drawNodeError.
        GenericUtility.LogException("[Connections][DrawNode]", ex);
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
