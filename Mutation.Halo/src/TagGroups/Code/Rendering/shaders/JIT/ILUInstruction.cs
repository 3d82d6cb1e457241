/*
 * Instruction-unit operations, numbered 0 for nop through 7 for lit.
 */
namespace Mutation.Halo.TagGroups.Code.Rendering.shaders.JIT;

public enum ILUInstruction : uint
{
	nop,
	mov,
	rcp,
	rcc,
	rsq,
	expp,
	logp,
	lit,
}
