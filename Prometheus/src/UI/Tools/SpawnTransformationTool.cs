/*
 * Places and edits scenario spawns in the 3D view as a ToolBase tool. InitializeUI loads the tool
 * icon. The first InitializeGraphics call builds the placement gizmo, the z-height debug mesh and
 * the hover box, and every call then refreshes the scenario's change history, fills in bsp cluster
 * vertex arrays that are still missing and calls RegisterTagBlockNotifications. DrawFrameLate
 * drains the queued tag block notifications, then draws each selected spawn's box, the optional
 * z-height plane, the distance-scaled gizmo and the hover box against a secondary depth stencil
 * view. It relies on the meshes that InitializeGraphics creates, so graphics setup must come
 * first.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Gizmos;
using GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons;
using GameToolsDotNet.Rendering.ImGuiUI;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using ImGuiNET;
using Microsoft.Win32;
using Mutation;
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Code.Rendering.scenario;
using Mutation.Halo.TagGroups.Tags;
using Newtonsoft.Json;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using SharpDX.Mathematics.Interop;
using FileMode = System.IO.FileMode;
using static Prometheus.Rendering.UI.Tools.SpawnTransformationTool;
using Plane = GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons.Plane;

namespace Prometheus.Rendering.UI.Tools
{
    public partial class SpawnTransformationTool : ToolBase
    {
        /// <summary>
        /// Set once in the constructor; InitializeUI and the hover box mesh setup use it rather
        /// than the renderer argument they receive.
        /// </summary>
        public PrometheusUIRenderer Owner { get; private set; }
        public const string SpawnTransformationToolWindowName = "Spawn Placement Tool";

        #region Fields
        private Texture2D uiIconTexture = null;

        private ItemPlacementGizmo transformationGizmo;

        /// <summary>
        /// Each entry's BoundingBoxMesh is re-posed from its SpawnInstance position and rotation
        /// and drawn every DrawFrameLate; an empty list draws no boxes and no z-height plane.
        /// </summary>
        private List<SelectedSpawnInfo> selectedSpawns = new List<SelectedSpawnInfo>();
        private List<ScenarioSpawnHitTestResult> rightClickedSpawns = new List<ScenarioSpawnHitTestResult>();

        private int closestRightClickedSpawn = -1;

        private List<SpawnToolClipboardData> clipboardData = new List<SpawnToolClipboardData>();

        /// <summary>
        /// The plane and line are the two polygons of zheightPlaneMesh, so that one mesh is
        /// re-posed and redrawn for each selected spawn while showZHeightPlane is set.
        /// </summary>
        private PolygonMesh zheightPlaneMesh;
        private Plane zheightPlane;
        private LineSegment zheightLine;

        private string[] itemCollectionTagPaths;
        private string[] vehicleCollectionTagPaths;

        #region ContextMenu
        private Vector2 contextMenuSize = Vector2.Zero;
        private Vector2 contextMenuPosition = Vector2.Zero;
        #endregion



        #region General
        private bool drawTransformationGizmo = false;
        private bool snapToBsp = false;
        /// <summary>
        /// Height used when useCameraHeightForZ is false; otherwise DrawFrameLate takes the
        /// camera's Z position instead.
        /// </summary>
        private float raycastZHeight = 1000f;
        private bool useCameraHeightForZ = false;
        private bool showZHeightPlane = false;
        private bool snapToNormal = false;
        private TransformationType transformType = TransformationType.Translate;
        private TransformSpace transformSpace = TransformSpace.Local;
        private PivotPoint pivotPoint = PivotPoint.Pivot;

        private ImGuiDialogBox activeDialogBox = null;

        /// <summary>
        /// Guards the one-time creation in InitializeGraphics and is set only after the checked
        /// steps succeed, so a call that returns false rebuilds all of those objects on the next
        /// call.
        /// </summary>
        private bool isInitialized = false;
        #endregion

        #region Quick Placement

        private Action<scenario_block, ScenarioSpawnCategoryInfo> quickSpawnFunction = null;
        private ScenarioSpawnCategoryInfo lastSpawnCategory = null;

        private Box hoveredBoundingBox;
        private PolygonMesh hoveredBoundingBoxMesh;
        private int lastSpawnedPaletteIndex = -1;
        private string lastSpawnedTagPath = null;
        private bool drawHoveredBoundingBox = false;

        #endregion


        private TagChangeHistory scenarioChangeHistory = null;

        /// <summary>
        /// Entries are drained in order and then cleared at the start of DrawFrameLate; the dynamic
        /// sender makes the ProcessTagBlockNotification call bind at run time to the sender's
        /// actual type.
        /// </summary>
        private List<(dynamic sender, TagBlockNotification notification, object[] args)> tagBlockNotifications = new List<(dynamic sender, TagBlockNotification notification, object[] args)>();

        /// <summary>
        /// These button arrays are handed to InitializeButtonInfoGraphics during the first
        /// InitializeGraphics call; here Icon and ActivatedIcon differ, while the space and pivot
        /// arrays reuse one image for both states.
        /// </summary>
        private SpawnToolButtonInfo[] transformButtonInfo = new[]
        {
            new SpawnToolButtonInfo()
            {
                ActionName = "Move",
                ToolTip = "Sets the editor gizmo to translation mode",
                Icon = Prometheus.Properties.Resources.transform_move,
                ActivatedIcon = Prometheus.Properties.Resources.transform_move_highlight
            },
            new SpawnToolButtonInfo()
            {
                ActionName = "Rotate",
                ToolTip = "Sets the editor gizmo to rotation mode",
                Icon = Prometheus.Properties.Resources.transform_rotate,
                ActivatedIcon = Prometheus.Properties.Resources.transform_rotate_highlight
            }
        };


        private SpawnToolButtonInfo[] transformSpaceButtonInfo = new[]
        {
            new SpawnToolButtonInfo()
            {
                ActionName = "World space",
                ToolTip = "Transforms the object in world space",
                Icon = Prometheus.Properties.Resources.world_space,
                ActivatedIcon = Prometheus.Properties.Resources.world_space
            },
            new SpawnToolButtonInfo()
            {
                ActionName = "Local space",
                ToolTip = "Transforms the object in its local space",
                Icon = Prometheus.Properties.Resources.local_space,
                ActivatedIcon = Prometheus.Properties.Resources.local_space
            }
        };

        private SpawnToolButtonInfo[] pivotPointButtonInfo = new[]
        {
            new SpawnToolButtonInfo()
            {
                ActionName = "Pivot",
                ToolTip = "Use the most recent selected object's pivot point",
                Icon = Prometheus.Properties.Resources.pivot_single,
                ActivatedIcon = Prometheus.Properties.Resources.pivot_single
            },
            new SpawnToolButtonInfo()
            {
                ActionName = "Center",
                ToolTip = "Use the center point of all currently selected objects",
                Icon = Prometheus.Properties.Resources.pivot_center,
                ActivatedIcon = Prometheus.Properties.Resources.pivot_center
            }
        };

        private SpawnToolButtonInfo[] snappingButtonInfo = new[]
        {
            new SpawnToolButtonInfo()
            {
                ActionName = "Snap to bsp",
                ToolTip = "Snaps the z component of the spawn's bounding box to the bsp",
                Icon = Prometheus.Properties.Resources.snap_to_bsp,
                ActivatedIcon = Prometheus.Properties.Resources.snap_to_bsp_highlight
            },
            new SpawnToolButtonInfo()
            {
                ActionName = "Snap to normal",
                ToolTip = "Snap the rotation of the spawn to the normal of the bsp",
                Icon = Prometheus.Properties.Resources.snap_to_normal,
                ActivatedIcon = Prometheus.Properties.Resources.snap_to_normal_highlight
            },
            new SpawnToolButtonInfo()
            {
                ActionName = "Use camera height",
                ToolTip = "Use the height of the camera to raycast for bsp collisions",
                Icon = Prometheus.Properties.Resources.camera_down,
                ActivatedIcon = Prometheus.Properties.Resources.camera_down_highlight
            }
        };

        /// <summary>
        /// Only a name and tooltip are set, so this entry carries no Icon or ActivatedIcon.
        /// </summary>
        private SpawnToolButtonInfo[] debugButtonInfo = new[]
        {
            new SpawnToolButtonInfo()
            {
                ActionName = "Show Z-height plane",
                ToolTip = "Draw a plane at the Z-height used for raycasting (manual z-height only)"
            }
        };
        #endregion



        /// <summary>
        /// Keeps the owning renderer and creates no graphics; that is left to InitializeUI and
        /// InitializeGraphics.
        /// </summary>
        public SpawnTransformationTool(PrometheusUIRenderer owner) : base("Spawn placement", "Spawn placement tools")
        {
            this.Owner = owner;
        }

        #region UI initialization
        public override bool InitializeUI(PrometheusUIRenderer renderer)
        {
            // Loads the icon through Owner, passing uiIconTexture and iconShaderResourceView by
            // reference; the method always reports success.
            Owner.LoadTexture(Prometheus.Properties.Resources._3d_placement_icon, ref uiIconTexture, ref iconShaderResourceView);
            return true;
        }
        #endregion

        #region Graphics initialization
        public override bool InitializeGraphics(PrometheusUIRenderer renderer, scenario_block scenario)
        {
            if (!isInitialized)
            {
                #region Initialize button icons
                this.InitializeButtonInfoGraphics(transformButtonInfo, renderer);
                this.InitializeButtonInfoGraphics(transformSpaceButtonInfo, renderer);
                this.InitializeButtonInfoGraphics(pivotPointButtonInfo, renderer);
                this.InitializeButtonInfoGraphics(snappingButtonInfo, renderer);
                this.InitializeButtonInfoGraphics(debugButtonInfo, renderer);
                #endregion

                #region Initialize spawn placement gizmo
                // The gizmo starts at the origin with no rotation and a bounding box of ±1.25 on
                // each axis, a 2.5-unit cube.
                transformationGizmo = new ItemPlacementGizmo(Vector3.Zero, Quaternion.Identity, new SharpDX.BoundingBox(-Vector3.One * 1.25f, Vector3.One * 1.25f));

                // Returning false here leaves isInitialized false, so the whole block, button
                // icons included, runs again on the next call.
                if (!transformationGizmo.InitializeGraphics(renderer))
                    return false;
                #endregion

                #region Initialize z-height plane
                zheightPlane = new Plane(2.0F, 2.0F, Vector3.Zero, Quaternion.Identity, PolygonDrawStyle.Solid);
                zheightPlane.LineColor = new Color4(0x8000FF00);
                // These endpoints and the plane's position are overwritten for each selected spawn
                // in DrawFrameLate before anything is drawn.
                zheightLine = new LineSegment(Vector3.Zero, Vector3.UnitZ, new Color4(0xFF0000FF), Vector3.Zero, Quaternion.Identity);


                zheightPlaneMesh = new PolygonMesh(Vector3.Zero, Quaternion.Identity, new Polygon[]
                {
                    zheightPlane,
                    zheightLine
                });

                if (!zheightPlaneMesh.InitializeGraphics(renderer))
                    return false;
                #endregion

                #region Quick spawn
                // Edge-only box of ±1 on each axis, drawn only while drawHoveredBoundingBox is
                // set.
                hoveredBoundingBox = new Box(-Vector3.One, Vector3.One, Vector3.Zero, Quaternion.Identity, PolygonDrawStyle.Line) { LineStyle = BoxLineStyle.Edges, LineThickness = 1.0f, LineColor = new Color4(0xFFFFFF00) };
                hoveredBoundingBoxMesh = new PolygonMesh(Vector3.Zero, Quaternion.Identity, new Polygon[] { hoveredBoundingBox });
                hoveredBoundingBoxMesh.InitializeGraphics(Owner);
                #endregion


                isInitialized = true;
            }

            #region Update scenario history
            // Refreshed on every call, outside the one-time block, so the history follows the
            // renderer's current ActiveScenario.
            scenarioChangeHistory = renderer.ActiveScenario.GetTagChangeHistory();
            #endregion


            #region Initialize bsp head.

            /*
             * The renderer doesn't parse the vertex buffers of the bsp clusters. We will do this explicitly.
             */
            for(int i = 0; i < renderer.ActiveBsp.clusters.Count; i++)
                if (renderer.ActiveBsp.clusters[i].render_data != null)
                    if (renderer.ActiveBsp.clusters[i].render_data.mesh_vertices == null)
                    {
                        // Only clusters that have render_data but no mesh_vertices yet are parsed,
                        // so repeated calls skip clusters already filled; the compressed flag
                        // decides whether the first compression_info entry or null goes to the
                        // parser.
                        bool compressed = renderer.ActiveBsp.clusters[i].section_info.geometry_compression_flags.HasFlag(global_geometry_section_info_struct_block.b_geometry_compression_flags.compressed);
                        // The capacity is preset to the section's total_vertex_count so the list
                        // does not regrow while the parser appends.
                        List<Vector3> vertices = new List<Vector3>( (int)renderer.ActiveBsp.clusters[i].section_info.total_vertex_count);

                        Mutation.Halo.Geometry.GeometryParser.ParseBspGeometryBlockForVertices(
                            renderer.ActiveBsp.clusters[i].render_data,
                            compressed ? renderer.ActiveBsp.clusters[i].section_info.compression_info[0] : null,
                            vertices);

                        renderer.ActiveBsp.clusters[i].render_data.mesh_vertices = vertices.ToArray();
                    }
            #endregion

            RegisterTagBlockNotifications();
            return true;
        }
        #endregion

        public override bool DrawFrameLate(PrometheusUIRenderer renderer, scenario_block scenario)
        {
            #region Delayed tag block notifications

            // Count is re-read on each pass, so entries queued while one is being processed are
            // handled in this same loop before the Clear.
            for (int i = 0; i < tagBlockNotifications.Count; i++)
            {
                ProcessTagBlockNotification(tagBlockNotifications[i].sender, tagBlockNotifications[i].notification, tagBlockNotifications[i].args);
            }
            tagBlockNotifications.Clear();
            #endregion

            #region Z-height raycasting

            // Resolved each frame: with useCameraHeightForZ set, a camera at Z 35 gives 35;
            // otherwise the stored raycastZHeight, 1000 by default, is used. Here it only
            // positions the debug z-height line and plane.
            float raycastHeightValue = this.raycastZHeight;

            if (useCameraHeightForZ == true)
                raycastHeightValue = renderer.Camera.Position.Z;

            #endregion

            #region Draw spawn gizmos

            // Spawn boxes, gizmo and hover box draw against the secondary depth stencil view; the
            // main one is bound again at the end of this region, and no return comes between the
            // two.
            renderer.Device.ImmediateContext.OutputMerger.SetRenderTargets(renderer.SecondaryDepthStencilView, renderer.RenderView);

            for (int i = 0; i < selectedSpawns.Count; i++)
            {
                selectedSpawns[i].BoundingBoxMesh.Position = selectedSpawns[i].SpawnInstance.Position;
                selectedSpawns[i].BoundingBoxMesh.Rotation = selectedSpawns[i].SpawnInstance.GetRotationQuaternion();
                selectedSpawns[i].BoundingBoxMesh.DrawFrame(renderer);

                if (showZHeightPlane == true)
                {
                    renderer.Device.ImmediateContext.OutputMerger.SetDepthStencilState(renderer.DepthStencilState);
                    // The mesh goes to the spawn's X/Y with Z 0 while the line and plane carry the
                    // heights: a spawn at (10, 20, 5) with height 1000 gives a mesh at (10, 20,
                    // 0), a line from (0, 0, 5) to (0, 0, 1000) and a plane at (0, 0, 1000).
                    zheightLine.Point1 = new Vector3(0.0f, 0.0f, selectedSpawns[i].SpawnInstance.Position.Z);
                    zheightLine.Point2 = new Vector3(0.0f, 0.0f, raycastHeightValue);
                    zheightPlane.Position = new Vector3(0.0f, 0.0f, raycastHeightValue);
                    zheightPlaneMesh.Position = new Vector3(selectedSpawns[i].SpawnInstance.Position.X, selectedSpawns[i].SpawnInstance.Position.Y, 0.0f);
                    zheightPlaneMesh.DrawFrame(renderer);
                }

            }



            /*
             * We're going to adjust the scale here to keep the size of the gizmo roughly the same
             * regardless of how far away it is from the camera.
             */
            if (drawTransformationGizmo == true)
            {
                // The scale is distance / 5 but never below 1. A gizmo 3 units away keeps scale 1
                // and one 20 units away gets 4, so beyond 5 units its on-screen size stays roughly
                // constant.
                float cameraDistance = Vector3.Distance(renderer.Camera.Position, transformationGizmo.Position);
                float cameraDistanceModifier = Math.Max(cameraDistance / 5.0f, 1.0f);
                transformationGizmo.Scale = cameraDistanceModifier;
                transformationGizmo.DrawFrame(renderer);
            }

            // Nothing in this method moves the hover box; it is drawn with the pose it was last
            // given.
            if (drawHoveredBoundingBox)
            {
                hoveredBoundingBoxMesh.DrawFrame(renderer);
            }


            renderer.Device.ImmediateContext.OutputMerger.SetRenderTargets(renderer.DepthStencilView, renderer.RenderView);

            #endregion

            // Always returns true.
            return true;
        }
    }
}
