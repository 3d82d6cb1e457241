using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using GameToolsDotNet.Rendering.DirectX;
using ImGuiNET;
using Mutation.Halo.Cache;
using Mutation.Halo.Rendering;
using Mutation.Halo.Rendering.UI;
using Mutation.Halo.Rendering.UI.Dialogs;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;
using Xunit;
using NVector2 = System.Numerics.Vector2;

namespace Mutation.Halo.Tests.Rendering
{
  /// <summary>
  /// The tag editor on a headless ImGui context over a tag folder the test writes: widgets are found by hovering the
  /// mouse over the window until imgui reports the widget's id as hovered, then clicked and typed into through ImGui's IO.
  /// </summary>
  [Collection("ImGui context")]
  public class TagEditorDialogTests : IDisposable
  {
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tageditor_" + Guid.NewGuid().ToString("N"));
    private readonly IntPtr context;

    private class EditorHost : PrometheusRenderer
    {
      public EditorHost() : base(IntPtr.Zero, new Size(1280, 720), new RenderConfig())
      {
      }

      public override bool GetRemappedButtonPress(InputAction action) => false;

      public override bool GetRemappedButtonHeld(InputAction action) => false;

      public override bool GetRemappedButtonReleased(InputAction action) => false;
    }

    [DllImport("cimgui", CallingConvention = CallingConvention.Cdecl)]
    private static extern uint igGetHoveredID();

    public TagEditorDialogTests()
    {
      TagTestData.EnsureTagGroups();
      Directory.CreateDirectory(folder);
      context = ImGui.CreateContext();
      var io = ImGui.GetIO();
      unsafe
      {
        io.NativePtr->IniFilename = null;
      }
      io.DisplaySize = new NVector2(1280, 720);
      io.DeltaTime = 1.0f / 60.0f;
      io.Fonts.GetTexDataAsRGBA32(out IntPtr pixels, out int width, out int height);
    }

    public void Dispose()
    {
      ImGui.DestroyContext(context);
      Directory.Delete(folder, true);
    }

    private static void Frame(TagEditorDialog editor)
    {
      ImGui.NewFrame();
      editor.RenderGuiLayer();
      ImGui.Render();
    }

    /// <summary>Moves the mouse over the editor's window until the widget with the label is hovered.</summary>
    private static NVector2 Find(TagEditorDialog editor, params string[] idPath)
    {
      uint id = 0;
      NVector2 pos = default, size = default;
      ImGui.NewFrame();
      editor.RenderGuiLayer();
      ImGui.Begin(editor.WindowId);
      for (int i = 0; i < idPath.Length - 1; i++)
        ImGui.PushID(idPath[i]);
      id = ImGui.GetID(idPath[idPath.Length - 1]);
      for (int i = 0; i < idPath.Length - 1; i++)
        ImGui.PopID();
      pos = ImGui.GetWindowPos();
      size = ImGui.GetWindowSize();
      ImGui.End();
      ImGui.Render();

      for (float y = pos.Y + 4; y < pos.Y + size.Y; y += 6)
      {
        for (float x = pos.X + 4; x < pos.X + size.X; x += 12)
        {
          ImGui.GetIO().AddMousePosEvent(x, y);
          Frame(editor);
          if (igGetHoveredID() == id)
            return new NVector2(x, y);
        }
      }
      throw new InvalidOperationException("No widget " + string.Join("/", idPath));
    }

    private static void Click(TagEditorDialog editor, params string[] idPath)
    {
      NVector2 at = Find(editor, idPath);
      var io = ImGui.GetIO();
      io.AddMousePosEvent(at.X, at.Y);
      io.AddMouseButtonEvent(0, true);
      Frame(editor);
      io.AddMouseButtonEvent(0, false);
      Frame(editor);
      Frame(editor);
    }

    private static void Type(TagEditorDialog editor, string label, string text)
    {
      Click(editor, label);
      // a number field selects its text when clicked: what is typed replaces it
      var io = ImGui.GetIO();
      foreach (char c in text)
        io.AddInputCharacter(c);
      Frame(editor);
      io.AddKeyEvent(ImGuiKey.Enter, true);
      Frame(editor);
      io.AddKeyEvent(ImGuiKey.Enter, false);
      Frame(editor);
    }

    [Fact]
    public void AnEditAndABlockAddedInTheEditorAreRecordedSavedAndReverted()
    {
      var tag = (vehicle_collection_block)TagGroups.TagGroups.CreateTagInstance("vehc");
      tag.TagFilePath = "set";
      tag.spawn_time__in_seconds__0___default = 30;
      TagFile.CreateNew(folder, "set.vehicle_collection", tag).Save();

      var collection = new TagFileCollection<TagFile>(folder, false, false);
      collection.Initialize();
      int cacheId = TagCacheCollection.AddTagCache(collection);
      datum_index datum = collection[collection.IndexOf("set.vehicle_collection")].Datum;
      var owner = new TagBlockOwner(cacheId, datum, collection.GetTagFile(datum));
      var opened = (vehicle_collection_block)owner.TagInstance;
      var editor = new TagEditorDialog(new EditorHost(), owner, opened, "set.vehicle_collection", false);
      for (int i = 0; i < 3; i++)
        Frame(editor);

      // field ids: spawn time 0; the permutation block's fields 1-3 come before the block itself (4)
      Type(editor, "##tag_field_0", "45");
      Assert.Equal(45, opened.spawn_time__in_seconds__0___default);
      Assert.True(owner.Modified);
      Assert.Equal(1, collection.TagModificationCache.UnsavedTagCount);

      Click(editor, "Add##tag_field_4.add_btn");
      Assert.Single(opened.vehicle_permutations);

      Click(editor, "##menubar", "Save");
      Assert.False(owner.Modified);
      Assert.Equal(0, collection.TagModificationCache.UnsavedTagCount);
      var saved = (vehicle_collection_block)TagFile.ReadFromFile(folder, "set.vehicle_collection").TagInstance;
      Assert.Equal(45, saved.spawn_time__in_seconds__0___default);
      Assert.Single(saved.vehicle_permutations);

      Click(editor, "Delete##tag_field_4.delete_btn");
      Type(editor, "##tag_field_0", "7");
      Assert.Empty(opened.vehicle_permutations);
      Assert.Equal(7, opened.spawn_time__in_seconds__0___default);

      opened.GetTagChangeHistory().DiscardUnsavedChanges();
      Assert.Equal(45, opened.spawn_time__in_seconds__0___default);
      Assert.Single(opened.vehicle_permutations);
      Assert.Equal(0, collection.TagModificationCache.UnsavedTagCount);
    }
  }
}
