// Stand-in for the AWS SDK for Unity (analytics): a service region, known by its system name.
using System.Collections.Generic;

namespace Amazon
{
	public class RegionEndpoint
	{
		private static readonly Dictionary<string, RegionEndpoint> regions = new Dictionary<string, RegionEndpoint>();

		public static readonly RegionEndpoint USEast1 = GetBySystemName("us-east-1");

		public string SystemName { get; private set; }

		private RegionEndpoint(string systemName)
		{
			SystemName = systemName;
		}

		public static RegionEndpoint GetBySystemName(string systemName)
		{
			RegionEndpoint region;
			if (!regions.TryGetValue(systemName, out region))
			{
				region = new RegionEndpoint(systemName);
				regions[systemName] = region;
			}
			return region;
		}

		public override string ToString()
		{
			return SystemName;
		}
	}
}
