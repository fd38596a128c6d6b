// Stand-in for the namespaces UnityEngine.UI, UnityEngine.Rendering and UnityEngine.SceneManagement, which the game imports but does not use.
namespace UnityEngine.UI
{
	internal static class Placeholder { }
}

namespace UnityEngine.Rendering
{
	internal static class Placeholder { }
}

namespace UnityEngine.SceneManagement
{
	internal static class Placeholder { }
}
