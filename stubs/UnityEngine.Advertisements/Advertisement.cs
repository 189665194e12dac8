// Stand-in for the game engine's advertisement package (UnityEngine.Advertisements): imported by the
// store script, nothing of it is used, so it holds one empty type for the namespace.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
    }
}
