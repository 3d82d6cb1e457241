/*
 * Bit flags for log levels; the upper-case and other aliases reuse the Error, Info and Debug
 * values.
 */
using System;

namespace Mutation.Halo.Debugging
{
	[Flags]
	public enum DebugLogLevel
	{
		None = 0,
		Info = 1,
		Warning = 2,
		Error = 4,
		Debug = 8,

		Critical = Error,
		ERROR = Error,
		Fatal = Error,
		NOTICE = Info,
		Msg = Info,
		Verbose = Debug
	}
}
