/*
 * Builds a translate-and-rotate gizmo for one item, with a centre box, three axis boxes joined to
 * the origin by lines, and three arrows. It turns mouse drags into position and rotation changes.
 * All parts live in gizmo-local space inside one PolygonMesh, so setting Position or Rotation
 * moves the whole gizmo. DrawFrame highlights whichever part the mouse ray touches, and
 * DoPickingTest finds the nearest part and tags it with a TransformationKey. HandleInput then
 * works across frames: a left press picks a part and builds a drag plane from the camera angles,
 * each held frame reads the plane-hit delta into a move or a turn, and release resumes hover
 * highlighting. InitializeGraphics must run before the first press, because the press branch
 * writes to the debug plane meshes it creates.
 */
using GameToolsDotNet.Input;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
using ImGuiNET;
using Mutation.Halo.Rendering;
using Mutation.Halo.Utilities;
using SharpDX;
using System;

namespace Mutation.Halo.Tools.Rendering
{
    /// <summary>
    /// Implements both IRenderable and IPickableObject, but only rendering, picking and input are
    /// supported; clipping and selection throw.
    /// </summary>
    public class ItemTransformationGizmo : IRenderable, IPickableObject
    {
        /// <summary>
        /// Names the gizmo part grabbed by the current drag; None means no drag is active, so
        /// held-button frames are ignored.
        /// </summary>
        public enum TransformationKey
        {
            None,
            XAxis,
            YAxis,
            ZAxis,
            FreeTranslation,
            Yaw,
            Pitch,
            Roll
        }

        /// <summary>
        /// Tells the drag step which component of the plane-hit delta to read. FreeTranslation is
        /// the only case that stores two flags at once, and the drag switch compares with ==, so
        /// the combined value matches none of the single-axis branches.
        /// </summary>
        [Flags]
        public enum AxisConstraint
        {
            XAxis = 1 << 0,
            YAxis = 1 << 1,
            ZAxis = 1 << 2
        }

        /// <summary>
        /// Parent mesh of every gizmo part, so the parts' positions below are offsets from the
        /// gizmo's Position under its Rotation.
        /// </summary>
        private PolygonMesh gizmoMesh;
        private Box centerBox;
        private Box[] axisBoxes = new Box[3];
        private LineSegment[] axisLines = new LineSegment[3];
        /// <summary>
        /// Index 0 lies in the XY plane, 1 in XZ and 2 in YZ; DoPickingTest maps them to Yaw, Pitch
        /// and Roll, whose rotation axes Z, Y and X are the normals of those planes.
        /// </summary>
        private Arrow[] rotateScaleArrows = new Arrow[3];

        /// <summary>
        /// Set on a press and read on every held frame until the next press; a release leaves it as
        /// it is.
        /// </summary>
        private TransformationKey transformationType;
        /// <summary>
        /// World-space plane hit from the previous frame; each held frame measures its delta from
        /// here and then replaces it, so deltas are per-frame increments.
        /// </summary>
        private Vector3 lastPointOfIntersection;
        /// <summary>
        /// Drag plane fixed at press time; every held frame intersects the mouse ray with this same
        /// plane.
        /// </summary>
        private SharpDX.Plane transformationPlane;
        private AxisConstraint axisConstraint;
        /// <summary>
        /// Only consulted when the drag reads a delta component other than the dragged axis's own,
        /// to negate it for the camera side chosen at press time.
        /// </summary>
        private bool flipSign = false;

        /// <summary>
        /// Both properties forward to gizmoMesh, so HandleInput moving the gizmo also moves every
        /// child part.
        /// </summary>
        public Vector3 Position { get => gizmoMesh.Position; set => gizmoMesh.Position = value; }
        public Quaternion Rotation { get => gizmoMesh.Rotation; set => gizmoMesh.Rotation = value; }

        private float scale = 1.25f;
        /// <summary>
        /// The setter rebuilds part sizes only when the value actually changes; the constructor
        /// writes the field directly because the parts don't exist yet.
        /// </summary>
        public float Scale
        {
            get => scale;
            set
            {
                if (scale != value)
                {
                    scale = value;
                    UpdatePolygons();
                }
            }
        }

