/*
 * Runs the tag editor headlessly so tests can click it and type into it. Each test gets its own
 * ImGui context and temporary folder. Tags written to that folder are loaded into a
 * TagFileCollection registered with TagCacheCollection, wrapped in a TagBlockOwner and opened in a
 * TagEditorDialog. Input is queued on ImGui's IO with a frame drawn after each event so imgui acts
 * on it. The tests then check the tag instance, the owner's Modified flag, the modification cache
 * and the file read back from disk.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using GameToolsDotNet.Rendering.DirectX;
using ImGuiNET;
using Mutation.Halo.Cache;
using Mutation.Halo.Rendering;
using Mutation.Halo.Rendering.UI;
using Mutation.Halo.Rendering.UI.Dialogs;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Cache;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Tags;
using Mutation.HEK.Common;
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
    /// <summary>
    /// A new GUID for each test-class instance; xUnit builds one instance per test, so every test
    /// writes into its own folder, which Dispose deletes with its contents.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tageditor_" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Created in the constructor and destroyed in Dispose; imgui keeps one current context, which
    /// is why the class joins the "ImGui context" collection so its tests run one at a time.
    /// </summary>
    private readonly IntPtr context;

    /// <summary>
    /// Gives the editor a renderer with a zero handle and the same 1280x720 size as the IO display;
    /// every remapped button query answers false, so only the mouse and keyboard events the tests
    /// queue reach the editor.
    /// </summary>
    private class EditorHost : PrometheusRenderer
    {
      public EditorHost() : base(IntPtr.Zero, new Size(1280, 720), new RenderConfig())
      {
      }

      public override bool GetRemappedButtonPress(InputAction action) => false;

      public override bool GetRemappedButtonHeld(InputAction action) => false;

      public override bool GetRemappedButtonReleased(InputAction action) => false;
    }

    /// <summary>
    /// Called straight into the native library; returns the id imgui marked as hovered during the
    /// last frame, which FindIn compares with the id it computed.
    /// </summary>
    [DllImport("cimgui", CallingConvention = CallingConvention.Cdecl)]
    private static extern uint igGetHoveredID();

    public TagEditorDialogTests()
    {
      Directory.CreateDirectory(folder);
      context = ImGui.CreateContext();
      var io = ImGui.GetIO();
      unsafe
      {
        // With no ini file imgui neither loads nor writes saved window positions, so each test
        // starts from default layout.
        io.NativePtr->IniFilename = null;
      }
      io.DisplaySize = new NVector2(1280, 720);
      // NewFrame requires a positive delta time.
      io.DeltaTime = 1.0f / 60.0f;
      // Asking for the atlas pixels builds the font atlas, which NewFrame needs; the pixel data
      // itself is not used.
      io.Fonts.GetTexDataAsRGBA32(out IntPtr pixels, out int width, out int height);
    }

    public void Dispose()
    {
      ImGui.DestroyContext(context);
      Directory.Delete(folder, true);
    }

    /// <summary>
    /// Events queued on IO are only processed at the next NewFrame, so each input step needs its
    /// own frame.
    /// </summary>
    private static void Frame(TagEditorDialog editor)
    {
      ImGui.NewFrame();
      editor.RenderGuiLayer();
      ImGui.Render();
    }

    /// <summary>Moves the mouse over the editor's window until the widget with the label is hovered.</summary>
    private static NVector2 Find(TagEditorDialog editor, params string[] idPath)
    {
      return FindIn(editor, editor.WindowId, idPath);
    }

    /// <summary>
    /// A first frame reopens the editor's window by name to compute the target id from inside that
    /// window's id stack and to read the window's bounds. The mouse is then swept across the
    /// window, one frame per position, until that id is hovered; the first hovering position is
    /// returned.
    /// </summary>
    private static NVector2 FindIn(TagEditorDialog editor, string window, params string[] idPath)
    {
      uint id = 0;
      NVector2 pos = default, size = default;
      ImGui.NewFrame();
      editor.RenderGuiLayer();
      ImGui.Begin(window);
      // Every path element but the last is pushed as an id scope; for ("##menubar", "Save") the id
      // is "Save" hashed under "##menubar" under the window.
      for (int i = 0; i < idPath.Length - 1; i++)
        ImGui.PushID(idPath[i]);
      id = ImGui.GetID(idPath[idPath.Length - 1]);
      for (int i = 0; i < idPath.Length - 1; i++)
        ImGui.PopID();
      pos = ImGui.GetWindowPos();
      size = ImGui.GetWindowSize();
      ImGui.End();
      ImGui.Render();

      // A grid starting 4 px inside the top-left corner, 12 px apart across and 6 px apart down,
      // ending at the window's far edges.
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
      ClickAt(editor, Find(editor, idPath), 1);
    }

    /// <summary>
    /// The mouse is moved and a frame drawn first, so the widget is already hovered when the button
    /// goes down. Each click is a press frame and then a release frame, so clicks = 2 makes a
    /// double click. One more frame at the end draws whatever the click opened or changed before
    /// the caller checks it.
    /// </summary>
    private static void ClickAt(TagEditorDialog editor, NVector2 at, int clicks)
    {
      var io = ImGui.GetIO();
      io.AddMousePosEvent(at.X, at.Y);
      Frame(editor);
      for (int i = 0; i < clicks; i++)
      {
        io.AddMouseButtonEvent(0, true);
        Frame(editor);
        io.AddMouseButtonEvent(0, false);
        Frame(editor);
      }
      Frame(editor);
    }

    private static void Type(TagEditorDialog editor, string label, string text)
    {
      // Clicking focuses the field; the queued characters go in on the next frame, and the Enter
      // press and release commit the edit.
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

    /// <summary>A vehicle collection tag (spawn time 30, no permutations) in a tag folder, opened in the editor as the tag tree does.</summary>
    private TagEditorDialog OpenVehicleCollection(out TagFileCollection<TagFile> collection, out TagBlockOwner owner)
    {
      // Saved as set.vehicle_collection with spawn time 30, then loaded back through a collection.
      // The cache id from AddTagCache and the datum together identify the tag to its
      // TagBlockOwner.
      var tag = (vehicle_collection_block)TagGroups.TagGroups.CreateTagInstance("vehc");
      tag.TagFilePath = "set";
      tag.spawn_time__in_seconds__0___default = 30;
      TagFile.CreateNew(folder, "set.vehicle_collection", tag).Save();

      collection = new TagFileCollection<TagFile>(folder, false, false);
      collection.Initialize();
      int cacheId = TagCacheCollection.AddTagCache(collection);
      datum_index datum = collection[collection.IndexOf("set.vehicle_collection")].Datum;
      owner = new TagBlockOwner(cacheId, datum, collection.GetTagFile(datum));
      return new TagEditorDialog(new EditorHost(), owner, owner.TagInstance, "set.vehicle_collection", false);
    }

    /// <summary>
    /// One enum and one flags type per backing width (byte, short, int), each with a single member,
    /// so the field cache yields every width.
    /// </summary>
    private enum CharKind : byte { A }
    private enum ShortKind : short { A }
    private enum LongKind : int { A }
    [Flags] private enum CharFlags : byte { A = 1 }
    [Flags] private enum ShortFlags : short { A = 1 }
    [Flags] private enum LongFlags : int { A = 1 }

    /// <summary>A field of each plain kind: integers and reals, enums and flags of each width, block indices with and without a block function.</summary>
    private class PlainKinds
    {
      public byte u8;
      public short s16;
      public ushort u16;
      public int s32;
      public uint u32;
      public float real;
      public CharKind charEnum;
      public ShortKind shortEnum;
      public LongKind longEnum;
      public CharFlags charFlags;
      public ShortFlags shortFlags;
      public LongFlags longFlags;
      [BlockIndex("b")] public byte charIndex;
      [BlockIndex("b")] public short shortIndex;
      [BlockIndex("b")] public int longIndex;
      /// <summary>
      /// The second form of block index: an empty block name together with a named block function.
      /// </summary>
      [BlockIndex("", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::GetBlockNotImplemented")] public byte charIndex2;
      [BlockIndex("", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::GetBlockNotImplemented")] public short shortIndex2;
      [BlockIndex("", "Mutation.Halo.TagGroups.Attributes.BlockIndexAttribute::GetBlockNotImplemented")] public int longIndex2;
    }

    [Fact]
    public void EveryFieldKindTheLayoutCacheGivesHasAWidget()
    {
      TagEditorDialog editor = OpenVehicleCollection(out _, out _);
      // The editor's private map from field type to widget function, read by reflection.
      var widgets = (System.Collections.IDictionary)typeof(TagEditorDialog)
        .GetField("tagFieldRenderFunctions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);

      var kinds = new List<field_type>();
      var fields = TagFieldCache.GetFieldIteratorForTagBlockType(typeof(PlainKinds), EngineVersion.None, TagFieldFlags.None, TagFieldFlags.NonTagField, true);
      for (fields.Reset(); fields.HasNext(); fields++)
        kinds.Add(fields.CurrentField.TagFieldType);
      // 3 integer widths signed and unsigned plus the real make 6, then 3 enums, 3 flags and 6
      // block indices: 18 in all. This check ensures the field cache skipped none of the fields.
      Assert.Equal(18, kinds.Count);
      // the field types: every kind but raw data, vertex buffers and bare group tags, which the editor has no widget for
      kinds.AddRange(typeof(TagReference).Assembly.GetTypes().SelectMany(t => t.GetCustomAttributes<GuerillaTypeAttribute>(false))
        .Select(a => a.FieldType).Where(k => k != field_type._field_data && k != field_type._field_vertex_buffer && k != field_type._field_tag));
      kinds.Add(field_type._field_struct);

      // Projected to names, so a failure lists exactly the kinds that have no widget.
      Assert.Empty(kinds.Where(k => !widgets.Contains(k)).Select(k => k.ToString()));
    }

    [Fact]
    public void ATagReferencePickedFromTheTagTreeIsAssignedAndSaved()
    {
      // Two particle physics tags, a and b; a is opened, and its template reference should end up
      // pointing at b.
      foreach (string name in new[] { "a", "b" })
      {
        var particle = (particle_physics_block)TagGroups.TagGroups.CreateTagInstance("pmov");
        particle.TagFilePath = name;
        TagFile.CreateNew(folder, name + ".particle_physics", particle).Save();
      }
      var collection = new TagFileCollection<TagFile>(folder, false, false);
      collection.Initialize();
      int cacheId = TagCacheCollection.AddTagCache(collection);
      datum_index datum = collection[collection.IndexOf("a.particle_physics")].Datum;
      TagFile tagFile = collection.GetTagFile(datum);
      var owner = new TagBlockOwner(cacheId, datum, tagFile);
      var tag = (particle_physics_block)owner.TagInstance;
      var editor = new TagEditorDialog(new EditorHost(), owner, tag, "a.particle_physics", false);
      // A few frames are drawn first so the window has a laid-out position and size before FindIn
      // reads them.
      for (int i = 0; i < 3; i++)
        Frame(editor);

      // field ids: flags 0, template 1; the picker lists the particle physics tags, filtered down to "b"
      Click(editor, "...##tag_field_1");
      // The picker opens as its own "Select a tag" window, so its filter box is looked up in that
      // window instead of the editor's.
      ClickAt(editor, FindIn(editor, "Select a tag", "##resource_filter"), 1);
      ImGui.GetIO().AddInputCharacter('b');
      Frame(editor);
      NVector2 pos = default;
      // A frame that reopens the picker window just to read where it is.
      ImGui.NewFrame();
      editor.RenderGuiLayer();
      ImGui.Begin("Select a tag");
      pos = ImGui.GetWindowPos();
      ImGui.End();
      ImGui.Render();
      var style = ImGui.GetStyle();
      // The y of the middle of the first list row: the window's top plus two frame heights, one
      // item spacing and twice the window padding, then half a text line into the row.
      float firstRow = pos.Y + 2 * ImGui.GetFrameHeight() + style.ItemSpacing.Y + 2 * style.WindowPadding.Y + ImGui.GetTextLineHeight() / 2;
      // A double click on that row is how the picker assigns the tag.
      ClickAt(editor, new NVector2(pos.X + 40, firstRow), 2);

      Assert.Equal("b.particle_physics", tagFile.ResolveTagReference(tag.template));
      Assert.Equal("pmov", tag.template.GroupTag.AsString());
      Assert.True(owner.Modified);

      Click(editor, "##menubar", "Save");
      // The file is read back from disk, so the reference is checked as saved, not as held in
      // memory.
      var saved = TagFile.ReadFromFile(folder, "a.particle_physics");
      Assert.Equal("b.particle_physics", saved.ResolveTagReference(((particle_physics_block)saved.TagInstance).template));
    }

    [Fact]
    public void EditsAndBlockChangesInTheEditorAreRecordedSavedAndReverted()
    {
      TagEditorDialog editor = OpenVehicleCollection(out TagFileCollection<TagFile> collection, out TagBlockOwner owner);
      var opened = (vehicle_collection_block)owner.TagInstance;
      for (int i = 0; i < 3; i++)
        Frame(editor);

      // field ids: spawn time 0; the permutation block's fields 1-3 come before the block itself (4)
      Type(editor, "##tag_field_0", "45");
      Assert.Equal(45, opened.spawn_time__in_seconds__0___default);
      Assert.True(owner.Modified);
      Assert.Equal(1, collection.TagModificationCache.UnsavedTagCount);

      // Add makes element 0; its weight (field 1) becomes 0.5 and its variant name (field 3)
      // becomes "jeep" through the owner's string id cache.
      Click(editor, "Add##tag_field_4.add_btn");
      Type(editor, "##tag_field_1", "0.5");
      Type(editor, "##tag_field_3", "jeep");
      Assert.Equal("jeep", owner.StringIdCache[opened.vehicle_permutations[0].variant_name]);
      Click(editor, "Copy##tag_field_4.copy_btn");
      Click(editor, "Paste##tag_field_4.paste_btn");
      Click(editor, "Insert##tag_field_4.insert_btn");
      // After copy, paste and insert the block holds three elements: the edited one, a new
      // zero-weight one, and the pasted copy with weight 0.5. NotSame shows the copy is a separate
      // object.
      Assert.Equal(new[] { 0.5f, 0.0f, 0.5f }, opened.vehicle_permutations.Select(p => p.weight));
      Assert.NotSame(opened.vehicle_permutations[0], opened.vehicle_permutations[2]);

      // Saving clears Modified and brings the unsaved count from 1 back to 0.
      Click(editor, "##menubar", "Save");
      Assert.False(owner.Modified);
      Assert.Equal(0, collection.TagModificationCache.UnsavedTagCount);
      TagFile savedFile = TagFile.ReadFromFile(folder, "set.vehicle_collection");
      var saved = (vehicle_collection_block)savedFile.TagInstance;
      Assert.Equal(45, saved.spawn_time__in_seconds__0___default);
      Assert.Equal(new[] { 0.5f, 0.0f, 0.5f }, saved.vehicle_permutations.Select(p => p.weight));
      // Resolving through the saved file shows the variant name string id was written with the
      // copied element.
      Assert.Equal("jeep", savedFile.ResolveStringId(saved.vehicle_permutations[2].variant_name));

      // These edits come after the save: 3 elements become 2, and the spawn time becomes 7.
      Click(editor, "Delete##tag_field_4.delete_btn");
      Type(editor, "##tag_field_0", "7");
      Assert.Equal(2, opened.vehicle_permutations.Count);
      Assert.Equal(7, opened.spawn_time__in_seconds__0___default);

      // Discarding goes back to the last save, not to the tag as first opened: spawn time 45 (not
      // 30) and three weights again.
      opened.GetTagChangeHistory().DiscardUnsavedChanges();
      Assert.Equal(45, opened.spawn_time__in_seconds__0___default);
      Assert.Equal(new[] { 0.5f, 0.0f, 0.5f }, opened.vehicle_permutations.Select(p => p.weight));
      Assert.Equal(0, collection.TagModificationCache.UnsavedTagCount);
    }

    /// <summary>The first frame of an editor draws every field, down to the elements of nested blocks.</summary>
    [Fact]
    public void ATagOfEveryGroupWithNestedBlocksIsShown()
    {
      // Each group gets a tag with block elements added by the helper, saved under the group's
      // name as extension. The test passes when one frame of each editor draws without throwing.
      foreach (TagGroup group in TagGroups.TagGroups.TagGroupCollection)
      {
        TagInstance tag = TagGroups.TagGroups.CreateTagInstance(group.GroupTag);
        tag.TagFilePath = "tag";
        TagFileTests.AddBlockElements(tag, 0);
        TagFile.CreateNew(folder, "tag." + group.Name, tag).Save();
      }
      var collection = new TagFileCollection<TagFile>(folder, false, false);
      collection.Initialize();
      int cacheId = TagCacheCollection.AddTagCache(collection);

      foreach (TagGroup group in TagGroups.TagGroups.TagGroupCollection)
      {
        datum_index datum = collection[collection.IndexOf("tag." + group.Name)].Datum;
        var owner = new TagBlockOwner(cacheId, datum, collection.GetTagFile(datum));
        Frame(new TagEditorDialog(new EditorHost(), owner, owner.TagInstance, group.Name, false));
      }
    }
  }
}
