/*
 * Defines three scenario block types whose fields are described by attributes for loading, saving
 * and the editor UI. The first two are placeable spawns: they map their stored point and two
 * angles onto the editor's Vector3 Position and Rotation, and draw a DirectionalPlane marker. The
 * third turns packed decorator geometry into Direct3D11 vertex and index buffers.
 * InitializeGraphics must run before DrawFrame, because DrawFrame uses the marker plane without a
 * null check. Until that call, GetBoundingBox returns an empty box. Fields marked NonTagField hold
 * runtime graphics state that InitializeGraphics creates, not stored block data.
 */
using System;
using System.Linq;
using GameToolsDotNet.IO;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Cache;
using Mutation.Halo.Geometry;
using Mutation.Halo.Properties;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Attributes;
using static Mutation.Halo.TagGroups.FieldTypes.MeshUtilities;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;
using Mutation.Halo.Utilities;
using SharpDX;
using SharpDX.Direct3D11;
using Buffer = SharpDX.Direct3D11.Buffer;
using Color4 = SharpDX.Color4;
using Vector3 = SharpDX.Vector3;

namespace Mutation.Halo.TagGroups.Tags
{
    /// <summary>
    /// Spawn point for one actor; it carries facing, seat, grenade, weapon and vehicle choices
    /// alongside its position.
    /// </summary>
    [TagBlockDefinition( 100, 0x1D8, 100, 6, 4, 32 )]
    public class actor_starting_locations_block : ScenarioSpawn
    {
        /// <summary>
        /// Each value is a separate bit, so several can be combined; for example, initially_asleep
        /// with always_place gives 1 + 8 = 9, and 0 means no flags.
        /// </summary>
        [Flags]
        public enum b_flags : uint
        {
            [EditorMarkUp( EditorMarkUpFlags.None, "initially asleep", "", "", "" )] initially_asleep = 1u << 0,
            [EditorMarkUp( EditorMarkUpFlags.None, "infection form explode", "", "", "" )] infection_form_explode = 1u << 1,
            [EditorMarkUp( EditorMarkUpFlags.None, "n/a", "", "", "" )] n_a = 1u << 2,
            [EditorMarkUp( EditorMarkUpFlags.None, "always place", "", "", "" )] always_place = 1u << 3,
            [EditorMarkUp( EditorMarkUpFlags.None, "initially hidden", "", "", "" )] initially_hidden = 1u << 4
        }

        public enum e_grenade_type : short
        {
            [EditorMarkUp( EditorMarkUpFlags.None, "NONE", "", "", "" )] none = 0,
            [EditorMarkUp( EditorMarkUpFlags.None, "Human grenade", "", "", "" )] human_grenade = 1,
            [EditorMarkUp( EditorMarkUpFlags.None, "Covenant Plasma", "", "", "" )] covenant_plasma = 2
        }

        public enum e_initial_movement_mode : short
        {
            [EditorMarkUp( EditorMarkUpFlags.None, "default", "", "", "" )] @default = 0,
            [EditorMarkUp( EditorMarkUpFlags.None, "climbing", "", "", "" )] climbing = 1,
            [EditorMarkUp( EditorMarkUpFlags.None, "flying", "", "", "" )] flying = 2
        }

        public enum e_seat_type : short
        {
            [EditorMarkUp( EditorMarkUpFlags.None, "DEFAULT", "", "", "" )] @default = 0,
            [EditorMarkUp( EditorMarkUpFlags.None, "passenger", "", "", "" )] passenger = 1,
            [EditorMarkUp( EditorMarkUpFlags.None, "gunner", "", "", "" )] gunner = 2,
            [EditorMarkUp( EditorMarkUpFlags.None, "driver", "", "", "" )] driver = 3,
            [EditorMarkUp( EditorMarkUpFlags.None, "small cargo", "", "", "" )] small_cargo = 4,
            [EditorMarkUp( EditorMarkUpFlags.None, "large cargo", "", "", "" )] large_cargo = 5,
            [EditorMarkUp( EditorMarkUpFlags.None, "NO driver", "", "", "" )] no_driver = 6,
            [EditorMarkUp( EditorMarkUpFlags.None, "NO vehicle", "", "", "" )] no_vehicle = 7
        }

