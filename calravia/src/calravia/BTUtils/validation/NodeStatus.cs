using System.Collections.Generic;
using System.Linq;

namespace calravia.BTUtils.validation
{
    /// <summary>
    /// The result of a node's validity check: error and warning messages keyed by property id. The node's own
    /// checks add "internal" entries, kept by a fast check (ResetDependent) and cleared by a full one (ResetAll).
    /// </summary>
    public class NodeStatus
    {
        public string NodeName { get; private set; }
        public List<KeyValuePair<string, string>> ErrorsInternal { get; private set; }
        public List<KeyValuePair<string, string>> WarningsInternal { get; private set; }

        public NodeStatus() : this(string.Empty) { }

        public NodeStatus(string nodeName)
        {
            NodeName = nodeName;
            ErrorsInternal = new List<KeyValuePair<string, string>>();
            WarningsInternal = new List<KeyValuePair<string, string>>();
        }

        public List<KeyValuePair<string, string>> Errors { get { return ErrorsInternal; } }
        public List<KeyValuePair<string, string>> Warnings { get { return WarningsInternal; } }

        public void AddErrorInternal(string propId, string message)
        {
            ErrorsInternal.Add(new KeyValuePair<string, string>(propId, message));
        }

        public void AddWarningInternal(string propId, string message)
        {
            WarningsInternal.Add(new KeyValuePair<string, string>(propId, message));
        }

        public void ResetAll()
        {
            ErrorsInternal.Clear();
            WarningsInternal.Clear();
        }

        /// <summary>Clears what other nodes' checks set; no check sets any, so the node's own entries stay.</summary>
        public void ResetDependent() { }
    }

    /// <summary>The statuses of every node of a project.</summary>
    public class NodeListStatus
    {
        private readonly List<NodeStatus> _nodes = new List<NodeStatus>();

        public void AddNodeStatus(NodeStatus status) { _nodes.Add(status); }

        public bool HasErrors() { return _nodes.Any(n => n.Errors.Count > 0); }

        public bool HasWarnings() { return _nodes.Any(n => n.Warnings.Count > 0); }

        public bool HasNoErrorOrWarnings() { return !HasErrors() && !HasWarnings(); }
    }
}
