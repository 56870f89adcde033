/*
 * Builds the general parameters category node: a localized label under the generalParameters key,
 * an icon under generalparams, and a PrpGenericCategory grid instead of a dedicated settings grid.
 * Its subcategory list is fixed, unlike Connections, whose list depends on the communication mode.
 * DrawNode only draws the node and places the grid, without restoring a selection or moving focus,
 * so ChangedPropertyId is stored but DrawNode does not use it.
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
  /// <summary>
  /// Category node for general settings; its subcategories are the clock and the device language.
  /// </summary>
  internal class GeneralParameters : ITreeNode
  {
    private const string _name = "generalparams_node";
    private const string _imageKey = "generalparams";
    private NodeAttributes _nodeAtt;
    private int _selectedPropertyId;
    private ImageList _imageList = new ImageList();

    public GeneralParameters() : base()
    {
      _nodeAtt = new NodeAttributes();
      _nodeAtt.Name = GeneralParameters._name;
      // The label's resource key is generalParameters, not _imageKey as in the other nodes, so
      // renaming _imageKey does not change the label.
      _nodeAtt.Label = GenericUtility.RM.GetString("generalParameters");
      _nodeAtt.ImageKey = GeneralParameters._imageKey;

      System.Resources.ResourceManager rm =
       new System.Resources.ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());

      AppHelper.Controller.FillTreeIcons(GeneralParameters._imageKey,
        (System.Drawing.Icon)rm.GetObject(GeneralParameters._imageKey));
      _imageList.Images.Add(GeneralParameters._imageKey,
        (System.Drawing.Icon)rm.GetObject(GeneralParameters._imageKey));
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
        // The keys go to the category grid in this order; "clock" is the same string as the Clock
        // node's _imageKey.
        List<string> _subcat = new List<string>();
        _subcat.Add("clock");
        _subcat.Add("language");

        _propertygrid = new PrpGenericCategory(GeneralParameters._name, _subcat, _imageList);
        base.Draw(_nodeAtt.Label);
      }
      catch (BTException btEx)
      {
        GenericUtility.ManageException(btEx, "[GeneralParameters][BuildNode]");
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
        // Every exception, a BTException included, is logged and replaced by a BTException with
        // drawNodeError, so callers cannot see the original code.
        GenericUtility.LogException("[GeneralParameters][DrawNode]", ex);
        throw new BTException((int)ErrorCodes.drawNodeError);
      }
    }

    public override bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
    {
      return _propertygrid.CheckValidity(checkMode, out nodeStatus);
    }

    /// <summary>
    /// DrawNode does not call this for this node. It selects the category grid's item with the
    /// given id through its visible deep enumerator.
    /// </summary>
    public override void SelectPropertyItem(int id)
    {
      _propertygrid.SelectProperty(_propertygrid.FindProperty(id).GetVisibleDeepEnumerator());
    }
  }
}
