using System;

namespace Mutation.Halo.TagGroups.Tags
{
  public partial class meter_block
  {
    /// <summary>
    /// The type of meter_block.flags; no flag of it is read.
    /// </summary>
    [Flags]
    public enum b_flags : int
    {
    }
  }
}