        /// <summary>
        /// True while a drag is in progress, which freezes hover highlighting in DrawFrame so the
        /// grabbed part keeps its look.
        /// </summary>
        public bool StyleUpdatesPaused { get; set; } = false;

        /// <summary>
        /// A 5 by 5 debug plane showing the current drag plane; both fields stay null until
        /// InitializeGraphics and are only drawn when the properties UI checkbox is ticked.
        /// </summary>
        private PolygonMesh axisMesh;
        private GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons.Plane axisPlaneMesh;
        private bool drawAxisPlaneMeshes = false;

        /// <summary>
        /// Unscaled distance from the origin to each axis box; arrows sit at two thirds of it.
        /// </summary>
        private float legLength = 1f;

        /// <summary>
        /// With the default scale 1.25, boxes are 0.25 wide, axis boxes sit 1.25 out, arrows sit
        /// about 0.833 along two axes and are 0.3125 tall.
        /// </summary>
        public ItemTransformationGizmo(Vector3 position, Quaternion rotation, float scale)
        {
            this.scale = scale;

            #region Generate Meshes

            Vector3 boxSize = new Vector3(0.20f) * this.scale;
            Vector3 origin = Vector3.Zero;

            centerBox = new Box(boxSize.X, boxSize.Y, boxSize.Z, origin, Quaternion.Identity, PolygonDrawStyle.Wireframe);
            centerBox.LineColor = new Color4(0xFFFFFFFF);

            // X axis stuff
            axisBoxes[0] = new Box(boxSize.X, boxSize.Y, boxSize.Z, origin + new Vector3(legLength * this.scale, 0f, 0f), Quaternion.Identity, PolygonDrawStyle.Wireframe);
            axisBoxes[0].LineColor = new Color4(0xFF00AEFF);
            axisLines[0] = new LineSegment(origin, axisBoxes[0].Position, new Color4(0xFF00AEFF), Vector3.Zero, Quaternion.Identity);

            // Y axis stuff
            axisBoxes[1] = new Box(boxSize.X, boxSize.Y, boxSize.Z, origin + new Vector3(0f, legLength * this.scale, 0f), Quaternion.Identity, PolygonDrawStyle.Wireframe);
            axisBoxes[1].LineColor = new Color4(0xFF09FF00);
            axisLines[1] = new LineSegment(origin, axisBoxes[1].Position, new Color4(0xFF09FF00), Vector3.Zero, Quaternion.Identity);

            // Z axis stuff
            axisBoxes[2] = new Box(boxSize.X, boxSize.Y, boxSize.Z, origin + new Vector3(0f, 0f, legLength * this.scale), Quaternion.Identity, PolygonDrawStyle.Wireframe);
            axisBoxes[2].LineColor = new Color4(0xFFFF00AE);
            axisLines[2] = new LineSegment(origin, axisBoxes[2].Position, new Color4(0xFFFF00AE), Vector3.Zero, Quaternion.Identity);

            // Two thirds of the scaled leg, used on two axes at once so each arrow sits on the
            // diagonal between two legs.
            float arrowOffset = legLength * this.scale * (2f / 3f);

            // Each arrow's rotation is fixed here and never changed by UpdatePolygons, which only
            // moves and resizes the arrows.
            rotateScaleArrows[0] = new Arrow(0.25f * this.scale, origin + new Vector3(arrowOffset, arrowOffset, 0f), Quaternion.RotationAxis(Vector3.UnitX, MathUtil.DegreesToRadians(90)) * Quaternion.RotationAxis(Vector3.UnitY, MathUtil.DegreesToRadians(-45)));
            rotateScaleArrows[0].Color = new Color4(0xFF00FFFB);
            rotateScaleArrows[0].Style = PolygonDrawStyle.Solid;

            rotateScaleArrows[1] = new Arrow(0.25f * this.scale, origin + new Vector3(arrowOffset, 0f, arrowOffset), Quaternion.RotationAxis(Vector3.UnitY, -MathUtil.DegreesToRadians(135)));
            rotateScaleArrows[1].Color = new Color4(0xFFFBFF00);
            rotateScaleArrows[1].Style = PolygonDrawStyle.Solid;

            rotateScaleArrows[2] = new Arrow(0.25f * this.scale, origin + new Vector3(0f, arrowOffset, arrowOffset), Quaternion.RotationAxis(Vector3.UnitX, MathUtil.DegreesToRadians(135)) * Quaternion.RotationAxis(Vector3.UnitZ, MathUtil.DegreesToRadians(90)));
            rotateScaleArrows[2].Color = new Color4(0xFFF700FF);
            rotateScaleArrows[2].Style = PolygonDrawStyle.Solid;
            #endregion

            // The order of this array doesn't affect picking; DoPickingTest builds its own list of
            // parts to test.
            gizmoMesh = new PolygonMesh(position, rotation, new Polygon[]
            {
                centerBox, axisBoxes[0], axisBoxes[1], axisBoxes[2],
                axisLines[0], axisLines[1], axisLines[2],
                rotateScaleArrows[0], rotateScaleArrows[1], rotateScaleArrows[2]
            });
        }

