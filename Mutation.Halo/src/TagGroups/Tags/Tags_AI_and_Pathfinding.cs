  /*
   * Lays out, for the editor, the AI hints a designer places in a level. One container block holds
   * five geometry lists and four hint lists. Jump and climb hints point into the geometry through
   * short geometry indices. Polygon, well and flight entries instead own nested point lists. Every
   * class is plain data whose attributes give labels, padding and block indices. Every nested list
   * is created empty, so a new instance never has a null block.
   */
  using System;
  using System.ComponentModel;
  using Newtonsoft.Json;
  using Mutation.Halo.TagGroups.Attributes;
  using Mutation.Halo.TagGroups.FieldTypes;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// The container puts all geometry lists before all hint lists, with 48 bytes of padding ahead
    /// of each group.
    /// </summary>
    [TagBlockDefinition(72, 72, 108, 0, 4, 1)]
    public class user_hint_block
    {
      /// <summary>
      /// Both 48-byte padding arrays are allocated at their declared size, so each array's length
      /// matches the count in its Padding attribute.
      /// </summary>
      [Padding(PaddingType.Useless, 48)]
      public byte[] _padding0 = new byte[48];
      [EditorMarkUp(name: "point geometry")]
      public tag_block<user_hint_point_block> point_geometry = new tag_block<user_hint_point_block>();
      [EditorMarkUp(name: "ray geometry")]
      public tag_block<user_hint_ray_block> ray_geometry = new tag_block<user_hint_ray_block>();
      [EditorMarkUp(name: "line segment geometry")]
      public tag_block<user_hint_line_segment_block> line_segment_geometry = new tag_block<user_hint_line_segment_block>();
      [EditorMarkUp(name: "parallelogram geometry")]
      public tag_block<user_hint_parallelogram_block> parallelogram_geometry = new tag_block<user_hint_parallelogram_block>();
      [EditorMarkUp(name: "polygon geometry")]
      public tag_block<user_hint_polygon_block> polygon_geometry = new tag_block<user_hint_polygon_block>();
      [Padding(PaddingType.Useless, 48)]
      public byte[] _padding1 = new byte[48];
      [EditorMarkUp(name: "jump hints")]
      public tag_block<user_hint_jump_block> jump_hints = new tag_block<user_hint_jump_block>();
      [EditorMarkUp(name: "climb hints")]
      public tag_block<user_hint_climb_block> climb_hints = new tag_block<user_hint_climb_block>();
      [EditorMarkUp(name: "well hints")]
      public tag_block<user_hint_well_block> well_hints = new tag_block<user_hint_well_block>();
      [EditorMarkUp(name: "flight hints")]
      public tag_block<user_hint_flight_block> flight_hints = new tag_block<user_hint_flight_block>();
    }

    /// <summary>
    /// A ray is a start point plus a direction vector. The reference frame short between them is
    /// shown but can't be edited, and two padding bytes close the entry.
    /// </summary>
    [TagBlockDefinition(28, 28, 28, 1, 4, 200)]
    public class user_hint_ray_block
    {
      [EditorMarkUp(name: "Point")]
      public RealPoint3d point;
      [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "reference frame")]
      public short reference_frame;
      [EditorMarkUp(name: "Vector")]
      public RealVector3d vector;
      [Padding(PaddingType.Padding, 2)]
      public byte[] _padding0 = new byte[2];
    }

    [TagBlockDefinition(36, 36, 36, 1, 4, 200)]
    public class user_hint_line_segment_block
    {
      /// <summary>
      /// Bit values are bidirectional = 1 and closed = 2, so a segment with both set stores 3. The
      /// uint base makes this enum four bytes wide, unlike the short-based flags on jump and climb
      /// hints.
      /// </summary>
      [Flags]
      public enum b_flags : uint
      {
        [EditorMarkUp(name: "bidirectional")]
        bidirectional = 1 << 0,
        [EditorMarkUp(name: "closed")]
        closed = 1 << 1
      }

      [EditorMarkUp(name: "Flags")]
      public b_flags flags;
      [EditorMarkUp(name: "Point 0")]
      public RealPoint3d point_0;
      /// <summary>
      /// Each endpoint has its own reference frame field: reference_frame goes with point_0, and
      /// reference_frame1 goes with point_1.
      /// </summary>
      [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "reference frame")]
      public short reference_frame;
      [EditorMarkUp(name: "Point 1")]
      public RealPoint3d point_1;
      [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "reference frame")]
      public short reference_frame1;
      [Padding(PaddingType.Padding, 2)]
      public byte[] _padding0 = new byte[2];
      [Padding(PaddingType.Padding, 2)]
      public byte[] _padding1 = new byte[2];
    }

    /// <summary>
    /// Four corners, each followed by its own read-only reference frame, with four 2-byte pads
    /// after the last frame.
    /// </summary>
    [TagBlockDefinition(68, 68, 68, 1, 4, 200)]
    public class user_hint_parallelogram_block
    {
      [Flags]
      public enum b_flags : uint
      {
        [EditorMarkUp(name: "bidirectional")]
        bidirectional = 1 << 0,
        [EditorMarkUp(name: "closed")]
        closed = 1 << 1
      }

      [EditorMarkUp(name: "Flags")]
      public b_flags flags;
      [EditorMarkUp(name: "Point 0")]
      public RealPoint3d point_0;
      [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "reference frame")]
      public short reference_frame;
      [EditorMarkUp(name: "Point 1")]
      public RealPoint3d point_1;
      [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "reference frame")]
      public short reference_frame1;
      [EditorMarkUp(name: "Point 2")]
      public RealPoint3d point_2;
      [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "reference frame")]
      public short reference_frame2;
      [EditorMarkUp(name: "Point 3")]
      public RealPoint3d point_3;
      [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "reference frame")]
      public short reference_frame3;
      [Padding(PaddingType.Padding, 2)]
      public byte[] _padding0 = new byte[2];
      [Padding(PaddingType.Padding, 2)]
      public byte[] _padding1 = new byte[2];
      [Padding(PaddingType.Padding, 2)]
      public byte[] _padding2 = new byte[2];
      [Padding(PaddingType.Padding, 2)]
      public byte[] _padding3 = new byte[2];
    }

    /// <summary>
    /// Unlike the fixed-corner shapes, a polygon holds any number of corners as a nested list of
    /// the same point type used by point_geometry.
    /// </summary>
    [TagBlockDefinition(12, 12, 16, 0, 4, 200)]
    public class user_hint_polygon_block
    {
      [Flags]
      public enum b_flags : uint
      {
        [EditorMarkUp(name: "bidirectional")]
        bidirectional = 1 << 0,
        [EditorMarkUp(name: "closed")]
        closed = 1 << 1
      }

      [EditorMarkUp(name: "Flags")]
      public b_flags flags;
      [EditorMarkUp(name: "Points")]
      public tag_block<user_hint_point_block> points = new tag_block<user_hint_point_block>();
    }

    [TagBlockDefinition(8, 8, 8, 0, 4, 200)]
    public class user_hint_jump_block
    {
      /// <summary>
      /// Jump flags use a short base, so the same values (bidirectional = 1, closed = 2) take two
      /// bytes here.
      /// </summary>
      [Flags]
      public enum b_flags : short
      {
        [EditorMarkUp(name: "bidirectional")]
        bidirectional = 1 << 0,
        [EditorMarkUp(name: "closed")]
        closed = 1 << 1
      }
      [Flags]
      public enum b_control_flags : short
      {
        [EditorMarkUp(name: "magic lift")]
        magic_lift = 1 << 0
      }
      /// <summary>
      /// Only none has an explicit value, and the rest count up from it: down = 1, step = 2, and so
      /// on up to infinite = 7. Inserting or reordering members shifts every later stored value.
      /// </summary>
      public enum e_force_jump_height : short
      {
        [EditorMarkUp(name: "NONE")]
        none = 0, 
        [EditorMarkUp(name: "down")]
        down, 
        [EditorMarkUp(name: "step")]
        step, 
        [EditorMarkUp(name: "crouch")]
        crouch, 
        [EditorMarkUp(name: "stand")]
        stand, 
        [EditorMarkUp(name: "storey")]
        storey, 
        [EditorMarkUp(name: "tower")]
        tower,
        [EditorMarkUp(name: "infinite")]
        infinite
      }

      [EditorMarkUp(name: "Flags")]
      public b_flags flags;
      [EditorMarkUp(name: "force jump height")]
      public e_force_jump_height force_jump_height;
      [EditorMarkUp(name: "control flags")]
      public b_control_flags control_flags;
      /// <summary>
      /// Index into the parallelogram geometry list. It starts at -1 rather than 0, because 0 would
      /// already name the first parallelogram.
      /// </summary>
      [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "geometry index")]
      [BlockIndex(tagBlockName: "user_hint_parallelogram_block")]
      public short geometry_index = -1;
    }

    [TagBlockDefinition(4, 4, 4, 0, 4, 200)]
    public class user_hint_climb_block
    {
      [Flags]
      public enum b_flags : short
      {
        [EditorMarkUp(name: "bidirectional")]
        bidirectional = 1 << 0,
        [EditorMarkUp(name: "closed")]
        closed = 1 << 1
      }

      [EditorMarkUp(name: "Flags")]
      public b_flags flags;
      /// <summary>
      /// Index into the line segment geometry list, starting at -1 like the jump hint's index.
      /// </summary>
      [EditorMarkUp(EditorMarkUpFlags.ReadOnly, "geometry index")]
      [BlockIndex(tagBlockName: "user_hint_line_segment_block")]
      public short geometry_index = -1;
    }

    /// <summary>
    /// A well hint is a flag word plus its own ordered list of typed points, not a reference into
    /// the shared geometry lists.
    /// </summary>
    [TagBlockDefinition(12, 12, 16, 0, 4, 200)]
    public class user_hint_well_block
    {
      [Flags]
      public enum b_flags : uint
      {
        [EditorMarkUp(name: "bidirectional")]
        bidirectional = 1 << 0
      }

      [EditorMarkUp(name: "flags")]
      public b_flags flags;
      [EditorMarkUp(name: "points")]
      public tag_block<user_hint_well_point_block> points = new tag_block<user_hint_well_point_block>();
    }

    [TagBlockDefinition(32, 32, 32, 0, 4, 200)]
    public class user_hint_well_point_block
    {
      /// <summary>
      /// Values count up from zero: jump = 0, climb = 1, hoist = 2.
      /// </summary>
      public enum e_type : short
      {
        [EditorMarkUp(name: "jump")]
        jump, 
        [EditorMarkUp(name: "climb")]
        climb, 
        [EditorMarkUp(name: "hoist")]
        hoist
      }

      [EditorMarkUp(name: "type")]
      public e_type type;
      [EditorMarkUp(name: "point")]
      public RealVector3d point;
      /// <summary>
      /// Unlike the reference frames in the geometry blocks, this one can be edited.
      /// </summary>
      [EditorMarkUp(name: "reference frame")]
      public short reference_frame;
      [EditorMarkUp(name: "sector index")]
      public int sector_index;
      [EditorMarkUp(name: "normal")]
      public RealEulerAngle2d normal;
      [Padding(PaddingType.Padding, 2)]
      public byte[] _padding0 = new byte[2];
      [Padding(PaddingType.Padding, 2)]
      public byte[] _padding1 = new byte[2];
    }

    /// <summary>
    /// Flight hints have no flags. Four padding bytes come before a list of flight points, and each
    /// point is a bare vector with no reference frame.
    /// </summary>
    [TagBlockDefinition(8, 8, 12, 0, 4, 50)]
    public class user_hint_flight_block
    {
      [Padding(PaddingType.Useless, 4)]
      public byte[] _padding0 = new byte[4];
      [EditorMarkUp(name: "points")]
      public tag_block<user_hint_flight_point_block> points = new tag_block<user_hint_flight_point_block>();
    }

    [TagBlockDefinition(12, 12, 12, 0, 4, 10)]
    public class user_hint_flight_point_block
    {
      [EditorMarkUp(name: "point")]
      public RealVector3d point;
    }

    /// <summary>
    /// Each entry pairs a BSP index with a pathfinding object index. Both are shorts, so each value
    /// lies between -32768 and 32767.
    /// </summary>
    [TagBlockDefinition(4, 4, 4, 0, 4, 16)]
    public class pathfinding_object_index_list_block
    {
      [EditorMarkUp(name: "bsp index")]
      public short bsp_index;
      [EditorMarkUp(name: "pathfinding object index")]
      public short pathfinding_object_index;
    }
}
