/*
 * Comparison functions from NEVER at 512 to ALWAYS at 519, so subtracting 512 gives 0 to 7.
 */
namespace Mutation.Halo.TagGroups.Tags;

public enum D3DCMPFUNC : int
{
	D3DCMP_NEVER = 512,
	D3DCMP_LESS = 513,
	D3DCMP_EQUAL = 514,
	D3DCMP_LESSEQUAL = 515,
	D3DCMP_GREATER = 516,
	D3DCMP_NOTEQUAL = 517,
	D3DCMP_GREATEREQUAL = 518,
	D3DCMP_ALWAYS = 519
}
