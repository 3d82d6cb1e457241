/*
 * Drives an item placement gizmo with simulated mouse drags on a renderer and checks the transform
 * it yields. PlacedItem is the selected object, and the renderer hands it input each frame. A left
 * press starts a drag only when the mouse ray hits the gizmo. Later frames fold the gizmo's
 * position and rotation deltas into the item's matrix. Drag supplies the press, the move and the
 * release as three separate frames.
 */
using System;
using GameToolsDotNet.Input;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Gizmos;
using GameToolsDotNet.Rendering.DirectX.Misc;
using SharpDX;
using Xunit;

namespace Mutation.Halo.Tests.Rendering
{
  public class ItemPlacementGizmoTests
  {
    /// <summary>
    /// Drives a gizmo the way the spawn placement tool does and applies its changes to one item's transform.
    /// </summary>
    private class PlacedItem : IPickableObject
    {
      /// <summary>
      /// The box reaches 1.25 each way from the origin, and the tests grab handles relative to
      /// that: the move test grabs at x 1.25, the yaw test at two thirds of it.
      /// </summary>
      public ItemPlacementGizmo Gizmo = new ItemPlacementGizmo(Vector3.Zero, Quaternion.Identity, new SharpDX.BoundingBox(-Vector3.One * 1.25f, Vector3.One * 1.25f));
      public Matrix Transform = Matrix.Identity;

      public bool HandleInput(RenderManager manager, object context)
      {
        // On the press frame the drag starts only if the mouse ray hits the gizmo; the
        // short-circuit keeps HandleInput from running on a miss.
        if (manager.InputManager.ButtonPressed(MouseButton.Left))
          return Gizmo.DoPickingTest(manager, manager.MouseToWorldRay, context, out _, out _) && Gizmo.HandleInput(manager, null);

        // On later frames the gizmo reports deltas; when it returns false there is nothing to
        // apply and the transform stays as it is.
        if (!Gizmo.HandleInput(manager, null, out Vector3 deltaPosition, out Vector3 deltaAxis, out float deltaAngle, out _))
          return false;

        // The rotation axis comes in the gizmo's own frame, so it is turned into world space by
        // the gizmo's current rotation.
        Vector3 axis = Vector3.Transform(deltaAxis, Gizmo.Rotation);
        // The transform rotates about Gizmo.Position and then adds the position delta. The product
        // builds on what earlier frames applied, so a pure move of 2 along X just adds 2 to the
        // translation.
        Transform *= Matrix.Transformation(Vector3.Zero, Quaternion.Identity, Vector3.One, Gizmo.Position, Quaternion.RotationAxis(axis, deltaAngle), deltaPosition);
        return true;
      }

      public bool DoPickingTest(RenderManager manager, Ray pickingRay, object context, out float distance, out object pickedObjectContext)
      {
        return Gizmo.DoPickingTest(manager, pickingRay, context, out distance, out pickedObjectContext);
      }

      public void SelectObject(RenderManager manager, object context)
      {
      }

      public bool DeselectObject(RenderManager manager, object context)
      {
        return true;
      }
    }

    /// <summary>
    /// Both points are projected to screen coordinates. Each step is its own frame, so the input
    /// manager sees the press, then the move with the button still held, then the release.
    /// </summary>
    private static void Drag(TestRenderer renderer, Vector3 from, Vector3 to)
    {
      renderer.MoveMouse(renderer.Project(from));
      renderer.LeftButton(true);
      renderer.DrawFrame();
      renderer.MoveMouse(renderer.Project(to));
      renderer.DrawFrame();
      renderer.LeftButton(false);
      renderer.DrawFrame();
    }

    [Fact]
    public void DraggingTheXHandleMovesTheItemAlongX()
    {
      TestRenderer renderer = TestRenderer.Create();
      try
      {
        PlacedItem item = new PlacedItem();
        Assert.True(item.Gizmo.InitializeGraphics(renderer));
        renderer.Select(item);
        // The camera sits at y -6 and z 3 looking at (1, 0, 0), so the X axis runs across the view
        // and the drag has length on screen.
        renderer.Camera.UpdatePositionRotation(new Vector3(1f, -6f, 3f), Vector2.Zero);
        renderer.Camera.LookAt = new Vector3(1f, 0f, 0f);
        renderer.DrawFrame();

        Drag(renderer, new Vector3(1.25f, 0f, 0f), new Vector3(3.25f, 0f, 0f));

        // The drag of 2 world units along X must move the item 2 along X, to one decimal place,
        // with Y and Z unchanged. The gizmo must move with the item.
        Assert.Equal(2f, item.Transform.TranslationVector.X, 1);
        Assert.Equal(0f, item.Transform.TranslationVector.Y, 2);
        Assert.Equal(0f, item.Transform.TranslationVector.Z, 2);
        Assert.Equal(item.Transform.TranslationVector.X, item.Gizmo.Position.X, 4);
      }
      finally
      {
        renderer.Dispose();
      }
    }

    [Fact]
    public void DraggingTheYawHandleTurnsTheItemAboutZ()
    {
      TestRenderer renderer = TestRenderer.Create();
      try
      {
        PlacedItem item = new PlacedItem();
        Assert.True(item.Gizmo.InitializeGraphics(renderer));
        item.Gizmo.TransformationMode = TransformationType.Rotation;
        renderer.Select(item);
        renderer.Camera.UpdatePositionRotation(new Vector3(0f, 0f, 5f), new Vector2(MathUtil.PiOverTwo, -MathUtil.PiOverTwo)); // looking down
        renderer.DrawFrame();

        // The yaw handle sits between the X and Y handles and points along the turn.
        float o = 1.25f * 2f / 3f;
        // The grab point is pushed 0.15 along (-1, 1), the direction of a counterclockwise turn at
        // (o, o). The release point is that grab point turned 30 degrees about Z round the origin.
        Vector3 grab = new Vector3(o, o, 0f) + Vector3.Normalize(new Vector3(-1f, 1f, 0f)) * 0.15f;
        Vector3 release = Vector3.TransformCoordinate(grab, Matrix.RotationZ(MathUtil.DegreesToRadians(30f)));
        Drag(renderer, grab, release);

        // After the drag the item's X axis must point 30 degrees round from +X in the XY plane.
        // The turn is about the gizmo at the origin, so the translation stays zero.
        Vector3 facing = Vector3.TransformNormal(Vector3.UnitX, item.Transform);
        Assert.Equal(30f, MathUtil.RadiansToDegrees((float)Math.Atan2(facing.Y, facing.X)), 0);
        Assert.Equal(0f, facing.Z, 3);
        Assert.Equal(Vector3.Zero, item.Transform.TranslationVector);
      }
      finally
      {
        renderer.Dispose();
      }
    }
  }
}
