// Stand-in for UnityEngine.SystemInfo: a fixed mid-range Android phone, so the game's device checks
// give the same answer on every machine. deviceUniqueIdentifier is stable: 32 hex digits hashed from
// the environment variable UNITY_DEVICE_ID if set (so two players on one machine can differ), else
// from the machine and user name. It does not change when the prefs are wiped, as on a phone.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class SystemInfo
	{
		static string id;

		public static string deviceUniqueIdentifier
		{
			get
			{
				if (id == null)
				{
					string seed = Environment.GetEnvironmentVariable("UNITY_DEVICE_ID");
					if (string.IsNullOrEmpty(seed))
						seed = Environment.MachineName + "/" + Environment.UserName;
					byte[] h = MD5.HashData(Encoding.UTF8.GetBytes(seed));
					id = Convert.ToHexString(h).ToLowerInvariant();
				}
				return id;
			}
		}

		public static string deviceModel { get { return "Stand-in Android phone"; } }
		public static string operatingSystem { get { return "Android OS 9 / API-28"; } }
		public static int processorCount { get { return 8; } }
		public static int systemMemorySize { get { return 4096; } }
		public static int graphicsMemorySize { get { return 1024; } }
		public static int graphicsShaderLevel { get { return 50; } }
	}
}
