/*
 * Extends DocCategory with a settable depth level and makes ToString return the Description.
 */
using Document.Library;

namespace Doc.Client
{
    public class CatNode:DocCategory
    {
        private int _deepLevel;
        public int DeepLevel
        {
            get
            {
                return _deepLevel;
            }
            set
            {
                _deepLevel = value;
            }
        }
        /// <summary>
        /// A DataTreeNode built from a CatNode takes this text as its label.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }
    }
}