        /// <summary>
        /// Recomputes sizes and local positions with the same formulas as the constructor, so a
        /// rescaled gizmo matches a freshly built one at that scale.
        /// </summary>
        private void UpdatePolygons()
        {
            Vector3 boxSize = new Vector3(0.20f) * this.scale;
            float arrowOffset = legLength * this.scale * (2f / 3f);

            centerBox.Width = boxSize.X;
            centerBox.Height = boxSize.Y;
            centerBox.Depth = boxSize.Z;

            axisBoxes[0].Position = new Vector3(legLength * this.scale, 0f, 0f);
            axisBoxes[1].Position = new Vector3(0f, legLength * this.scale, 0f);
            axisBoxes[2].Position = new Vector3(0f, 0f, legLength * this.scale);

            for (int i = 0; i < 3; i++)
            {
                axisBoxes[i].Width = boxSize.X;
                axisBoxes[i].Height = boxSize.Y;
                axisBoxes[i].Depth = boxSize.Z;

                // DrawFrame overwrites arrow heights every frame while styles aren't paused, so
                // this value matters mainly while a drag is in progress.
                rotateScaleArrows[i].Height = 0.25f * this.scale;

                // Keeps each leg line ending at the centre of its moved box; its start stays at
                // the origin.
                axisLines[i].Point2 = axisBoxes[i].Position;
            }

            rotateScaleArrows[0].Position = new Vector3(arrowOffset, arrowOffset, 0f);
            rotateScaleArrows[1].Position = new Vector3(arrowOffset, 0f, arrowOffset);
            rotateScaleArrows[2].Position = new Vector3(0f, arrowOffset, arrowOffset);
        }

        /// <summary>
        /// Creates the debug plane meshes here rather than in the constructor. The boolean result
        /// reflects only gizmoMesh's initialization; axisMesh's result is not checked.
        /// </summary>
        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            axisPlaneMesh = new GameToolsDotNet.Rendering.DirectX.Gizmos.Polygons.Plane(5f, 5f, Vector3.Zero, Quaternion.Identity, PolygonDrawStyle.Solid);
            axisPlaneMesh.LineColor = new Color4(0x40_00_FF_00);
            axisMesh = new PolygonMesh(Position, Quaternion.Identity, new Polygon[] { axisPlaneMesh });

            axisMesh.InitializeGraphics(manager);

            return gizmoMesh.InitializeGraphics(manager);
        }

        /// <summary>
        /// Hover highlighting and drawing both happen here, so the highlight reflects the mouse
        /// position from the current frame.
        /// </summary>
        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            var prometheus = (PrometheusRenderer)manager;

            // Drawn before the gizmo and only when enabled from DrawObjectPropertiesUI.
            if (drawAxisPlaneMeshes)
                axisMesh.DrawFrame(manager);

