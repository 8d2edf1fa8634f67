// Stand-ins for SDK namespaces that src names in a using directive and uses nothing of:
// Arabic text fixer, Tapjoy, GameAnalytics, Full Inspector, ProBuilder, HOTween, JsonFx, the App42
// SDKs, Prime31's RestKit (both spellings) and its bundled SimpleJSON, and two project folders that
// are not in src (HidenPoints, Assets.scripts). A C# namespace exists only while it holds a type, so
// each holds one internal placeholder class.
namespace ArabicSupport { internal static class Namespace { } }
namespace TapjoyUnity { internal static class Namespace { } }
namespace GameAnalyticsSDK { internal static class Namespace { } }
namespace FullInspector { internal static class Namespace { } }
namespace ProBuilder2.Common { internal static class Namespace { } }
namespace Holoville.HOTween { internal static class Namespace { } }
namespace JsonFx.Json { internal static class Namespace { } }
namespace com.shephertz.app42.paas.sdk.csharp { internal static class Namespace { } }
namespace com.shephertz.app42.paas.sdk.csharp.user { internal static class Namespace { } }
namespace com.shephertz.app42.paas.sdk.csharp.upload { internal static class Namespace { } }
namespace com.shephertz.app42.paas.sdk.csharp.storage { internal static class Namespace { } }
namespace com.shephertz.app42.paas.sdk.csharp.log { internal static class Namespace { } }
namespace com.shephertz.app42.gaming.multiplayer.client { internal static class Namespace { } }
namespace com.shephertz.app42.gaming.multiplayer.client.events { internal static class Namespace { } }
namespace P31RestKit { internal static class Namespace { } }
namespace P31.RestKit { internal static class Namespace { } }
namespace P31.ThirdParty.SimpleJSON { internal static class Namespace { } }
namespace HidenPoints { internal static class Namespace { } }
namespace Assets.scripts { internal static class Namespace { } }
