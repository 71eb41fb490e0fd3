// Stand-in for the ObjectListView library (BrightIdeasSoftware), written for this project (not the original code).
// The "fast" list: here the same plain list as ObjectListView.
namespace BrightIdeasSoftware
{
    /// <summary>An <see cref="ObjectListView"/>; this stand-in needs no separate fast path.</summary>
    public class FastObjectListView : ObjectListView
    {
    }
}
