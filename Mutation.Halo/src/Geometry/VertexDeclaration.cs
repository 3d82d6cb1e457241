/*
 * Describes vertex layouts as ordered lists of vertex elements and works out two byte totals for
 * each list when it is built. The constructor walks the elements once. It adds each element's Size
 * to Stride unless that element is marked fake, and adds its FixedSize to FixedStride unless its
 * register is va_skip; the two filters are independent of each other. A static table pairs each
 * register alias with a Direct3D 11 semantic name and index. A static array holds the built-in
 * layouts, and each entry's position in it equals the number in its trailing comment.
 */
using System.Collections.Generic;

namespace Mutation.Halo.Geometry {
	/// <summary>
	/// One vertex layout: the elements in the order given, plus two totals computed once in the
	/// constructor and never recomputed. All three properties have private setters, so only code
	/// inside this class can assign them.
	/// </summary>
	public class VertexDeclaration {
		/// <summary>
		/// Holds the very array passed to the constructor, not a copy, since arrays are reference
		/// types. With params this is either the caller's own array or the one the compiler builds
		/// from the listed arguments. Changing its slots later changes what Elements returns, but
		/// Stride and FixedStride keep the values summed at construction.
		/// </summary>
		public VertexElement[] Elements { get; private set; }
		/// <summary>
		/// Sum of Size over every element whose FakeElement is false. A fake element stays in
		/// Elements but adds nothing here. For an empty declaration such as entry 0 of the built-in
		/// array, this stays 0.
		/// </summary>
		public int Stride { get; private set; }
		/// <summary>
		/// Sum of FixedSize over every element whose InputRegister is not va_skip. It does not
		/// depend on FakeElement, so a fake element with a real register still counts here, while a
		/// va_skip element that is not fake counts toward Stride but not toward this total.
		/// </summary>
		public int FixedStride { get; private set; }
		/// <summary>
		/// Called with no arguments, the params array is empty, the loop runs zero times and both
		/// totals stay 0. Passing an explicit null array stores null and then throws
		/// NullReferenceException when the loop reads Elements.Length. Element order does not
		/// affect either sum, but it is kept in Elements for code that reads the layout in
		/// sequence.
		/// </summary>
		public VertexDeclaration(params VertexElement[] elements) {
			// Assigned before the loop because the loop reads Elements rather than the parameter.
			// Both totals start from the default int value of 0, so the += steps below give plain
			// sums without any separate reset.
			Elements = elements;
			// Visits each element once and applies the two tests separately, so one element can
			// add to both totals, to one of them, or to neither, for example a fake va_skip
			// element.
			for (int i = 0; i < Elements.Length; i++) {
				// Only the fake flag decides whether Size is counted. In the built-in array, entry
				// 53 is the only element built with a third constructor argument (true), on its
				// trailing va_secondary_texcoord element. Whatever that argument sets, the Stride
				// of that declaration sums Size over those of its four elements that are not fake.
				if (!Elements[i].FakeElement) {
					// Adds this element's own Size. The value comes from VertexElement, and
					// nothing here checks it or caps the total.
					Stride += Elements[i].Size;
				}
				// Compares the register alias, not the format, so a va_skip element is left out of
				// FixedStride whatever its format is. Built-in entry 7 has five elements, two of
				// them va_skip. Its FixedStride is therefore FixedSize(position) +
				// FixedSize(node_indices) + FixedSize(node_weights). Its Stride, if none of the
				// five is fake, adds up all five Size values, including both skips.
				if (Elements[i].InputRegister != VertexInputRegisterAlias.va_skip) {
					// Uses FixedSize rather than Size, so the two totals can differ even when no
					// element is skipped or fake. That happens whenever an element's FixedSize and
					// Size are not equal.
					FixedStride += Elements[i].FixedSize;
				}
			}
		}
		/// <summary>
		/// Maps each register alias to a Direct3D 11 input element semantic, given as a name and a
		/// semantic index. Names that repeat are told apart by the index: TEXCOORD runs from 0 to 7
		/// across eight aliases, COLOR from 0 to 2, and POSITION, BLENDINDICES, BLENDWEIGHT and
		/// BINORMAL each use indices 0 and 1. Apart from va_skip, no two aliases share a name and
		/// index pair. Every alias used in the built-in declarations has an entry here. The
		/// collection initializer calls Add, so a duplicate key would throw ArgumentException while
		/// the class is being initialized, which then surfaces as TypeInitializationException on
		/// first use of the class. An alias with no entry cannot be found through the indexer and
		/// makes it throw KeyNotFoundException.
		/// </summary>
		public static readonly Dictionary<VertexInputRegisterAlias, (string, int)> VertexRegisterSemantics = new Dictionary<VertexInputRegisterAlias, (string, int)>() {
			// Pairs up vertex element register names with Direct3D11 vertex input element semantics
			{ VertexInputRegisterAlias.va_position, ("POSITION", 0) },
			{ VertexInputRegisterAlias.va_node_indices, ("BLENDINDICES", 0) },
			{ VertexInputRegisterAlias.va_node_weights, ("BLENDWEIGHT", 0) },
			{ VertexInputRegisterAlias.va_texcoord, ("TEXCOORD", 0) },
			{ VertexInputRegisterAlias.va_normal, ("NORMAL", 0) },
			{ VertexInputRegisterAlias.va_binormal, ("BINORMAL", 0) },
			{ VertexInputRegisterAlias.va_tangent, ("TANGENT", 0) },
			{ VertexInputRegisterAlias.va_anisotropic_binormal, ("BINORMAL", 1) },
			{ VertexInputRegisterAlias.va_incident_radiosity, ("COLOR", 1) },
			{ VertexInputRegisterAlias.va_secondary_texcoord, ("TEXCOORD", 1) },
			{ VertexInputRegisterAlias.va_isq_secondary_position, ("POSITION", 1) },
			{ VertexInputRegisterAlias.va_isq_secondary_node_indices, ("BLENDINDICES", 1) },
			{ VertexInputRegisterAlias.va_isq_secondary_node_weights, ("BLENDWEIGHT", 1) },
			{ VertexInputRegisterAlias.va_isq_select, ("TEXCOORD", 2) },
			{ VertexInputRegisterAlias.va_color, ("COLOR", 0) },
			{ VertexInputRegisterAlias.va_tint_factor, ("COLOR", 2) },
			{ VertexInputRegisterAlias.va_dsq_plane, ("TEXCOORD", 3) },
			{ VertexInputRegisterAlias.va_billboard_offset, ("TEXCOORD", 4) },
			{ VertexInputRegisterAlias.va_billboard_axis, ("TEXCOORD", 5) },
			{ VertexInputRegisterAlias.va_pca_cluster_id, ("TEXCOORD", 6) },
			{ VertexInputRegisterAlias.va_pca_weights, ("TEXCOORD", 7) },
			{ VertexInputRegisterAlias.va_skip, ("", 0) },
		};
		/// <summary>
		/// The built-in layouts, 63 in all: an empty declaration at index 0, then entries 1 through
		/// 62. Each entry sits at the index written in its comment, so an index read elsewhere can
		/// select a layout directly here, and inserting or removing an entry would shift every
		/// later index. All of them are built during static initialization, and each one's Stride
		/// and FixedStride are computed then. Entries 50, 59 and 60 list the same elements in the
		/// same order, and so do 51 and 61, so matching a layout by its contents will not yield a
		/// single index. The readonly modifier only stops the array reference from being replaced:
		/// its slots, and each declaration's Elements array, can still be written.
		/// </summary>
		public static readonly VertexDeclaration[] BuiltInVertexDeclarations = new VertexDeclaration[] {
			new VertexDeclaration(),
			new VertexDeclaration( // 1
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3)
			),
			new VertexDeclaration( // 2
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_NORMSHORT3)
			),
			new VertexDeclaration( // 3
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_node_indices, VertexElementFormat.D3DVSDT_PBYTE1),
				new VertexElement(VertexInputRegisterAlias.va_skip, VertexElementFormat.D3DVSDT_FLOAT4)
			),
			new VertexDeclaration( // 4
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_NORMSHORT3),
				new VertexElement(VertexInputRegisterAlias.va_node_indices, VertexElementFormat.D3DVSDT_PBYTE1),
				new VertexElement(VertexInputRegisterAlias.va_skip, VertexElementFormat.D3DVSDT_FLOAT2)
			),
			new VertexDeclaration( // 5
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_node_indices, VertexElementFormat.D3DVSDT_PBYTE2),
				new VertexElement(VertexInputRegisterAlias.va_node_weights, VertexElementFormat.D3DVSDT_PBYTE2)
			),
			new VertexDeclaration( // 6
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_NORMSHORT3),
				new VertexElement(VertexInputRegisterAlias.va_skip, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_node_indices, VertexElementFormat.D3DVSDT_PBYTE2),
				new VertexElement(VertexInputRegisterAlias.va_node_weights, VertexElementFormat.D3DVSDT_PBYTE2)
			),
			new VertexDeclaration( // 7 
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_node_indices, VertexElementFormat.D3DVSDT_PBYTE3),
				new VertexElement(VertexInputRegisterAlias.va_skip, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_node_weights, VertexElementFormat.D3DVSDT_PBYTE3),
				new VertexElement(VertexInputRegisterAlias.va_skip, VertexElementFormat.D3DVSDT_FLOAT2)
			),
			new VertexDeclaration( // 8
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_NORMSHORT3),
				new VertexElement(VertexInputRegisterAlias.va_node_indices, VertexElementFormat.D3DVSDT_PBYTE3),
				new VertexElement(VertexInputRegisterAlias.va_node_weights, VertexElementFormat.D3DVSDT_PBYTE3)
			),
			new VertexDeclaration( // 9 
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_node_indices, VertexElementFormat.D3DVSDT_PBYTE4),
				new VertexElement(VertexInputRegisterAlias.va_node_weights, VertexElementFormat.D3DVSDT_PBYTE4)
			),
			new VertexDeclaration( // 10
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_NORMSHORT3),
				new VertexElement(VertexInputRegisterAlias.va_skip, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_node_indices, VertexElementFormat.D3DVSDT_PBYTE4),
				new VertexElement(VertexInputRegisterAlias.va_node_weights, VertexElementFormat.D3DVSDT_PBYTE4)
			),
			new VertexDeclaration( // 11
				new VertexElement(VertexInputRegisterAlias.va_node_indices, VertexElementFormat.D3DVSDT_PBYTE1)
			),
			new VertexDeclaration( // 12
				new VertexElement(VertexInputRegisterAlias.va_node_indices, VertexElementFormat.D3DVSDT_PBYTE2),
				new VertexElement(VertexInputRegisterAlias.va_node_weights, VertexElementFormat.D3DVSDT_PBYTE2)
			),
			new VertexDeclaration( // 13
				new VertexElement(VertexInputRegisterAlias.va_node_indices, VertexElementFormat.D3DVSDT_PBYTE3),
				new VertexElement(VertexInputRegisterAlias.va_node_weights, VertexElementFormat.D3DVSDT_PBYTE3)
			),
			new VertexDeclaration( // 14
				new VertexElement(VertexInputRegisterAlias.va_node_indices, VertexElementFormat.D3DVSDT_PBYTE4),
				new VertexElement(VertexInputRegisterAlias.va_node_weights, VertexElementFormat.D3DVSDT_PBYTE4)
			),
			new VertexDeclaration( // 15
				new VertexElement(VertexInputRegisterAlias.va_isq_secondary_position, VertexElementFormat.D3DVSDT_FLOAT3)
			),
			new VertexDeclaration( // 16
				new VertexElement(VertexInputRegisterAlias.va_isq_secondary_position, VertexElementFormat.D3DVSDT_NORMSHORT3)
			),
			new VertexDeclaration( // 17
				new VertexElement(VertexInputRegisterAlias.va_isq_secondary_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_isq_secondary_node_indices, VertexElementFormat.D3DVSDT_PBYTE1),
				new VertexElement(VertexInputRegisterAlias.va_skip, VertexElementFormat.D3DVSDT_FLOAT4)
			),
			new VertexDeclaration( // 18
				new VertexElement(VertexInputRegisterAlias.va_isq_secondary_position, VertexElementFormat.D3DVSDT_NORMSHORT3),
				new VertexElement(VertexInputRegisterAlias.va_isq_secondary_node_indices, VertexElementFormat.D3DVSDT_PBYTE1),
				new VertexElement(VertexInputRegisterAlias.va_skip, VertexElementFormat.D3DVSDT_FLOAT2)
			),
			new VertexDeclaration( // 19
				new VertexElement(VertexInputRegisterAlias.va_isq_select, VertexElementFormat.D3DVSDT_PBYTE1)
			),
			new VertexDeclaration( // 20
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_skip, VertexElementFormat.D3DVSDT_PBYTE1),
				new VertexElement(VertexInputRegisterAlias.va_dsq_plane, VertexElementFormat.D3DVSDT_FLOAT4)
			),
			new VertexDeclaration( // 21
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_NORMSHORT3),
				new VertexElement(VertexInputRegisterAlias.va_skip, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_dsq_plane, VertexElementFormat.D3DVSDT_NORMSHORT4)
			),
			new VertexDeclaration( // 22
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_node_indices, VertexElementFormat.D3DVSDT_PBYTE1),
				new VertexElement(VertexInputRegisterAlias.va_skip, VertexElementFormat.D3DVSDT_FLOAT4),
				new VertexElement(VertexInputRegisterAlias.va_dsq_plane, VertexElementFormat.D3DVSDT_FLOAT4)
			),
			new VertexDeclaration( // 23
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_NORMSHORT3),
				new VertexElement(VertexInputRegisterAlias.va_node_indices, VertexElementFormat.D3DVSDT_PBYTE1),
				new VertexElement(VertexInputRegisterAlias.va_skip, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_dsq_plane, VertexElementFormat.D3DVSDT_NORMSHORT4)
			),
			new VertexDeclaration( // 24
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT2)
			),
			new VertexDeclaration( // 25
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_NORMSHORT2)
			),
			new VertexDeclaration( // 26
				new VertexElement(VertexInputRegisterAlias.va_normal, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_binormal, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_tangent, VertexElementFormat.D3DVSDT_FLOAT3)
			),
			new VertexDeclaration( // 27
				new VertexElement(VertexInputRegisterAlias.va_normal, VertexElementFormat.D3DVSDT_NORMPACKED3),
				new VertexElement(VertexInputRegisterAlias.va_binormal, VertexElementFormat.D3DVSDT_NORMPACKED3),
				new VertexElement(VertexInputRegisterAlias.va_tangent, VertexElementFormat.D3DVSDT_NORMPACKED3)
			),
			new VertexDeclaration( // 28
				new VertexElement(VertexInputRegisterAlias.va_anisotropic_binormal, VertexElementFormat.D3DVSDT_FLOAT3)
			),
			new VertexDeclaration( // 29
				new VertexElement(VertexInputRegisterAlias.va_anisotropic_binormal, VertexElementFormat.D3DVSDT_NORMPACKED3)
			),
			new VertexDeclaration( // 30
				new VertexElement(VertexInputRegisterAlias.va_secondary_texcoord, VertexElementFormat.D3DVSDT_FLOAT2)
			),
			new VertexDeclaration( // 31
				new VertexElement(VertexInputRegisterAlias.va_secondary_texcoord, VertexElementFormat.D3DVSDT_NORMSHORT2)
			),
			new VertexDeclaration( // 32
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_normal, VertexElementFormat.D3DVSDT_NORMPACKED3)
			),
			new VertexDeclaration( // 33
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_NORMSHORT2),
				new VertexElement(VertexInputRegisterAlias.va_normal, VertexElementFormat.D3DVSDT_NORMPACKED3)
			),
			new VertexDeclaration( // 34
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_normal, VertexElementFormat.D3DVSDT_NORMPACKED3),
				new VertexElement(VertexInputRegisterAlias.va_binormal, VertexElementFormat.D3DVSDT_NORMPACKED3),
				new VertexElement(VertexInputRegisterAlias.va_tangent, VertexElementFormat.D3DVSDT_NORMPACKED3)
			),
			new VertexDeclaration( // 35
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_NORMSHORT2),
				new VertexElement(VertexInputRegisterAlias.va_normal, VertexElementFormat.D3DVSDT_NORMPACKED3),
				new VertexElement(VertexInputRegisterAlias.va_binormal, VertexElementFormat.D3DVSDT_NORMPACKED3),
				new VertexElement(VertexInputRegisterAlias.va_tangent, VertexElementFormat.D3DVSDT_NORMPACKED3)
			),
			new VertexDeclaration( // 36
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_color, VertexElementFormat.D3DVSDT_D3DCOLOR)
			),
			new VertexDeclaration( // 37
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT4),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_color, VertexElementFormat.D3DVSDT_D3DCOLOR)
			),
			new VertexDeclaration( // 38
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT4),
				new VertexElement(VertexInputRegisterAlias.va_node_indices, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_node_weights, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_normal, VertexElementFormat.D3DVSDT_FLOAT2)
			),
			new VertexDeclaration( // 39
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_NORMSHORT2),
				new VertexElement(VertexInputRegisterAlias.va_color, VertexElementFormat.D3DVSDT_D3DCOLOR)
			),
			new VertexDeclaration( // 40
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_color, VertexElementFormat.D3DVSDT_D3DCOLOR)
			),
			new VertexDeclaration( // 41
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_color, VertexElementFormat.D3DVSDT_D3DCOLOR)
			),
			new VertexDeclaration( // 42
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT4),
				new VertexElement(VertexInputRegisterAlias.va_node_indices, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_node_weights, VertexElementFormat.D3DVSDT_FLOAT1),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT4),
				new VertexElement(VertexInputRegisterAlias.va_normal, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_binormal, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_tangent, VertexElementFormat.D3DVSDT_FLOAT4),
				new VertexElement(VertexInputRegisterAlias.va_anisotropic_binormal, VertexElementFormat.D3DVSDT_FLOAT4),
				new VertexElement(VertexInputRegisterAlias.va_secondary_texcoord, VertexElementFormat.D3DVSDT_D3DCOLOR)
			),
			new VertexDeclaration( // 43
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_SHORT4)
			),
			new VertexDeclaration( // 44
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_color, VertexElementFormat.D3DVSDT_D3DCOLOR)
			),
			new VertexDeclaration( // 45
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_NORMPACKED3)
			),
			new VertexDeclaration( // 46
				new VertexElement(VertexInputRegisterAlias.va_color, VertexElementFormat.D3DVSDT_D3DCOLOR)
			),
			new VertexDeclaration( // 47
				new VertexElement(VertexInputRegisterAlias.va_color, VertexElementFormat.D3DVSDT_PBYTE3)
			),
			new VertexDeclaration( // 48
				new VertexElement(VertexInputRegisterAlias.va_incident_radiosity, VertexElementFormat.D3DVSDT_NORMPACKED3)
			),
			new VertexDeclaration( // 49
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT4),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_color, VertexElementFormat.D3DVSDT_D3DCOLOR),
				new VertexElement(VertexInputRegisterAlias.va_tint_factor, VertexElementFormat.D3DVSDT_FLOAT2)
			),
			new VertexDeclaration( // 50
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_normal, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_tangent, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_binormal, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT2)
			),
			new VertexDeclaration( // 51
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_normal, VertexElementFormat.D3DVSDT_NORMPACKED3),
				new VertexElement(VertexInputRegisterAlias.va_tangent, VertexElementFormat.D3DVSDT_NORMPACKED3),
				new VertexElement(VertexInputRegisterAlias.va_binormal, VertexElementFormat.D3DVSDT_NORMPACKED3),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT2)
			),
			new VertexDeclaration( // 52
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_secondary_texcoord, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_color, VertexElementFormat.D3DVSDT_D3DCOLOR)
			),
			new VertexDeclaration( // 53
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_NORMSHORT2),
				new VertexElement(VertexInputRegisterAlias.va_color, VertexElementFormat.D3DVSDT_D3DCOLOR),
				new VertexElement(VertexInputRegisterAlias.va_secondary_texcoord, VertexElementFormat.D3DVSDT_FLOAT2, true)
			),
			new VertexDeclaration( // 54
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_billboard_offset, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_billboard_axis, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_color, VertexElementFormat.D3DVSDT_D3DCOLOR)
			),
			new VertexDeclaration( // 55
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_billboard_offset, VertexElementFormat.D3DVSDT_NORMPACKED3),
				new VertexElement(VertexInputRegisterAlias.va_billboard_axis, VertexElementFormat.D3DVSDT_NORMPACKED3),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_NORMSHORT2),
				new VertexElement(VertexInputRegisterAlias.va_color, VertexElementFormat.D3DVSDT_D3DCOLOR)
			),
			new VertexDeclaration( // 56
				new VertexElement(VertexInputRegisterAlias.va_pca_cluster_id, VertexElementFormat.D3DVSDT_FLOAT1),
				new VertexElement(VertexInputRegisterAlias.va_pca_weights, VertexElementFormat.D3DVSDT_FLOAT4)
			),
			new VertexDeclaration( // 57
				new VertexElement(VertexInputRegisterAlias.va_pca_cluster_id, VertexElementFormat.D3DVSDT_SHORT1),
				new VertexElement(VertexInputRegisterAlias.va_pca_weights, VertexElementFormat.D3DVSDT_NORMSHORT4)
			),
			new VertexDeclaration( // 58
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_node_indices, VertexElementFormat.D3DVSDT_FLOAT2),
				new VertexElement(VertexInputRegisterAlias.va_binormal, VertexElementFormat.D3DVSDT_D3DCOLOR)
			),
			new VertexDeclaration( // 59
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_normal, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_tangent, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_binormal, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT2)
			),
			new VertexDeclaration( // 60
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_normal, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_tangent, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_binormal, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT2)
			),
			new VertexDeclaration( // 61
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT3),
				new VertexElement(VertexInputRegisterAlias.va_normal, VertexElementFormat.D3DVSDT_NORMPACKED3),
				new VertexElement(VertexInputRegisterAlias.va_tangent, VertexElementFormat.D3DVSDT_NORMPACKED3),
				new VertexElement(VertexInputRegisterAlias.va_binormal, VertexElementFormat.D3DVSDT_NORMPACKED3),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT2)
			),
			new VertexDeclaration( // 62
				new VertexElement(VertexInputRegisterAlias.va_position, VertexElementFormat.D3DVSDT_FLOAT4),
				new VertexElement(VertexInputRegisterAlias.va_texcoord, VertexElementFormat.D3DVSDT_FLOAT2)
			),
		};
	}
}