        /// <summary>
        /// Marker plane built by InitializeGraphics and repositioned each DrawFrame; it stays null
        /// until the first of those calls.
        /// </summary>
        [TagFieldFlags( TagFieldFlags.NonTagField )]
        public DirectionalPlane StartingPositionPlane = null;

        [EditorMarkUp( EditorMarkUpFlags.BlockName, "name", "", "", "" )]
        public string_id name;

        [EditorMarkUp( EditorMarkUpFlags.None, "position", "", "", "" )]
        public RealPoint3d position;

        [EditorMarkUp( EditorMarkUpFlags.ReadOnly, "reference frame", "", "", "" )]
        public short reference_frame = 0;

        [EditorMarkUp( EditorMarkUpFlags.None, "facing (yaw, pitch)", "degrees", "", "" )]
        public RealEulerAngle2d facing__yaw__pitch;

        [EditorMarkUp( EditorMarkUpFlags.None, "flags", "", "", "" )]
        public b_flags flags = 0;

        [EditorMarkUp( EditorMarkUpFlags.None, "seat type", "", "", "" )]
        public e_seat_type seat_type = 0;

        [EditorMarkUp( EditorMarkUpFlags.None, "grenade type", "", "", "" )]
        public e_grenade_type grenade_type = 0;

        [EditorMarkUp( EditorMarkUpFlags.None, "swarm count", "", "number of cretures in swarm if a swarm is spawned at this location", "" )]
        public short swarm_count = 0;

        [EditorMarkUp( EditorMarkUpFlags.None, "initial movement distance", "", "before doing anything else, the actor will travel the given distance in its forward direction", "" )]
        public float initial_movement_distance = 0;

        [EditorMarkUp( EditorMarkUpFlags.None, "initial movement mode", "", "", "" )]
        public e_initial_movement_mode initial_movement_mode = 0;

        [EditorMarkUp( EditorMarkUpFlags.None, "Placement script", "", "", "" )]
        public String32 placement_script;

        /// <summary>
        /// Read-only index into hs_scripts_block, kept next to the editable script name above it.
        /// </summary>
        [BlockIndex( "hs_scripts_block" )]
        [EditorMarkUp( EditorMarkUpFlags.ReadOnly, "placement script index", "", "", "" )]
        public short placement_script_index = 0;

        /// <summary>
        /// Two padding bytes held as their own field; changing their size or order moves every
        /// field declared after them.
        /// </summary>
        [Padding( PaddingType.Padding, 2 )] public byte[] _padding0 = new byte[2];

        /// <summary>
        /// Palette indexes start at -1 rather than 0, so a new block does not point at the first
        /// palette entry.
        /// </summary>
        [EditorMarkUp( EditorMarkUpFlags.None, "character type", "", "", "" )]
        [BlockIndex( "character_palette_block" )]
        public short character_type = -1;

        [EditorMarkUp( EditorMarkUpFlags.None, "initial weapon", "", "", "" )]
        [BlockIndex( "scenario_weapon_palette_block" )]
        public short initial_weapon = -1;

        [EditorMarkUp( EditorMarkUpFlags.None, "initial secondary weapon", "", "", "" )]
        [BlockIndex( "scenario_weapon_palette_block" )]
        public short initial_secondary_weapon = -1;

        [Padding( PaddingType.Padding, 2 )] public byte[] _padding1 = new byte[2];

        [EditorMarkUp( EditorMarkUpFlags.None, "vehicle type", "", "", "" )]
        [BlockIndex( "scenario_vehicle_palette_block" )]
        public short vehicle_type = -1;

        [EditorMarkUp( EditorMarkUpFlags.None, "actor variant name", "", "", "" )]
        public string_id actor_variant_name = (string_id) 0;

        [EditorMarkUp( EditorMarkUpFlags.None, "vehicle variant name", "", "", "" )]
        public string_id vehicle_variant_name = (string_id) 0;

        [EditorMarkUp( EditorMarkUpFlags.None, "emitter vehicle", "", "", "" )]
        [BlockIndex( "scenario_vehicle_block" )]
        public short emitter_vehicle = -1;

        [Padding( PaddingType.Padding, 2 )] public byte[] _padding2 = new byte[2];

