/*
 * The winding treated as front-facing: 2304 is clockwise and 2305 is counterclockwise.
 */
namespace Mutation.Halo.TagGroups.Tags;

public enum D3DFRONT : int
{
	D3DFRONT_CW = 2304,
	D3DFRONT_CCW = 2305
}
