/*
 * Blend operations. They are declared out of numeric order, since MIN (32775) follows SUBTRACT
 * (32778).
 */
namespace Mutation.Halo.TagGroups.Tags;

public enum D3DBLENDOP : int
{
	D3DBLENDOP_ADD = 32774,
	D3DBLENDOP_SUBTRACT = 32778,
	D3DBLENDOP_REVSUBTRACT = 32779,
	D3DBLENDOP_MIN = 32775,
	D3DBLENDOP_MAX = 32776,
	D3DBLENDOP_ADDSIGNED = 61446,
	D3DBLENDOP_REVSUBTRACTSIGNED = 61445
}