        /// <summary>
        /// Position and the stored position field are the same data, converted between RealPoint3d
        /// and Vector3 in each direction.
        /// </summary>
        public override Vector3 Position
        {
            get => position.ToVector3();
            set => position = (RealPoint3d) value;
        }

        /// <summary>
        /// Only yaw and pitch are stored, so a value set here comes back as its round trip through
        /// the two angle conversions, not necessarily unchanged.
        /// </summary>
        public override Vector3 Rotation
        {
            get
            {
                return GetRotation();
            }
            set
            {
                SetRotation( value );
            }
        }

        /// <summary>
        /// Scale is fixed at 1 and the setter discards whatever is assigned, so editor scaling has
        /// no effect.
        /// </summary>
        public override float Scale
        {
            get => 1.0f;
            set { }
        }

        public Vector3 GetRotation()
        {
            return MathUtilities.EulerAngle2dToVector3( facing__yaw__pitch );
        }

        public void SetRotation( Vector3 rotation )
        {
            facing__yaw__pitch = MathUtilities.Vector3ToEulerAngle2d( rotation );
        }

        /// <summary>
        /// Before InitializeGraphics the box is empty; after it, the box follows the plane's bounds
        /// as DrawFrame last placed it.
        /// </summary>
        public override BoundingBox GetBoundingBox( scenario_block scenario )
        {
            if ( StartingPositionPlane == null ) return new BoundingBox();
            return new BoundingBox( StartingPositionPlane.MinimumBounds, StartingPositionPlane.MaximumBounds );
        }

        /// <summary>
        /// Builds a 0.5 by 0.5 plane at the current position with identity rotation and ignores
        /// args; DrawFrame sets orientation and colour later.
        /// </summary>
        /// <summary>
        /// The marker is hit where the ray meets the box of its plane.
        /// </summary>
        public override bool DoPickingTest( RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext )
        {
            pickedObjectContext = null;
            BoundingBox box = GetBoundingBox( (scenario_block) context );
            return pickingRay.Intersects( ref box, out distance );
        }

        public override void SelectObject( RenderManager manager, object context )
        {
        }

        public override bool DeselectObject( RenderManager manager, object context )
        {
            return true;
        }

        public bool InitializeGraphics( RenderManager manager, params object[] args )
        {
            StartingPositionPlane = new DirectionalPlane( 0.5f, 0.5f, position.ToVector3(), Quaternion.Identity );
            return true;
        }

        public bool DrawFrame( RenderManager manager, params object[] args )
        {
            Vector3 rotation = GetRotation();
            // DrawFrame treats the rotation as a direction and builds the quaternion that turns +X
            // onto it, so the plane faces the actor's facing.
            Quaternion rotationAxis = MathUtilities.RotationBetweenVectors( Vector3.UnitX, rotation );

            // Pushes the plane 0.05 along the facing direction; with facing (1,0,0) at (10,2,3),
            // the plane sits at (10.05,2,3).
            StartingPositionPlane.Position = position.ToVector3() + rotation * 0.05f;
            StartingPositionPlane.Rotation = rotationAxis;

            // An optional first argument is unboxed as an int id; a value of any other type throws
            // here.
            int id = args.Length > 0 ? (int) args[ 0 ] : -1;
            // Colours cycle through the debug palette; with id 7 and five colours, index 7 % 5 = 2
            // is used. Without an id, the marker is red.
            if ( id != -1 ) StartingPositionPlane.LineColor = PrometheusRenderer.DebugGeometryColors[ id % PrometheusRenderer.DebugGeometryColors.Length ];
            else StartingPositionPlane.LineColor = new Color4( 1.0f, 0.0f, 0.0f, 1.0f );
            return true;
        }
    }

    /// <summary>
    /// Position an AI fights from, grouped by area and oriented by a stored normal.
    /// </summary>
    [TagBlockDefinition( 0x20, 0x20, 0x20, 3, 4, 512 )]
    public class firing_positions_block : ScenarioSpawn
    {
        [Flags]
        public enum b_flags : short
        {
            [EditorMarkUp( EditorMarkUpFlags.None, "open", "", "", "" )] open = 1,
            [EditorMarkUp( EditorMarkUpFlags.None, "partial", "", "", "" )] partial = 2,
            [EditorMarkUp( EditorMarkUpFlags.None, "closed", "", "", "" )] closed = 4,
            [EditorMarkUp( EditorMarkUpFlags.None, "mobile", "", "", "" )] mobile = 8,
            [EditorMarkUp( EditorMarkUpFlags.None, "wall lean", "", "", "" )] wall_lean = 16,
            [EditorMarkUp( EditorMarkUpFlags.None, "perch", "", "", "" )] perch = 32,
            [EditorMarkUp( EditorMarkUpFlags.None, "ground point", "", "", "" )] ground_point = 64,
            [EditorMarkUp( EditorMarkUpFlags.None, "dynamic cover point", "", "", "" )] dynamic_cover_point = 128
        }

