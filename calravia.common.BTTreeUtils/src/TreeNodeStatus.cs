using System.Windows.Forms;

namespace calravia.common.BTTreeUtils
{
    /// <summary>
    /// Classe contenente i parametri del TreeNode da conservare in fase di ricostruzione
    /// nuovo albero!
    /// </summary>
    public class TreeNodeStatus
    {
        /// <summary>
        /// Name and ID are fixed at construction; only IsVisible can change once the status is
        /// recorded.
        /// </summary>
        public string Name { get; private set; }
        public string ID { get; private set; }
        public bool IsVisible { get; set; }

        /// <summary>
        /// No argument is checked, so a null id or name is stored unchanged.
        /// </summary>
        public TreeNodeStatus(string id, string name, bool isVisible)
        {
            this.ID = id;
            this.Name = name;
            this.IsVisible = isVisible;
        }
    }
}
