// Stand-in: the namespaces that the game's scripts import and never use (Unity's social platforms,
// Google's and Appodeal's ad SDKs, 2D Toolkit's tile maps). A namespace reaches another library only
// through a type, so each holds one internal placeholder and nothing else.
namespace UnityEngine.SocialPlatforms { internal static class Placeholder { } }
namespace GoogleMobileAds { internal static class Placeholder { } }
namespace tk2dRuntime.TileMap { internal static class Placeholder { } }
namespace AppodealAds.Unity.Api { internal static class Placeholder { } }
namespace AppodealAds.Unity.Common { internal static class Placeholder { } }
