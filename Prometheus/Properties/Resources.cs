/*
 * The editor's embedded resources (the files in Properties/Resources/), read the way a resource
 * designer class hands them out: images as DDS file bytes, the sound as a stream.
 * The art is not in the repository: each file is a blank placeholder of the format and size its
 * users need. Icons are 32-bit B8G8R8A8; the sprite sheets are DXT5 and stored gzipped.
 */
using System.IO;
using System.IO.Compression;
using System.Reflection;

namespace Prometheus.Properties
{
  public static class Resources
  {
    // 16x16 font glyph icons (the atlas copies their top-left 14x14)
    public static byte[] copy_16px => ReadBytes("copy_16px.dds");
    public static byte[] clipboard_16px => ReadBytes("clipboard_16px.dds");
    public static byte[] delete_16px => ReadBytes("delete_16px.dds");
    public static byte[] new_document_16px => ReadBytes("new_document_16px.dds");
    public static byte[] edit_16px => ReadBytes("edit_16px.dds");
    public static byte[] search_16px => ReadBytes("search_16px.dds");
    public static byte[] compile_16px => ReadBytes("compile_16px.dds");
    public static byte[] earth_16px => ReadBytes("earth_16px.dds");

    // 16x16 image buttons
    public static byte[] save_icon => ReadBytes("save_icon.dds");
    public static byte[] undo => ReadBytes("undo.dds");
    public static byte[] refresh => ReadBytes("refresh.dds");

    // 32x32 tool and toolbar buttons
    public static byte[] _3d_placement_icon => ReadBytes("3d_placement_icon.dds");
    public static byte[] transform_move => ReadBytes("transform_move.dds");
    public static byte[] transform_move_highlight => ReadBytes("transform_move_highlight.dds");
    public static byte[] transform_rotate => ReadBytes("transform_rotate.dds");
    public static byte[] transform_rotate_highlight => ReadBytes("transform_rotate_highlight.dds");
    public static byte[] world_space => ReadBytes("world_space.dds");
    public static byte[] local_space => ReadBytes("local_space.dds");
    public static byte[] pivot_single => ReadBytes("pivot_single.dds");
    public static byte[] pivot_center => ReadBytes("pivot_center.dds");
    public static byte[] snap_to_bsp => ReadBytes("snap_to_bsp.dds");
    public static byte[] snap_to_bsp_highlight => ReadBytes("snap_to_bsp_highlight.dds");
    public static byte[] snap_to_normal => ReadBytes("snap_to_normal.dds");
    public static byte[] snap_to_normal_highlight => ReadBytes("snap_to_normal_highlight.dds");
    public static byte[] camera_down => ReadBytes("camera_down.dds");
    public static byte[] camera_down_highlight => ReadBytes("camera_down_highlight.dds");

    // About box rain: 128x128 cells, 16 columns by 33 rows (515 sprites); 64x64 cells, 16 by 5 (71 sprites)
    public static byte[] avatar_sheet => ReadGZipped("avatar_sheet.dds.gz");
    public static byte[] emblem_sheet => ReadGZipped("emblem_sheet.dds.gz");

    /// <summary>The WAV played when a map is compiled.</summary>
    public static UnmanagedMemoryStream Success => (UnmanagedMemoryStream)Open("Success.wav");

    private static Stream Open(string name)
    {
      return Assembly.GetExecutingAssembly().GetManifestResourceStream("Prometheus.Properties." + name);
    }

    private static byte[] ReadBytes(string name)
    {
      using (Stream stream = Open(name))
      {
        byte[] data = new byte[stream.Length];
        stream.Read(data, 0, data.Length);
        return data;
      }
    }

    private static byte[] ReadGZipped(string name)
    {
      using (Stream stream = new GZipStream(Open(name), CompressionMode.Decompress))
      using (MemoryStream data = new MemoryStream())
      {
        stream.CopyTo(data);
        return data.ToArray();
      }
    }
  }
}
