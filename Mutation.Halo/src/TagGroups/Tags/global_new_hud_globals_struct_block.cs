/*
 * The new hud globals struct (nhgs) of the hud globals. No caller reads a field of it, so its
 * content is kept as unnamed fields whose sizes give the struct its size in each layout.
 */
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
  /// <summary>
  /// Keep these fields in this order and with these types, since the size of each layout comes from
  /// them, as the comment above says; adding, removing or retyping one changes the block's size.
  /// </summary>
  [TagBlockDefinition(144, 392, 260, 0, 4, 1)]
  public class global_new_hud_globals_struct_block
  {
    /// <summary>
    /// Both string ids start at 0, and each reference and block below starts as a new empty
    /// instance, so a fresh block holds no references and no elements until it is filled.
    /// </summary>
    public string_id _noNameField0 = 0;
    public string_id _noNameField1 = 0;
    /// <summary>
    /// Twelve references follow, each with the same "****" argument on its TagReference attribute;
    /// only their position tells them apart.
    /// </summary>
    [TagReference("****")]
    public TagReference _noNameField2 = new TagReference();
    [TagReference("****")]
    public TagReference _noNameField3 = new TagReference();
    [TagReference("****")]
    public TagReference _noNameField4 = new TagReference();
    [TagReference("****")]
    public TagReference _noNameField5 = new TagReference();
    [TagReference("****")]
    public TagReference _noNameField6 = new TagReference();
    [TagReference("****")]
    public TagReference _noNameField7 = new TagReference();
    [TagReference("****")]
    public TagReference _noNameField8 = new TagReference();
    [TagReference("****")]
    public TagReference _noNameField9 = new TagReference();
    [TagReference("****")]
    public TagReference _noNameField10 = new TagReference();
    [TagReference("****")]
    public TagReference _noNameField11 = new TagReference();
    [TagReference("****")]
    public TagReference _noNameField12 = new TagReference();
    [TagReference("****")]
    public TagReference _noNameField13 = new TagReference();
    /// <summary>
    /// Five block fields, all with g_null_block as their element type, close the struct.
    /// </summary>
    public tag_block<g_null_block> _noNameField14 = new tag_block<g_null_block>();
    public tag_block<g_null_block> _noNameField15 = new tag_block<g_null_block>();
    public tag_block<g_null_block> _noNameField16 = new tag_block<g_null_block>();
    public tag_block<g_null_block> _noNameField17 = new tag_block<g_null_block>();
    public tag_block<g_null_block> _noNameField18 = new tag_block<g_null_block>();
  }
}
