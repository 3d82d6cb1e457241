using System;

namespace Mutation.Halo.Debugging
{
	[Flags]
	public enum DebugLogLevel
	{
		Info = 1,
		Warning = 2,
		Error = 4,
		Debug = 8
	}
}
