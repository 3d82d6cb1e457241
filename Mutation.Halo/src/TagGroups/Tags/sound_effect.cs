/*
 * Describes the sound effect template tag as a tree of plain data classes. The root,
 * sound_effect_template_block, is the only class here with a TagGroupDefinition and the only one
 * that derives from TagInstance. It holds three tag_block lists whose element types are the other
 * classes, so every other class is reached only through the root. Templates carry their own
 * parameter lists, and platform collections hold platform templates, which in turn hold value
 * components. Every list and nested struct is created in its field initializer, so a new tree has
 * empty blocks and fresh objects rather than nulls.
 */
using System;

namespace Mutation.Halo.TagGroups.Tags
{
	/// <summary>
	/// The TagBlockDefinition repeats the three sizes and the version given in
	/// TagGroupDefinition, so when either attribute is edited the other
	/// should be changed to match.
	/// </summary>
	[global::Mutation.Halo.TagGroups.Attributes.TagGroupDefinition(28, 152, 40, 1, "<fx>", "", "sound_effect_template")]
	[global::Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(28, 152, 40, 1, 4, 1)]
	public class sound_effect_template_block : TagInstance
	{
		/// <summary>
		/// Starts at string_id zero through an explicit cast from int. Every string_id field in
		/// this file is initialized the same way.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "input effect name")]
		public global::Mutation.Halo.TagGroups.FieldTypes.string_id input_effect_name = (global::Mutation.Halo.TagGroups.FieldTypes.string_id)0;

		/// <summary>
		/// Each element of this list carries its own flags, DSP effect name and parameter list, so
		/// parameters belong to a single template and not to the tag as a whole.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "template collection")]
		public global::Mutation.Halo.TagGroups.FieldTypes.tag_block<sound_effect_templates_block> template_collection = new global::Mutation.Halo.TagGroups.FieldTypes.tag_block<sound_effect_templates_block>();

		/// <summary>
		/// Each element pairs a time period and a DSP effect name with one mapping function.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "additional sound inputs")]
		public global::Mutation.Halo.TagGroups.FieldTypes.tag_block<sound_effect_template_additional_sound_input_block> additional_sound_inputs = new global::Mutation.Halo.TagGroups.FieldTypes.tag_block<sound_effect_template_additional_sound_input_block>();

		/// <summary>
		/// This list nests two levels deep: each collection element holds platform templates, and
		/// each of those holds its own list of components.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "platform sound effect template collection")]
		public global::Mutation.Halo.TagGroups.FieldTypes.tag_block<platform_sound_effect_template_collection_block> platform_sound_effect_template_collection = new global::Mutation.Halo.TagGroups.FieldTypes.tag_block<platform_sound_effect_template_collection_block>();