            if (!StyleUpdatesPaused)
            {
                // Inverting the gizmo's world transform brings the mouse ray into the local space
                // where the parts' positions are defined.
                var worldToGizmoSpace = gizmoMesh.TransformationMatrix;
                worldToGizmoSpace.Invert();
                Ray gizmoMouseRay = new Ray(Vector3.TransformCoordinate(manager.MouseToWorldRay.Position, worldToGizmoSpace), Vector3.TransformNormal(manager.MouseToWorldRay.Direction, worldToGizmoSpace));
                // Renormalized after the transform so the parts' picking tests get a unit
                // direction.
                gizmoMouseRay.Direction.Normalize();

                float distance;
                object pickedObjectContext;
                for (int i = 0; i < 3; i++)
                {
                    // A hovered axis box turns solid and a hovered arrow doubles in height, for
                    // example from 0.3125 to 0.625 at scale 1.25.
                    axisBoxes[i].Style = axisBoxes[i].DoPickingTest(manager, gizmoMouseRay, null, out distance, out pickedObjectContext) ? PolygonDrawStyle.Solid : PolygonDrawStyle.Wireframe;
                    rotateScaleArrows[i].Height = (rotateScaleArrows[i].DoPickingTest(manager, gizmoMouseRay, null, out distance, out pickedObjectContext) ? 0.5f : 0.25f) * scale;
                }
                centerBox.Style = centerBox.DoPickingTest(manager, gizmoMouseRay, null, out distance, out pickedObjectContext) ? PolygonDrawStyle.Solid : PolygonDrawStyle.Wireframe;
            }

            // The gizmo is drawn with the manager's highlight depth-stencil state, which stays
            // bound on the immediate context after this call returns.
            manager.Device.ImmediateContext.OutputMerger.SetDepthStencilState(manager.HighlightDepthStencilState, 0);
            gizmoMesh.DrawFrame(manager);