        [TagFieldFlags( TagFieldFlags.NonTagField )]
        public DirectionalPlane FiringPositionPlane = null;

        /// <summary>
        /// Help text shown in the editor; it holds no block data.
        /// </summary>
        public Explanation _explanationField0 = new Explanation( "CONTROLS`", "Ctrl-N: Creates a new area and assigns it to the current selection of firing points." );

        /// <summary>
        /// The area index names the block in the editor and also picks the marker colour in
        /// DrawFrame.
        /// </summary>
        [EditorMarkUp( EditorMarkUpFlags.BlockName, "area", "", "", "" )]
        [BlockIndex( "areas_block" )]
        public short area = -1;

        [EditorMarkUp( EditorMarkUpFlags.None, "position (local)", "", "", "" )]
        public RealPoint3d position__local;

        [EditorMarkUp( EditorMarkUpFlags.None, "reference frame", "", "", "" )]
        public short reference_frame = 0;

        /// <summary>
        /// Read-only flags; dynamic_cover_point overrides the stored normal in GetRotation.
        /// </summary>
        [EditorMarkUp( EditorMarkUpFlags.ReadOnly, "flags", "", "", "" )]
        public b_flags flags = 0;

        [EditorMarkUp( EditorMarkUpFlags.ReadOnly, "cluster index", "", "", "" )]
        public short cluster_index = 0;

        [EditorMarkUp( EditorMarkUpFlags.ReadOnly, "sector index", "", "", "" )]
        public int sector_index = 0;

        [EditorMarkUp( EditorMarkUpFlags.None, "normal", "", "", "" )]
        public RealEulerAngle2d normal;

        public override Vector3 Position
        {
            get => position__local.ToVector3();
            set => position__local = (RealPoint3d) value;
        }

        public override Vector3 Rotation
        {
            get
            {
                return GetRotation();
            }
            set
            {
                SetRotation( value );
            }
        }

        public override float Scale
        {
            get => 1.0f;
            set { }
        }

        /// <summary>
        /// Dynamic cover points always report +Z; every other point converts its stored normal into
        /// a direction.
        /// </summary>
        public Vector3 GetRotation()
        {
            var orient = Vector3.UnitZ;
            if ( !flags.HasFlag( b_flags.dynamic_cover_point ) ) orient = MathUtilities.EulerAngle2dToVector3( normal );
            return orient;
        }

        /// <summary>
        /// Writes the normal even for dynamic cover points, where GetRotation ignores it, so
        /// rotating one has no visible effect.
        /// </summary>
        public void SetRotation( Vector3 rotation )
        {
            normal = MathUtilities.Vector3ToEulerAngle2d( rotation );
        }

        public override BoundingBox GetBoundingBox( scenario_block scenario )
        {
            if ( FiringPositionPlane == null ) return new BoundingBox();
            return new BoundingBox( FiringPositionPlane.MinimumBounds, FiringPositionPlane.MaximumBounds );
        }

        /// <summary>
        /// The marker is hit where the ray meets the box of its plane.
        /// </summary>
        public override bool DoPickingTest( RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext )
        {
            pickedObjectContext = null;
            BoundingBox box = GetBoundingBox( (scenario_block) context );
            return pickingRay.Intersects( ref box, out distance );
        }

        public override void SelectObject( RenderManager manager, object context )
        {
        }

        public override bool DeselectObject( RenderManager manager, object context )
        {
            return true;
        }

        public bool InitializeGraphics( RenderManager manager, params object[] args )
        {
            FiringPositionPlane = new DirectionalPlane( 0.5f, 0.5f, position__local.ToVector3(), Quaternion.Identity );
            return true;
        }

