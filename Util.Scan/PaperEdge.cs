/*
 * Lists paper edge choices; Profile's PaperEdge setting defaults to None.
 */
namespace Util.Scan
{
    public enum PaperEdge
    {
        None,
        TopEdgeAbove,
        BottomEdgeAbove
    }
}