            return true;
        }


        public void CleanupGraphics(RenderManager manager, object context = null)
        {
            // axisMesh is null if InitializeGraphics never ran, while gizmoMesh always exists from
            // the constructor.
            if (axisMesh != null)
                axisMesh.CleanupGraphics(manager);

            gizmoMesh.CleanupGraphics(manager);
        }



        /// <summary>
        /// Throws for every call, so code holding the gizmo as an IPickableObject must not route
        /// clipping, selection or deselection to it.
        /// </summary>
        public bool DoClippingTest(RenderManager manager, FastBoundingBox viewBox, object context = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The only setting exposed is whether the debug drag plane is drawn.
        /// </summary>
        public void DrawObjectPropertiesUI(RenderManager manager, object context = null)
        {
            ImGui.Checkbox("Draw axis plane meshes", ref drawAxisPlaneMeshes);
            ImGui.NewLine();
        }

        /// <summary>
        /// Tests each part in gizmo-local space and keeps the closest hit. On success,
        /// pickedObjectContext is a (TransformationKey, Vector3) tuple, which HandleInput unpacks
        /// with that exact cast.
        /// </summary>
        public bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
        {
            // Starting at float.MaxValue lets the first hit always win the distance comparison
            // below.
            distance = float.MaxValue;
            pickedObjectContext = null;

            bool wasObjectPicked = false;

            var worldToGizmoSpace = gizmoMesh.TransformationMatrix;
            worldToGizmoSpace.Invert();
            Ray gizmoMouseRay = new Ray(Vector3.TransformCoordinate(pickingRay.Position, worldToGizmoSpace), Vector3.TransformNormal(pickingRay.Direction, worldToGizmoSpace));
            gizmoMouseRay.Direction.Normalize();


            (IPickableObject, TransformationKey)[] itemsToTest = new (IPickableObject, TransformationKey)[]
            {
                ( axisBoxes[0], TransformationKey.XAxis ),
                ( axisBoxes[1], TransformationKey.YAxis ),
                ( axisBoxes[2], TransformationKey.ZAxis ),
                ( centerBox, TransformationKey.FreeTranslation ),
                ( rotateScaleArrows[0], TransformationKey.Yaw ),
                ( rotateScaleArrows[1], TransformationKey.Pitch ),
                ( rotateScaleArrows[2], TransformationKey.Roll ),
            };

            // Distances come from the transformed ray, so they are compared in gizmo-local units.
            for (int i = 0; i < itemsToTest.Length; i++)
            {
                float rayDistance;
                object pickedOCtx;
                if (itemsToTest[i].Item1.DoPickingTest(manager, gizmoMouseRay, null, out rayDistance, out pickedOCtx))
                {
                    // Strict less-than keeps the earlier entry on a tie, so for equal distances an
                    // axis box beats the centre box, and both beat the arrows.
                    if (rayDistance < distance)
                    {
                        distance = rayDistance;
                        // The part's own context is cast to Vector3 and shifted by the gizmo's
                        // Position only; the gizmo's rotation is not applied to it.
                        pickedObjectContext = (itemsToTest[i].Item2, (Vector3)pickedOCtx + Position);

                        wasObjectPicked = true;
                    }
                }
            }

            return wasObjectPicked;
        }

        public void SelectObject(RenderManager manager, object context)
        {
            throw new NotSupportedException();
        }

        public bool DeselectObject(RenderManager manager, object context)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Overload for the IPickableObject contract; it discards the outputs, but the drag still
        /// moves Position and Rotation.
        /// </summary>
        public bool HandleInput(RenderManager manager, object context)
        {
            return HandleInput(manager, context, out _, out _, out _);
        }

        /// <summary>
        /// Each call handles one of three phases, chosen by mouse state: a press picks a part and
        /// builds the drag plane, a held button with an active part applies a delta, and anything
        /// else returns false. The outputs report this frame's change; the gizmo applies the same
        /// change to itself.
        /// </summary>
        public bool HandleInput(RenderManager manager, object context, out Vector3 positionChange, out Vector3 rotationAxis, out float rotationAngle)
        {
            positionChange = Vector3.Zero;
            rotationAxis = Vector3.Zero;
            rotationAngle = 0f;

            // A press always cancels any earlier drag first, so pressing on empty space leaves no
            // active transformation.
            if (manager.InputManager.ButtonPressed(MouseButton.Left))
            {
                float distance;
                object pickedObjectContext;
                transformationType = TransformationKey.None;

                if (DoPickingTest(manager, manager.MouseToWorldRay, null, out distance, out pickedObjectContext))
                {
                    var pickedCtx = ((TransformationKey transformKey, Vector3 pointOfIntersection))pickedObjectContext;

                    transformationType = pickedCtx.transformKey;
                    lastPointOfIntersection = new Vector3(pickedCtx.pointOfIntersection.X, pickedCtx.pointOfIntersection.Y, Position.Z);
                    StyleUpdatesPaused = true;

                    // C# % keeps the sign of its left operand, so negatives are wrapped into [0,
                    // 360); for example -30 becomes 330.
                    float camRotationX = MathUtil.RadiansToDegrees(manager.Camera.Rotation.X) % 360f;
                    if (camRotationX < 0f)
                        camRotationX = 360f - Math.Abs(camRotationX);

                    float camRotationY = MathUtil.RadiansToDegrees(manager.Camera.Rotation.Y) % 360f;
                    if (camRotationY < 0f)
                        camRotationY = 360f - Math.Abs(camRotationY);

                    Matrix transformPlane_X_MeshRotation = Matrix.Identity;
                    Matrix transformPlane_Y_MeshRotation = Matrix.Identity;

                    Vector3 up = Vector3.Zero;

                    // For translation keys, the camera angles pick a plane normal (up), which
                    // delta component to read (axisConstraint), and its sign (flipSign). Later
                    // checks overwrite earlier ones, so the camera Y-rotation test takes priority
                    // over the X-rotation test.
                    switch (transformationType)
                    {
                        // Example: with camRotationX 270 and camRotationY 0, the plane normal is
                        // X, the constraint is ZAxis and flipSign is set, so a drag gives
                        // positionChange.X = -pointDelta.Z.
                        case TransformationKey.XAxis:
                            up = Vector3.UnitY;
                            axisConstraint = AxisConstraint.XAxis;
                            transformPlane_X_MeshRotation = Matrix.RotationAxis(Vector3.UnitX, MathUtil.DegreesToRadians(90));

                            if (camRotationX >= 225 && camRotationX <= 315)
                                flipSign = true;
                            else
                                flipSign = false;

                            if ((camRotationX >= 45 && camRotationX <= 135) || (camRotationX >= 225 && camRotationX <= 315))
                            {
                                up = Vector3.UnitX;
                                axisConstraint = AxisConstraint.ZAxis;
                                transformPlane_X_MeshRotation = Matrix.RotationAxis(Vector3.UnitY, MathUtil.DegreesToRadians(90)) * Matrix.RotationAxis(Vector3.UnitX, MathUtil.DegreesToRadians(90));
                            }

                            // When camRotationY lies within 45 degrees of 90 or 270, the plane
                            // becomes the XY plane and X motion is read directly, whatever was
                            // chosen above.
                            if ((camRotationY >= 45 && camRotationY <= 135) || (camRotationY >= 225 && camRotationY <= 315))
                            {
                                up = Vector3.UnitZ;
                                axisConstraint = AxisConstraint.XAxis;
                                transformPlane_X_MeshRotation = Matrix.Identity;
                            }
                            break;
                        case TransformationKey.YAxis:
                            up = Vector3.UnitY;
                            axisConstraint = AxisConstraint.ZAxis;
                            transformPlane_X_MeshRotation = Matrix.RotationAxis(Vector3.UnitX, MathUtil.DegreesToRadians(90));

                            // The sign flips when camRotationX is within 45 degrees of 0, the band
                            // where the default plane reads delta.Z for Y motion.
                            if (camRotationX >= 315 || camRotationX <= 45)
                                flipSign = true;
                            else
                                flipSign = false;

                            if ((camRotationX >= 45 && camRotationX <= 135) || (camRotationX >= 225 && camRotationX <= 315))
                            {
                                up = Vector3.UnitX;
                                axisConstraint = AxisConstraint.YAxis;
                                transformPlane_X_MeshRotation = Matrix.RotationAxis(Vector3.UnitY, MathUtil.DegreesToRadians(90)) * Matrix.RotationAxis(Vector3.UnitX, MathUtil.DegreesToRadians(90));
                            }

                            if ((camRotationY >= 45 && camRotationY <= 135) || (camRotationY >= 225 && camRotationY <= 315))
                            {
                                up = Vector3.UnitZ;
                                axisConstraint = AxisConstraint.YAxis;
                                transformPlane_X_MeshRotation = Matrix.Identity;
                            }
                            break;
                        // The default plane has normal Y and reads delta.Z directly; the
                        // Y-rotation band switches to the XY plane and picks X or Y by
                        // camRotationX, negating when camRotationX is within 45 degrees of 0.
                        case TransformationKey.ZAxis:
                            up = Vector3.UnitY;
                            axisConstraint = AxisConstraint.ZAxis;
                            transformPlane_X_MeshRotation = Matrix.RotationAxis(Vector3.UnitX, MathUtil.DegreesToRadians(90));
                            flipSign = false;

                            if ((camRotationX >= 45 && camRotationX <= 135) || (camRotationX >= 225 && camRotationX <= 315))
                            {
                                up = Vector3.UnitX;
                                transformPlane_X_MeshRotation *= Matrix.RotationAxis(Vector3.UnitY, MathUtil.DegreesToRadians(90));

                                if (camRotationX >= 225 && camRotationX <= 315)
                                    flipSign = true;
                            }

                            if ((camRotationY >= 45 && camRotationY <= 135) || (camRotationY >= 225 && camRotationY <= 315))
                            {
                                up = Vector3.UnitZ;
                                transformPlane_X_MeshRotation = Matrix.Identity;

                                // Near 0 and near 180 degrees of X rotation both read delta.Y, but
                                // only the first negates it; otherwise delta.X is read unsigned.
                                if (camRotationX >= 315 || camRotationX <= 45)
                                {
                                    axisConstraint = AxisConstraint.YAxis;
                                    flipSign = true;
                                }
                                else if(camRotationX >= 135 && camRotationX <= 225)
                                    axisConstraint = AxisConstraint.YAxis;
                                else
                                    axisConstraint = AxisConstraint.XAxis;
                            }
                            break;
                        // Always uses the plane through the hit point with normal Z and copies
                        // both X and Y of the delta; the drag switch ignores axisConstraint for
                        // this key.
                        case TransformationKey.FreeTranslation:
                            up = Vector3.UnitZ;
                            axisConstraint = AxisConstraint.XAxis | AxisConstraint.YAxis;
                            break;
                        // The rotation cases derive the plane normal from the gizmo's current
                        // Rotation through its Euler angles. The same matrix orients the debug
                        // plane.
                        case TransformationKey.Yaw:
                            {
                                Vector3 eulers = MatrixUtilities.RotationMatrixToEulerAngles(Matrix3x3.RotationQuaternion(Rotation));

                                Matrix rotationMatrix = Matrix.RotationAxis(Vector3.UnitY, -eulers.Y) * Matrix.RotationAxis(Vector3.UnitX, eulers.Z);

                                up = Vector3.TransformCoordinate(Vector3.UnitZ, rotationMatrix);
                                transformPlane_X_MeshRotation = rotationMatrix;
                            }
                            break;
                        // Only Pitch sets transformPlane_Y_MeshRotation, the debug plane's local
                        // transform; every other key leaves it as Identity.
                        case TransformationKey.Pitch:
                            {
                                Vector3 eulers = MatrixUtilities.RotationMatrixToEulerAngles(Matrix3x3.RotationQuaternion(Rotation));

                                Matrix rotationMatrix = Matrix.RotationAxis(Vector3.UnitZ, eulers.X) * Matrix.RotationAxis(Vector3.UnitX, eulers.Z);

                                up = Vector3.TransformCoordinate(Vector3.UnitY, rotationMatrix);

                                Vector3 originalAxis = Vector3.TransformCoordinate(Vector3.UnitZ, Matrix.RotationAxis(Vector3.UnitX, MathUtil.DegreesToRadians(90)));
                                Vector3 transformedAxis = Vector3.TransformCoordinate(Vector3.UnitX, Matrix.RotationAxis(Vector3.UnitX, MathUtil.DegreesToRadians(90)));

                                Matrix all = rotationMatrix;
                                all.Invert();

                                transformPlane_Y_MeshRotation = Matrix.RotationAxis(Vector3.UnitX, MathUtil.DegreesToRadians(90));

                                transformPlane_X_MeshRotation = rotationMatrix;
                            }
                            break;
                        case TransformationKey.Roll:
                            {
                                Vector3 eulers = MatrixUtilities.RotationMatrixToEulerAngles(Matrix3x3.RotationQuaternion(Rotation));

                                Matrix rotationMatrix = Matrix.RotationAxis(Vector3.UnitZ, eulers.X) * Matrix.RotationAxis(Vector3.UnitY, -eulers.Y);

                                up = Vector3.TransformCoordinate(Vector3.UnitX, rotationMatrix);
                                transformPlane_X_MeshRotation = Matrix.RotationAxis(Vector3.UnitY, -eulers.Y);
                            }
                            break;
                    }

                    // up is a unit axis or a rotated unit axis, so it serves directly as the plane
                    // normal.
                    transformationPlane = new SharpDX.Plane(lastPointOfIntersection, up);
                    // Intersects's return value isn't checked, so lastPointOfIntersection takes
                    // whatever its out parameter yields; on a hit, the first drag delta is
                    // measured from a point on this same plane.
                    manager.MouseToWorldRay.Intersects(ref transformationPlane, out lastPointOfIntersection);

                    // Needs InitializeGraphics to have run; both debug meshes are null before it.
                    axisPlaneMesh.TransformationMatrix = transformPlane_Y_MeshRotation;

                    axisMesh.Position = Position;
                    axisMesh.Rotation = Quaternion.RotationMatrix(transformPlane_X_MeshRotation);

                    return true;
                }
            }
            else if (transformationType != TransformationKey.None && manager.InputManager.ButtonHeld(MouseButton.Left))
            {
                // Reached only while a drag is active and the button is still held; a ray that
                // misses the plane changes nothing but still reports the input as handled.
                Vector3 currentPoint;

                if (manager.MouseToWorldRay.Intersects(ref transformationPlane, out currentPoint))
                {
                    // Example: a last hit at (1, 0, 0) and a current hit at (1.5, 0, 0) with XAxis
                    // and the XAxis constraint give positionChange.X = 0.5.
                    Vector3 pointDelta = currentPoint - lastPointOfIntersection;

                    switch (transformationType)
                    {
                        // Each translation case writes only its own axis of positionChange; a
                        // constraint matched by no branch leaves the change at zero.
                        case TransformationKey.XAxis:
                            if (axisConstraint == AxisConstraint.XAxis)
                                positionChange.X = pointDelta.X;
                            else if (axisConstraint == AxisConstraint.ZAxis)
                                positionChange.X = pointDelta.Z * (flipSign ? -1f : 1f);
                            break;
                        case TransformationKey.YAxis:
                            if (axisConstraint == AxisConstraint.ZAxis)
                                positionChange.Y = pointDelta.Z * (flipSign ? -1f : 1f);
                            else if (axisConstraint == AxisConstraint.YAxis)
                                positionChange.Y = pointDelta.Y;
                            break;
                        case TransformationKey.ZAxis:
                            if (axisConstraint == AxisConstraint.ZAxis)
                                positionChange.Z = pointDelta.Z;
                            else if (axisConstraint == AxisConstraint.XAxis)
                                positionChange.Z = pointDelta.X * (flipSign ? -1f : 1f);
                            else if (axisConstraint == AxisConstraint.YAxis)
                                positionChange.Z = pointDelta.Y * (flipSign ? -1f : 1f);
                            break;
                        case TransformationKey.FreeTranslation:
                            positionChange.X = pointDelta.X;
                            positionChange.Y = pointDelta.Y;
                            break;
                        case TransformationKey.Yaw:
                        case TransformationKey.Pitch:
                        case TransformationKey.Roll:

                            // For rotations, both plane hits are turned into unit directions from
                            // the gizmo's Position, and the angle between them is the turn for
                            // this frame.
                            Vector3 prevVec = lastPointOfIntersection - Position;
                            prevVec.Normalize();

                            Vector3 currVec = currentPoint - Position;
                            currVec.Normalize();

                            Quaternion rotationBetween = MathUtilities.RotationBetweenVectors(currVec, prevVec);

                            // The angle from the quaternion is made negative when its axis points
                            // along the drag plane's normal, which gives the turn a sign relative
                            // to that plane.
                            rotationAngle = rotationBetween.Angle;
                            if (Vector3.Dot(rotationBetween.Axis, transformationPlane.Normal) > 0f)
                                rotationAngle = -rotationAngle;

                            // Yaw, Pitch and Roll turn about local Z, Y and X, the normals of the
                            // planes their arrows lie in.
                            switch (transformationType)
                            {
                                case TransformationKey.Yaw:
                                    rotationAxis = Vector3.UnitZ;
                                    break;
                                case TransformationKey.Pitch:
                                    rotationAxis = Vector3.UnitY;
                                    break;
                                case TransformationKey.Roll:
                                    rotationAxis = Vector3.UnitX;
                                    break;
                            }

                            // Composes the frame's turn into the gizmo's Rotation; the same axis
                            // and angle also go back to the caller.
                            Rotation *= Quaternion.RotationAxis(rotationAxis, rotationAngle);
                            break;
                    }

                    // For rotation keys positionChange stays zero, so this only moves the gizmo
                    // for translations.
                    Position += positionChange;
                    // Advancing the reference point makes the next frame's delta an increment
                    // rather than a total since the press.
                    lastPointOfIntersection = currentPoint;
                }

                return true;
            }
            else
            {
                // Hover highlighting resumes on release; transformationType is left set, but the
                // held branch also needs ButtonHeld, so no drag continues.
                if (manager.InputManager.ButtonReleased(MouseButton.Left))
                {
                    StyleUpdatesPaused = false;
                }

                return false;
            }

            // Reached when a press picks no part; the drag state was already cleared to None
            // above.
            return false;
        }
    }
}
