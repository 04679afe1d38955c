/*
 * Tree node that keeps a reference to any object and uses that object's ToString result as its
 * text.
 */
using System.Windows.Forms;

namespace Doc.Client
{
    public class DataTreeNode : TreeNode
    {
        private object data;

        public DataTreeNode(object data) : base(data.ToString())
        {
            this.data = data;
        }

        public object Data
        {
            get { return data; }
        }
    }
}