		/// <summary>
		/// Empty body: every default comes from the field initializers, which C# runs before the
		/// constructor body.
		/// </summary>
		public sound_effect_template_block()
		{
		}
	}
	/// <summary>
	/// Element type of template_collection on the root. Apart from the two unlabeled shorts, the
	/// fixed Explanation and the padding-free layout, each field here is labeled for the editor.
	/// </summary>
	[global::Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(28, 152, 44, 0, 4, 8)]
	public class sound_effect_templates_block
	{
		/// <summary>
		/// The flags are stored as a 32-bit uint, and the values combine with OR, so a template
		/// with both options set holds 3.
		/// </summary>
		[Flags]
		public enum b_flags : uint
		{
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "use high level parameters")]
			use_high_level_parameters = 1u,
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "custom parameters")]
			custom_parameters = 2u
		}

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "flags")]
		public b_flags flags;

		/// <summary>
		/// This short and the next one have no EditorMarkUp, so the editor has no label text for
		/// them. They still take their place between flags and dsp_effect, so removing or retyping
		/// either one would shift every field declared after them.
		/// </summary>
		public short _noNameField0;

		public short _noNameField1;

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "dsp effect")]
		public global::Mutation.Halo.TagGroups.FieldTypes.string_id dsp_effect = (global::Mutation.Halo.TagGroups.FieldTypes.string_id)0;

		/// <summary>
		/// The heading and the text are fixed in the initializer rather than read from a tag. No
		/// EditorMarkUp is attached to this field.
		/// </summary>
		public global::Mutation.Halo.TagGroups.FieldTypes.Explanation _explanationField0 = new global::Mutation.Halo.TagGroups.FieldTypes.Explanation("WARNING", "DON\'T MODIFY THIS TAG UNLESS YOU KNOW WHAT YOU ARE DOING");

		/// <summary>
		/// Despite its label, this field is not the fixed Explanation above. It is a TagData value
		/// that starts empty, and the numbers in its TagData attribute apply to it.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "explanation")]
		[global::Mutation.Halo.TagGroups.Attributes.TagData(65536, 4, "64*k_kilo")]
		public global::Mutation.Halo.TagGroups.FieldTypes.TagData explanation = new global::Mutation.Halo.TagGroups.FieldTypes.TagData();

		/// <summary>
		/// The parameters of this one template. The list starts empty, so a template can exist with
		/// no parameters.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "parameters")]
		public global::Mutation.Halo.TagGroups.FieldTypes.tag_block<sound_effect_template_parameter_block> parameters = new global::Mutation.Halo.TagGroups.FieldTypes.tag_block<sound_effect_template_parameter_block>();

		public sound_effect_templates_block()
		{
		}
	}
	/// <summary>
	/// One tunable parameter of a template. Because type and flags both have short as their
	/// underlying type, together they take four bytes ahead of the int hardware_offset.
	/// </summary>
	[global::Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(36, 160, 40, 0, 4, 128)]
	public class sound_effect_template_parameter_block
	{
		/// <summary>
		/// The values are implicit: integer is 0, real is 1 and filter_type is 2. Inserting a
		/// member before the end would renumber every member after it and change how stored values
		/// are read.
		/// </summary>
		public enum e_type : short
		{
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "integer")]
			integer,
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "real")]
			real,
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "filter type")]
			filter_type
		}

		/// <summary>
		/// Flags backed by a short, with one named bit. A stored 1 means expose_as_function, and 0
		/// means no flag is set.
		/// </summary>
		[Flags]
		public enum b_flags : short
		{
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "expose as function")]
			expose_as_function = 1
		}

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "type")]
		public e_type type;

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "flags")]
		public b_flags flags;

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "hardware offset")]
		public int hardware_offset;

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "default enum integer value")]
		public int default_enum_integer_value;

		/// <summary>
		/// The default, minimum and maximum are three independent floats. Nothing in this class
		/// orders them or clamps the default into the range.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "default scalar value")]
		public float default_scalar_value;

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "minimum scalar value")]
		public float minimum_scalar_value;

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "maximum scalar value")]
		public float maximum_scalar_value;

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "name")]
		public global::Mutation.Halo.TagGroups.FieldTypes.string_id name = (global::Mutation.Halo.TagGroups.FieldTypes.string_id)0;

		/// <summary>
		/// A single nested mapping_function_block object, not a tag_block list, so every parameter
		/// has exactly one default function. It is never null after construction.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "default function")]
		[global::Mutation.Halo.TagGroups.Attributes.TagStruct("MAPP")]
		public mapping_function_block default_function1 = new mapping_function_block();

		public sound_effect_template_parameter_block()
		{
		}
	}
	/// <summary>
	/// Element type of additional_sound_inputs on the root.
	/// </summary>
	[global::Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(16, 140, 20, 0, 4, 1)]
	public class sound_effect_template_additional_sound_input_block
	{
		/// <summary>
		/// The markup gives seconds as the unit. The value is a plain float and is not
		/// range-checked here.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "time period", " seconds")]
		public float time_period;

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "dsp effect")]
		public global::Mutation.Halo.TagGroups.FieldTypes.string_id dsp_effect = (global::Mutation.Halo.TagGroups.FieldTypes.string_id)0;

		/// <summary>
		/// Like default_function1 in the parameter block, this is one embedded mapping function per
		/// element that is created up front.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "low frequency sound")]
		[global::Mutation.Halo.TagGroups.Attributes.TagStruct("MAPP")]
		public mapping_function_block low_frequency_sound1 = new mapping_function_block();

		public sound_effect_template_additional_sound_input_block()
		{
		}
	}
	/// <summary>
	/// Element type of the root's platform collection list. The nested platform_effect_templates
	/// list is declared before the input name, and that declaration order is kept in the layout.
	/// </summary>
	[global::Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(12, 136, 16, 0, 4, 1)]
	public class platform_sound_effect_template_collection_block
	{
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "platform effect templates")]
		public global::Mutation.Halo.TagGroups.FieldTypes.tag_block<platform_sound_effect_template_block> platform_effect_templates = new global::Mutation.Halo.TagGroups.FieldTypes.tag_block<platform_sound_effect_template_block>();

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "input dsp effect name")]
		public global::Mutation.Halo.TagGroups.FieldTypes.string_id input_dsp_effect_name = (global::Mutation.Halo.TagGroups.FieldTypes.string_id)0;

		public platform_sound_effect_template_collection_block()
		{
		}
	}
	/// <summary>
	/// One platform template. Its string_id and its components list are separated by twelve bytes
	/// of padding.
	/// </summary>
	[global::Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(24, 148, 28, 0, 4, 8)]
	public class platform_sound_effect_template_block
	{
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "input dsp effect name")]
		public global::Mutation.Halo.TagGroups.FieldTypes.string_id input_dsp_effect_name = (global::Mutation.Halo.TagGroups.FieldTypes.string_id)0;

		/// <summary>
		/// The array length must equal PaddingSize, here 12 for both. If they differ, the attribute
		/// and the actual data no longer describe the same span.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.Padding(global::Mutation.Halo.TagGroups.Attributes.PaddingType.Padding, 12)]
		public byte[] _padding0 = new byte[12];

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "components")]
		public global::Mutation.Halo.TagGroups.FieldTypes.tag_block<platform_sound_effect_template_component_block> components = new global::Mutation.Halo.TagGroups.FieldTypes.tag_block<platform_sound_effect_template_component_block>();

		public platform_sound_effect_template_block()
		{
		}
	}
	/// <summary>
	/// One value component with four fields, each four bytes wide: an int-backed enum followed by
	/// three floats.
	/// </summary>
	[global::Mutation.Halo.TagGroups.Attributes.TagBlockDefinition(16, 16, 16, 0, 4, 16)]
	public class platform_sound_effect_template_component_block
	{
		/// <summary>
		/// The underlying type is int, so this enum takes four bytes. The implicit values are zero
		/// 0, time 1, scale 2 and rolloff 3.
		/// </summary>
		public enum e_value_type : int
		{
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "zero")]
			zero,
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "time")]
			time,
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "scale")]
			scale,
			[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "rolloff")]
			rolloff
		}

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "value type")]
		public e_value_type value_type;

		/// <summary>
		/// The default, minimum and maximum are separate floats. The class does not check that the
		/// default lies between the minimum and the maximum.
		/// </summary>
		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "default value")]
		public float default_value;

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "minimum value")]
		public float minimum_value;

		[global::Mutation.Halo.TagGroups.Attributes.EditorMarkUp(global::Mutation.Halo.TagGroups.Attributes.EditorMarkUpFlags.None, "maximum value")]
		public float maximum_value;

		public platform_sound_effect_template_component_block()
		{
		}
	}
}
