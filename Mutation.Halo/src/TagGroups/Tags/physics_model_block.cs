/*
 * Declares the top-level physics_model asset, group tag "phmo", as a sequence of attributed
 * fields. It holds a few editable scalars, a fixed run of padding bytes, many nested tag_block
 * lists and one raw TagData buffer. The lists hold shapes, constraints, regions, nodes, import
 * info and error reports. Each field's EditorMarkUp supplies the label shown to the user, an
 * optional hint, and whether the editor may change the value. Only the flags, mass, the two
 * deactivation scales and phantom types lack the ReadOnly flag. Every block list and the data
 * buffer start as empty instances, so a newly constructed tag has no null block members.
 */
using System;
using Mutation.Halo;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Attributes;
namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Carries both a group and a block definition and derives from TagInstance, whereas nested
    /// blocks such as inertial_matrix_block carry only a block definition and no base class.
    /// </summary>
    [TagGroupDefinition(0x110, 0x110, 0x18C, 0x2, "phmo", "", "physics_model")]
    [TagBlockDefinition(0x110, 0x110, 0x18C, 0x2, 0x4, 0x1)]
    public class physics_model_block : TagInstance
    {
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public b_flags flags;
        /// <summary>
        /// Backed by uint and marked [Flags] so values combine bitwise; the only defined bit is
        /// unused at 1 &lt;&lt; 0, value 1, and any other set bits have no name here.
        /// </summary>
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp(EditorMarkUpFlags.None, "unused", "", "", "")]
            unused = 1 << 0,
        };
        [EditorMarkUp(EditorMarkUpFlags.None, "mass", "", "", "")]
        public float mass;
        /// <summary>
        /// The rule that 0 means the default of 1 lives only in the hint text; nothing in this
        /// class replaces a stored 0 with 1 or clamps the value.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "low freq. deactivation scale", "", "0 is default (1). LESS than 1 deactivates less aggressively. GREATER than 1 is more agressive.", "")]
        public float low_freq__deactivation_scale;
        /// <summary>
        /// Follows the same hint convention as the low-frequency scale and is likewise only stored,
        /// never defaulted or range-checked here.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "high freq. deactivation scale", "", "0 is default (1). LESS than 1 deactivates less aggressively. GREATER than 1 is more agressive.", "")]
        public float high_freq__deactivation_scale;
        /// <summary>
        /// Reserved bytes of fixed size: the array is allocated at the same 0x18 length the Padding
        /// attribute declares, so changing one without the other leaves them disagreeing.
        /// </summary>
        [Padding(PaddingType.Padding, 0x18)]
        public byte[] _padding0 = new byte[0x18];
        /// <summary>
        /// Last member the editor may change; every block declared after this one carries
        /// EditorMarkUpFlags.ReadOnly.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "phantom types", "", "", "")]
        public tag_block<phantom_types_block> phantom_types = new tag_block<phantom_types_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "node edges", "", "", "")]
        public tag_block<physics_model_node_constraint_edge_block> node_edges = new tag_block<physics_model_node_constraint_edge_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "rigid bodies", "", "", "")]
        public tag_block<rigid_bodies_block> rigid_bodies = new tag_block<rigid_bodies_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "materials", "", "", "")]
        public tag_block<phmo_materials_block> materials = new tag_block<phmo_materials_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "spheres", "", "", "")]
        public tag_block<spheres_block> spheres = new tag_block<spheres_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "multi spheres", "", "", "")]
        public tag_block<multi_spheres_block> multi_spheres = new tag_block<multi_spheres_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "pills", "", "", "")]
        public tag_block<pills_block> pills = new tag_block<pills_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "boxes", "", "", "")]
        public tag_block<boxes_block> boxes = new tag_block<boxes_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "triangles", "", "", "")]
        public tag_block<triangles_block> triangles = new tag_block<triangles_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "polyhedra", "", "", "")]
        public tag_block<polyhedra_block> polyhedra = new tag_block<polyhedra_block>();
        /// <summary>
        /// An editor text entry rather than data, so it has no EditorMarkUp attribute. It heads the
        /// blocks its text calls uneditable, though the blocks above it back to node edges are
        /// already read-only too.
        /// </summary>
        public Explanation _explanationField0 = new Explanation("ALL THESE WORLDS ARE YOURS, EXCEPT EUROPA...", "Attempt no landings there.  And you can't edit anything below this point, so why even look at it?");
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "polyhedron four vectors", "", "", "")]
        public tag_block<polyhedron_four_vectors_block> polyhedron_four_vectors = new tag_block<polyhedron_four_vectors_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "polyhedron plane equations", "", "", "")]
        public tag_block<polyhedron_plane_equations_block> polyhedron_plane_equations = new tag_block<polyhedron_plane_equations_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "mass distributions", "", "", "")]
        public tag_block<mass_distributions_block> mass_distributions = new tag_block<mass_distributions_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "lists", "", "", "")]
        public tag_block<lists_block> lists = new tag_block<lists_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "list shapes", "", "", "")]
        public tag_block<list_shapes_block> list_shapes = new tag_block<list_shapes_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "mopps", "", "", "")]
        public tag_block<mopps_block> mopps = new tag_block<mopps_block>();
        /// <summary>
        /// Unlike the surrounding block lists, mopp codes is a raw TagData buffer; its TagData
        /// attribute pairs the values 0x100000 and 0x10 with the constant name
        /// k_maximum_mopp_codes_size.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "mopp codes", "", "", "")]
        [TagData(0x100000, 0x10, "k_maximum_mopp_codes_size")]
        public TagData mopp_codes = new TagData();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "hinge constraints", "", "", "")]
        public tag_block<hinge_constraints_block> hinge_constraints = new tag_block<hinge_constraints_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "ragdoll constraints", "", "", "")]
        public tag_block<ragdoll_constraints_block> ragdoll_constraints = new tag_block<ragdoll_constraints_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "regions", "", "", "")]
        public tag_block<regions_block> regions = new tag_block<regions_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "nodes", "", "", "")]
        public tag_block<nodes_block> nodes = new tag_block<nodes_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "import info", "", "", "")]
        public tag_block<global_tag_import_info_block> import_info = new tag_block<global_tag_import_info_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "errors", "", "", "")]
        public tag_block<global_error_report_categories_block> errors = new tag_block<global_error_report_categories_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "point to path curves", "", "", "")]
        public tag_block<point_to_path_curve_block> point_to_path_curves = new tag_block<point_to_path_curve_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "limited hinge constraints", "", "", "")]
        public tag_block<limited_hinge_constraints_block> limited_hinge_constraints = new tag_block<limited_hinge_constraints_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "ball and socket constraints", "", "", "")]
        public tag_block<ball_and_socket_constraints_block> ball_and_socket_constraints = new tag_block<ball_and_socket_constraints_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "stiff spring constraints", "", "", "")]
        public tag_block<stiff_spring_constraints_block> stiff_spring_constraints = new tag_block<stiff_spring_constraints_block>();
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "prismatic constraints", "", "", "")]
        public tag_block<prismatic_constraints_block> prismatic_constraints = new tag_block<prismatic_constraints_block>();
        /// <summary>
        /// Kept separate from the phantom types list near the top: that list is editable, while
        /// this one is read-only.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "phantoms", "", "", "")]
        public tag_block<phantoms_block> phantoms = new tag_block<phantoms_block>();
    };
}
