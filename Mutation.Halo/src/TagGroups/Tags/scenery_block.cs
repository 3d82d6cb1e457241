/*
 * Declares the scenery tag group, which extends object_block with three short-backed enum
 * settings: pathfinding policy, flags and lightmapping policy. It also holds two Explanation
 * fields carrying fixed editor text, then two padding byte arrays. Each enum is nested in the
 * class, and the numeric values assigned to its members are what a stored short maps to.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using System;
    using Mutation.Halo.TagGroups;
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;
    
    
    [TagGroupDefinition(196, 320, 264, 2, "scen", "obje", "scenery")]
    [TagBlockDefinition(196, 320, 264, 2, 4, 1)]
    public class scenery_block : object_block
    {
        
        /// <summary>
        /// With no initializer, a new instance holds 0, which is pathfinding_cut_out.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "pathfinding policy", "", "", "")]
        public @e_pathfinding_policy pathfinding_policy;
        
        /// <summary>
        /// Starts at 0, meaning no flag set. Setting physically_simulates makes the value 1.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "flags", "", "", "")]
        public @b_flags flags;
        
        /// <summary>
        /// With no initializer, a new instance holds 0, which is per_vertex.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "lightmapping policy", "", "", "")]
        public @e_lightmapping_policy lightmapping_policy;
        
        public Explanation _explanationField0 = new Explanation("Pathfinding", "Indicate whether, by default, we should create pathfinding data for this type of scenery");
        
        public Explanation _explanationField1 = new Explanation("Lightmapping", "Indicate whether, by default, how we should lightmap this type of scenery");
        
        /// <summary>
        /// The array length is 2, the same as the count in the attribute. If one changes, the other
        /// must change with it, or the two disagree.
        /// </summary>
        [Padding(PaddingType.Padding, 2)]
        public byte[] _padding0 = new byte[2];
        
        /// <summary>
        /// This is a 120-byte array matching its attribute count. The attribute tags it with the
        /// Useless padding type rather than Padding.
        /// </summary>
        [Padding(PaddingType.Useless, 120)]
        public byte[] _padding1 = new byte[120];
        
        /// <summary>
        /// Marked with [Flags], so members combine bitwise. Only bit value 1 is defined.
        /// </summary>
        [Flags()]
        public enum b_flags : short
        {
            
            [EditorMarkUp(EditorMarkUpFlags.None, "physically simulates", "", "stimulates?", "")]
            physically_simulates = 1,
        }
        
        /// <summary>
        /// Stored as a short with explicit values 0 to 2. Renumbering a member changes what
        /// existing stored values mean.
        /// </summary>
        public enum e_lightmapping_policy : short
        {
            
            [EditorMarkUp(EditorMarkUpFlags.None, "Per-Vertex", "", "", "")]
            per_vertex = 0,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "Per-Pixel (not implemented)", "", "", "")]
            per_pixel__not_implemented = 1,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "Dynamic", "", "", "")]
            @dynamic = 2,
        }
        
        /// <summary>
        /// Explicit values 0 to 3 in a short. Cut-out is 0, so it is the default for an
        /// uninitialized field.
        /// </summary>
        public enum e_pathfinding_policy : short
        {
            
            [EditorMarkUp(EditorMarkUpFlags.None, "Pathfinding CUT-OUT", "", "", "")]
            pathfinding_cut_out = 0,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "Pathfinding STATIC", "", "", "")]
            pathfinding_static = 1,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "Pathfinding DYNAMIC", "", "", "")]
            pathfinding_dynamic = 2,
            
            [EditorMarkUp(EditorMarkUpFlags.None, "Pathfinding NONE", "", "", "")]
            pathfinding_none = 3,
        }
    }
}
