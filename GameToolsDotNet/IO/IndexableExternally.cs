namespace GameToolsDotNet.IO
{
  /// <summary>Data that a cache file can hold itself or index in an external (resource) cache file.</summary>
  public static class IndexableExternally
  {
    /// <summary>
    /// Where indexed data lives, as the top two bits of its offset. Constants, so that they compare with any
    /// location enumeration that uses the same bits.
    /// </summary>
    public static class CacheFileLocation
    {
      /// <summary>The data is in the cache file itself (the one being read or built).</summary>
      public const uint BuildCache = 0;
    }
  }
}
