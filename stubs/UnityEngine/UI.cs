// Stand-in for the Unity engine: the UnityEngine.UI namespace, which scripts import but do not use.
namespace UnityEngine.UI
{
    internal class Namespace { }
}
