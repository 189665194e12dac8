// Stand-in for the SimpleJSON library: imported by JSONFile, nothing of it is used, so it holds one
// empty type for the namespace.
namespace SimpleJSON
{
    public class JSONNode
    {
    }
}
