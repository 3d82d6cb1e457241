namespace GameToolsDotNet.Input
{
  /// <summary>Key code values to compare key bindings with.</summary>
  public static class Keys
  {
    /// <summary>No key bound.</summary>
    public const VkKeyCode None = VkKeyCode.None;
  }
}
