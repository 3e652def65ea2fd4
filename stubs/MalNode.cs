// Stand-in for IPETRONIK IPEmotion's nodes: the host's node and channel that it hands to the PLIN plug-in.
using System.Collections.Generic;
using IPETRONIK.Shared.Types;

namespace IPETRONIK.IPEmotion.Acquisition.MalApi
{
    /// <summary>
    /// A node of the host's configuration tree.
    /// </summary>
    public class MalNode : IMalNode
    {
        /// <summary>
        /// The child nodes.
        /// </summary>
        private readonly List<MalNode> children = new List<MalNode>();

        /// <summary>
        /// The parameters by name.
        /// </summary>
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        /// <summary>
        /// Creates a node and adds it to the children of its parent.
        /// </summary>
        /// <param name="parent">parent node, null for the root</param>
        public MalNode(MalNode parent)
        {
            this.ParentMalNode = parent;
            if (parent != null)
            {
                parent.children.Add(this);
            }
        }

        /// <summary>
        /// Get the parent node, null for the root.
        /// </summary>
        public IMalNode ParentMalNode { get; }

        /// <summary>
        /// Get the status information added to this node.
        /// </summary>
        public List<string> StatusInformation { get; } = new List<string>();

        /// <summary>
        /// Get every channel below this node, at any depth.
        /// </summary>
        public List<IMalChannel> GetChannelList()
        {
            List<IMalChannel> channels = new List<IMalChannel>();
            foreach (MalNode child in this.children)
            {
                if (child is IMalChannel channel)
                {
                    channels.Add(channel);
                }
                channels.AddRange(child.GetChannelList());
            }
            return channels;
        }

        /// <summary>
        /// Get the value of a parameter.
        /// </summary>
        public object GetParameter(string name)
        {
            return this.parameters[name];
        }

        /// <summary>
        /// Set the value of a parameter.
        /// </summary>
        public void SetParameter(string name, object value)
        {
            this.parameters[name] = value;
        }

        /// <summary>
        /// Add a status information.
        /// </summary>
        public void AddStatusInformation(string information)
        {
            this.StatusInformation.Add(information);
        }
    }

    /// <summary>
    /// A channel (signal) node of the host's configuration tree.
    /// </summary>
    public class MalChannel : MalNode, IMalChannel
    {
        /// <summary>
        /// Creates a channel with its data size and adds it to the children of its parent.
        /// </summary>
        /// <param name="parent">parent node</param>
        /// <param name="dataSize">data size</param>
        public MalChannel(MalNode parent, int dataSize) : base(parent)
        {
            this.DataSize = dataSize;
        }

        /// <summary>
        /// Get/set the data direction, None until set.
        /// </summary>
        public DataDirection DataDirection { get; set; }

        /// <summary>
        /// Get the data size.
        /// </summary>
        public int DataSize { get; }
    }
}
