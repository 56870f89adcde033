/*
 * A Windows Forms tree node that carries one extra string, its node class, which is set by
 * constructor or property and stored unchanged.
 */
using System;
using System.Windows.Forms;

namespace calravia.common.utils.commonComponents
{
	public class DorreRio : TreeNode
	{
        protected string _nodeClass;

        public DorreRio ()
        {
		}

        /// <summary>
        /// Runs the empty constructor first, then keeps nodeClass as given, including null.
        /// </summary>
        public DorreRio(String nodeClass):this()
        {
            this._nodeClass = nodeClass;
        }

        public String NodeClass
        {
            get
            {
                return this._nodeClass;
            }
            set
            {
                this._nodeClass = value;
            }
        }
    }
}
