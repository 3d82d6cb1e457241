/*
 * Declares the screen effect tag group, deriving from TagInstance. It holds editor explanation
 * text, a shader reference and a nested list of pass references, with a 64-byte padding array
 * before and after the shader reference.
 */
namespace Mutation.Halo.TagGroups.Tags
{
    using Mutation.Halo.TagGroups;
    using Mutation.Halo.TagGroups.Attributes;
    using Mutation.Halo.TagGroups.FieldTypes;
    
    
    [TagGroupDefinition(144, 144, 156, 0, "egor", "", "screen_effect")]
    [TagBlockDefinition(144, 144, 156, 0, 4, 1)]
    public class screen_effect_block : TagInstance
    {
        
        public Explanation _explanationField0 = new Explanation("SCREEN EFFECT", "A screen effect is essentially a collection of pass references, each one corresponding to a shader pass reference from the template. Note that only shader passes in the TRANSPARENT layer are considered during screen effect rendering.");
        
        /// <summary>
        /// 64-byte array whose length matches its attribute count.
        /// </summary>
        [Padding(PaddingType.Padding, 64)]
        public byte[] _padding0 = new byte[64];
        
        /// <summary>
        /// The TagReference attribute pairs this reference with the "shad" group code. The field is
        /// created at declaration, so it is non-null on a new instance.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "shader", "", "", "")]
        [TagReference("shad")]
        public TagReference shader = new TagReference();
        
        [Padding(PaddingType.Padding, 64)]
        public byte[] _padding1 = new byte[64];
        
        /// <summary>
        /// Created at declaration, so the pass reference list is non-null on a new instance.
        /// </summary>
        [EditorMarkUp(EditorMarkUpFlags.None, "pass references", "", "", "")]
        public tag_block<rasterizer_screen_effect_pass_reference_block> pass_references = new tag_block<rasterizer_screen_effect_pass_reference_block>();
    }
}
