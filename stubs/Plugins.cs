// Stand-ins for the plug-ins GS imports that nothing here fills: Unity's networking and ReplayKit,
// and Google Play Games' basic API, each only an empty namespace.
namespace UnityEngine.Networking { }
namespace UnityEngine.Apple.ReplayKit { }
namespace UnityEngine.SocialPlatforms { }
namespace GooglePlayGames.BasicApi { }
