/*
 * Icon glyph codes in the Unicode Private Use Area, starting at U+E000 with one code per named
 * action.
 */
using System.Numerics;

namespace Mutation.Halo.Rendering.UI;

public enum PrometheusUIIcons : ushort
{
	Copy = 0xE000,
	Paste = 0xE001,
	Delete = 0xE002,
	New = 0xE003,
	Edit = 0xE004,
	Search = 0xE005,
	Compile = 0xE006,
	Scenario = 0xE007
}
