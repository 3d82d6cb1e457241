/*
 * Holds a read-only record of an object's data: a type tag showing how it was set, an offset point
 * and a radius, followed by two padding bytes.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;
using System.Windows.Forms;

namespace Mutation.Halo.TagGroups.Tags
{
	[TagBlockDefinition(20, 20, 20, 0, 4, 1)]
	public class model_object_data_block
	{
		/// <summary>
		/// Backed by a short, so the field is two bytes wide. Only 0, 1 and 2 have named members.
		/// </summary>
		public enum e_type : short
		{
			[EditorMarkUp(EditorMarkUpFlags.None, "not set", "", "", "")]
			not_set = 0,
			[EditorMarkUp(EditorMarkUpFlags.None, "user defined", "", "", "")]
			user_defined = 1,
			[EditorMarkUp(EditorMarkUpFlags.None, "auto generated", "", "", "")]
			auto_generated = 2
		}
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "type", "", "", "")]
		public e_type type;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "offset", "", "", "")]
		public RealPoint3d offset;
		[EditorMarkUp(EditorMarkUpFlags.ReadOnly, "radius", "", "", "")]
		public float radius;
		/// <summary>
		/// The array length must stay equal to the 2 given in the Padding attribute.
		/// </summary>
		[Padding(PaddingType.Padding, 2)]
		public byte[] _padding0 = new byte[2]; // Padding
	}
}