        public bool DrawFrame( RenderManager manager, params object[] args )
        {
            Vector3 rotation = GetRotation();
            // Unlike actor starts, the plane is turned from +Z rather than +X and is offset only
            // 0.025 along the direction.
            Quaternion rotationAxis = MathUtilities.RotationBetweenVectors( Vector3.UnitZ, rotation );

            FiringPositionPlane.Position = position__local.ToVector3() + rotation * 0.025f;
            FiringPositionPlane.Rotation = rotationAxis;

            // Every point in the same area gets the same palette colour; for example, area 3 uses
            // index 3 modulo the palette length. Points with no area are red.
            if ( area != -1 ) FiringPositionPlane.LineColor = PrometheusRenderer.DebugGeometryColors[ area % PrometheusRenderer.DebugGeometryColors.Length ];
            else FiringPositionPlane.LineColor = new Color4( 1.0f, 0.0f, 0.0f, 1.0f );
            return true;
        }
    }

    /// <summary>
    /// Decorator geometry for one cache block; its graphics are built from geometry_block_info, not
    /// from the cache_block_data list.
    /// </summary>
    [TagBlockDefinition( 44, 60, 60, 0, 4, 4096 )]
    public class decorator_cache_block_block
    {
        [EditorMarkUp( EditorMarkUpFlags.ReadOnly, "geometry block info", "", "", "" )]
        [TagStruct( "BLOK" )]
        public global_geometry_block_info_struct_block geometry_block_info = new global_geometry_block_info_struct_block();

        [EditorMarkUp( EditorMarkUpFlags.ReadOnly, "cache block data", "", "", "" )]
        public tag_block<decorator_cache_block_data_block> cache_block_data = new tag_block<decorator_cache_block_data_block>();

        /// <summary>
        /// Parsed geometry and its GPU buffers; it is only assigned when the raw data is not empty.
        /// </summary>
        [TagFieldFlags( TagFieldFlags.NonTagField )]
        public decorator_cache_block_data_block render_data;

        /// <summary>
        /// Both padding fields apply only to the engine versions named in the attribute.
        /// </summary>
        [EngineVersion( EngineVersion.Halo2Vista | EngineVersion.Halo2MCC )]
        [Padding( PaddingType.Padding, 4 )]
        public byte[] _padding0 = new byte[4];

        [EngineVersion( EngineVersion.Halo2Vista | EngineVersion.Halo2MCC )]
        [Padding( PaddingType.Padding, 4 )]
        public byte[] _padding1 = new byte[4];

        public bool InitializeGraphics( RenderManager manager, params object[] args )
        {
            // With no raw data, nothing is parsed, render_data keeps its earlier value, and the
            // call still reports success.
            if ( geometry_block_info.raw_data.Size == 0 ) return true;
            render_data = GeometryParser.ParseBSPDecoratorBlock( geometry_block_info );

            // An Invalid vertex type means the decal section is absent, so neither of its buffers
            // is created.
            if ( render_data.decal_vertex_buffer.Type != VertexType.Invalid )
            {
                // Vertex bytes are uploaded as-is; the layout is the one recorded in the buffer's
                // Type.
                render_data.decal_vertex_buffer.Buffer = Buffer.Create<byte>(
                    manager.Device,
                    BindFlags.VertexBuffer,
                    render_data.decal_vertex_buffer.VertexData
                );

                // The index buffer holds 16-bit values taken from each entry's index field, in
                // their stored order.
                render_data.decal_indice_buffer = Buffer.Create<short>(
                    manager.Device,
                    BindFlags.IndexBuffer,
                    ( render_data.decal_indices.Select( b => b.index ) ).ToArray()
                );
            }

            // The sprite section follows the same rule as decals, independently, so either section
            // may exist without the other.
            if ( render_data.sprite_vertex_buffer.Type != VertexType.Invalid )
            {
                render_data.sprite_vertex_buffer.Buffer = Buffer.Create<byte>(
                    manager.Device,
                    BindFlags.VertexBuffer,
                    render_data.sprite_vertex_buffer.VertexData
                );

                render_data.sprite_indice_buffer = Buffer.Create<short>(
                    manager.Device,
                    BindFlags.IndexBuffer,
                    ( render_data.sprite_indices.Select( b => b.index ) ).ToArray()
                );
            }

            return true;
        }
    }
}
