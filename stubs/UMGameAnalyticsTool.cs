// Stand-in for the analytics plugin class that hands the Android agent to the analytics service:
// plain, as the service is not here.
using UnityEngine;

namespace UMGameAnalyticsLibForAndroid
{
	public class UMGameAnalyticsTool
	{
		public static void Init(AndroidJavaClass agent) { }
	}
}
