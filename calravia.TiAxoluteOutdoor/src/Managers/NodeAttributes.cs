/*
 * Plain holder for a tree section's name, label and image key, plus the on-screen TreeNode that
 * TreeViewManager.BuildTreeView stores here once that section is drawn.
 */
using System.Windows.Forms;

namespace calravia.TiAxoluteOutdoor.Managers
{
	public class NodeAttributes
	{
		TreeNode _treeNode;
		public System.Windows.Forms.TreeNode PhyTreeNode
		{
			get{return _treeNode;}
			set{_treeNode=value;}
		}
		
		string NodeName;
		public string Name
		{
			get{return NodeName;}
			set{NodeName=value;}
		}
		string _nodeLabel;
		public string Label
		{
			get { return _nodeLabel; }
			set { _nodeLabel = value; }
		}
		string _nodeImage;
		public string ImageKey
		{
			get { return _nodeImage; }
			set { _nodeImage = value; }
		}
	}
}
