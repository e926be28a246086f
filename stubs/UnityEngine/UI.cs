// Stand-in for the UnityEngine.UI namespace (Unity 4.6's uGUI): three client files import it and
// use none of its types, so it holds nothing public.
namespace UnityEngine.UI
{
    static class Namespace { }
}
