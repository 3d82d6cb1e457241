/*
 * MAC operations numbered 0 to 13; apart from nop and mov, these values differ from VSOpcode.
 */
namespace Mutation.Halo.TagGroups.Code.Rendering.shaders.JIT;

public enum MACInstruction : uint
{
	nop,
	mov,
	mul,
	add,
	mad,
	dp3,
	dph,
	dp4,
	dst,
	min,
	max,
	slt,
	sge,
	arl
}
