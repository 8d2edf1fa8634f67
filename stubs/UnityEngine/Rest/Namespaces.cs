// Stand-ins for engine namespaces that src/ imports with a using directive and uses nothing of.
// A namespace is only seen from another assembly through a public type in it, so each holds one
// small enum of the real namespace.
namespace UnityEngine.iOS
{
	public enum DeviceGeneration
	{
		Unknown = 0
	}
}

namespace UnityEngine.SocialPlatforms
{
	public enum UserScope
	{
		Global = 0
	}
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult
	{
		Ok = 0
	}
}

namespace UnityEngine.Networking
{
	public enum QosType
	{
		Reliable = 0
	}
}
