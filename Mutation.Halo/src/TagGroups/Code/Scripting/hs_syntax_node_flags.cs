/*
 * Single-bit node flags with values 1, 2 and 4, which can be combined with OR.
 */
namespace Mutation.Halo.TagGroups.Code.Scripting;

public enum hs_syntax_node_flags
{
	_hs_syntax_node_primitive_bit = 1 << 0,
	_hs_syntax_node_script_bit = 1 << 1,
	_hs_syntax_node_variable_bit = 1 << 2
};
