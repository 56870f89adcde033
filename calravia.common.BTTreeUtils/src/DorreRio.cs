using System.Windows.Forms;

namespace calravia.common.BTTreeUtils
{
    /// <summary>
    /// Nodo dell'albero applicazioni
    /// </summary>
    public class DorreRio : TreeNode
    {
        #region Protected members
        /// <summary>
        /// Null until set through the constructor or NodeClass.
        /// </summary>
        protected string _nodeClass;
        #endregion

        #region Public Interface
        /// <summary>
        /// Leaves the node class null and TreeNode defaults unchanged.
        /// </summary>
        public DorreRio() { }

        /// <summary>
        /// Costruisce un nodo dell'albero elementi
        /// </summary>
        /// <param name="nodeClass">Classe del nodo</param>
        public DorreRio(string nodeClass) : this() 
        {
            // Null or empty values are stored without checks.
            this._nodeClass = nodeClass;
        }

        /// <summary>
        /// Gets or sets the node class
        /// </summary>
        public string NodeClass { get { return this._nodeClass; } set { this._nodeClass = value; } }
        #endregion
    }
}
