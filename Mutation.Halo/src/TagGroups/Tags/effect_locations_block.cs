/*
 * Names one effect location by a string_id marker and carries explanation text about special
 * marker names; the marker name also labels the element.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    [TagBlockDefinition(4, 128, 4, 0, 4, 32)]
    public class effect_locations_block
	{
        #region Fields
        [EditorMarkUp(EditorMarkUpFlags.BlockName, "marker name", "", "", "")]
        public string_id marker_name;

		/// <summary>
		/// The text lists reserved names (replace, gravity, up, normal, forward, backward,
		/// reflection, root, impact) usable besides render-model markers; it states that gravity
		/// and up are always supplied while normal, forward, backward and reflection are supplied
		/// only for collision effects.
		/// </summary>
		public Explanation _explanationField0 = new Explanation("MARKER NAMES", "In addition to the marker in the render model there are several special marker names:\n\nreplace\nReplace allows you to use the same effect with different markers. Damage transition effects support this for example.\n\ngravity, up\nThe direction of gravity (down) and the opposite direction (up).  Always supplied\n\nnormal\nVector pointing directly away from the surface you collided with. Supplied for effects from collision.\n\nforward\nThe 'negative incident' vector i.e. the direction the object is moving in. Most commonly used to generated decals. Supplied for effects from collision.\n\nbackward\nThe 'incident' vector i.e. the opposite of the direction the object is moving in. Supplied for effects from collision.\n\nreflection\nThe way the effect would reflect off the surface it hit. Supplied for effects from collision.\n\nroot\nThe object root (pivot). These can used for all effects which are associated with an object.\n\nimpact\nThe location of a havok impact.\n\n");
		#endregion
    }
}
