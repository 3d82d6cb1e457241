// Glue between the code and the ImGui.NET 1.89.1 package: ImGui calls taking SharpDX vectors hand on to the package's
// System.Numerics forms, and the internal functions the package does not wrap call its native library.
using System;
using System.Runtime.InteropServices;
using System.Text;
using ImGuiNET;
using SharpDX;
using NVector2 = System.Numerics.Vector2;
using NVector3 = System.Numerics.Vector3;
using NVector4 = System.Numerics.Vector4;

namespace ImGuiNET
{
  /// <summary>imgui's internal item flags (1.89.1 values); the package does not declare them.</summary>
  [Flags]
  public enum ImGuiItemFlags
  {
    /// <summary>
    /// Only None and MixedValue are declared. imgui's internal ImGuiItemFlags has more flags, such
    /// as Disabled and ReadOnly, which PushItemFlag can take here only as cast bit values.
    /// </summary>
    None = 0,
    MixedValue = 1 << 6
  }

  /// <summary>An imgui dock node (ImGuiDockNode*), as DockBuilderGetNode returns it.</summary>
  public unsafe struct ImGuiDockNodePtr
  {
    public IntPtr NativePtr;

    public ImGuiDockNodePtr(IntPtr nativePtr)
    {
      NativePtr = nativePtr;
    }

    /// <summary>After ID and SharedFlags in ImGuiDockNode; imgui merges it into the node's flags on its next update.</summary>
    public ref ImGuiDockNodeFlags LocalFlags => ref *(ImGuiDockNodeFlags*)((byte*)NativePtr + 8);
  }
}

/// <summary>
/// In the global namespace so that the calls also bind where a file names ImGuiNET.ImGui in full without a using.
/// </summary>
public static unsafe class ImGuiGlue
{
  extension(ImGui)
  {
    public static bool Button(string label, Vector2 size) => ImGui.Button(label, N(size));

    public static void Dummy(Vector2 size) => ImGui.Dummy(N(size));

    public static bool BeginChild(string id, Vector2 size) => ImGui.BeginChild(id, N(size));

    public static bool BeginChild(string id, Vector2 size, bool border) => ImGui.BeginChild(id, N(size), border);

    public static bool BeginChild(string id, Vector2 size, bool border, ImGuiWindowFlags flags) => ImGui.BeginChild(id, N(size), border, flags);

    public static bool BeginListBox(string label, Vector2 size) => ImGui.BeginListBox(label, N(size));

    public static bool BeginTable(string id, int columns, ImGuiTableFlags flags, Vector2 outerSize) => ImGui.BeginTable(id, columns, flags, N(outerSize));

    public static void Image(IntPtr textureId, Vector2 size) => ImGui.Image(textureId, N(size));

    public static void Image(IntPtr textureId, Vector2 size, Vector2 uv0, Vector2 uv1) => ImGui.Image(textureId, N(size), N(uv0), N(uv1));

    public static bool ImageButton(string id, IntPtr textureId, Vector2 size) => ImGui.ImageButton(id, textureId, N(size));

    public static void ProgressBar(float fraction, Vector2 size) => ImGui.ProgressBar(fraction, N(size));

    public static void ProgressBar(float fraction, Vector2 size, string overlay) => ImGui.ProgressBar(fraction, N(size), overlay);

    public static bool Selectable(string label, bool selected, ImGuiSelectableFlags flags, Vector2 size) => ImGui.Selectable(label, selected, flags, N(size));

    public static bool IsRectVisible(Vector2 size) => ImGui.IsRectVisible(N(size));

    public static void SetCursorPos(Vector2 position) => ImGui.SetCursorPos(N(position));

    public static void SetWindowPos(Vector2 position, ImGuiCond cond) => ImGui.SetWindowPos(N(position), cond);

    public static void SetWindowSize(Vector2 size, ImGuiCond cond) => ImGui.SetWindowSize(N(size), cond);

    public static void PushStyleVar(ImGuiStyleVar styleVar, Vector2 value) => ImGui.PushStyleVar(styleVar, N(value));

    public static void PushStyleColor(ImGuiCol col, Vector4 color) => ImGui.PushStyleColor(col, N(color));

    public static void TextColored(Vector4 color, string text) => ImGui.TextColored(N(color), text);

    public static bool InputFloat2(string label, ref Vector2 v)
    {
      var n = N(v);
      bool changed = ImGui.InputFloat2(label, ref n);
      if (changed)
        v = new Vector2(n.X, n.Y);
      return changed;
    }

    public static bool InputFloat3(string label, ref Vector3 v)
    {
      var n = new NVector3(v.X, v.Y, v.Z);
      bool changed = ImGui.InputFloat3(label, ref n);
      if (changed)
        v = new Vector3(n.X, n.Y, n.Z);
      return changed;
    }

    public static bool ColorEdit3(string label, ref Vector3 color, ImGuiColorEditFlags flags)
    {
      var n = new NVector3(color.X, color.Y, color.Z);
      bool changed = ImGui.ColorEdit3(label, ref n, flags);
      if (changed)
        color = new Vector3(n.X, n.Y, n.Z);
      return changed;
    }

    public static bool ColorEdit4(string label, ref Vector4 color, ImGuiColorEditFlags flags)
    {
      var n = N(color);
      bool changed = ImGui.ColorEdit4(label, ref n, flags);
      if (changed)
        color = new Vector4(n.X, n.Y, n.Z, n.W);
      return changed;
    }

    /// <summary>imgui 1.89 dropped it; the width between the window's content region edges.</summary>
    public static float GetWindowContentRegionWidth() => ImGui.GetWindowContentRegionMax().X - ImGui.GetWindowContentRegionMin().X;

    /// <summary>Byte values (0-255); a step of 0 shows no +/- buttons, as for the other forms.</summary>
    public static bool InputScalarInt8(string label, ref byte v, int step = 0) => InputScalar(label, ImGuiDataType.U8, ref v, (byte)step, step != 0);

    public static bool InputScalarInt16(string label, ref short v, int step = 0) => InputScalar(label, ImGuiDataType.S16, ref v, (short)step, step != 0);

    public static bool InputScalarUInt16(string label, ref ushort v, int step = 0) => InputScalar(label, ImGuiDataType.U16, ref v, (ushort)step, step != 0);

    public static bool InputScalarInt32(string label, ref int v, int step = 0) => InputScalar(label, ImGuiDataType.S32, ref v, step, step != 0);

    public static bool InputScalarUInt32(string label, ref uint v, int step = 0) => InputScalar(label, ImGuiDataType.U32, ref v, (uint)step, step != 0);

    public static bool MenuItemEx(string label, string icon, string shortcut = null, bool selected = false, bool enabled = true)
    {
      fixed (byte* l = Utf8(label), i = Utf8(icon), s = Utf8(shortcut))
        return igMenuItemEx(l, i, s, B(selected), B(enabled)) != 0;
    }

    public static bool BeginMenuEx(string label, string icon, bool enabled = true)
    {
      fixed (byte* l = Utf8(label), i = Utf8(icon))
        return igBeginMenuEx(l, i, B(enabled)) != 0;
    }

    public static void PushItemFlag(ImGuiItemFlags option, bool enabled) => igPushItemFlag(option, B(enabled));

    public static void PopItemFlag() => igPopItemFlag();

    public static uint GetItemID() => igGetItemID();

    public static uint GetFocusID() => igGetFocusID();

    /// <summary>imgui 1.89 replaced it by taking ownership of the mouse wheel for the last item.</summary>
    public static void SetItemUsingMouseWheel() => igSetItemKeyOwner(ImGuiKey.MouseWheelY, 0);

    /// <summary>Scrolls the window so that the last item is in view.</summary>
    public static void ScrollToBringRectIntoView() => igScrollToItem(0);

    public static void DockBuilderRemoveNode(uint nodeId) => igDockBuilderRemoveNode(nodeId);

    public static uint DockBuilderAddNode(uint nodeId, ImGuiDockNodeFlags flags) => igDockBuilderAddNode(nodeId, flags);

    public static void DockBuilderSetNodeSize(uint nodeId, NVector2 size) => igDockBuilderSetNodeSize(nodeId, size);

    public static uint DockBuilderSplitNode(uint nodeId, ImGuiDir splitDir, float sizeRatioForNodeAtDir, out uint idAtDir, out uint idAtOppositeDir)
    {
      fixed (uint* a = &idAtDir, b = &idAtOppositeDir)
        return igDockBuilderSplitNode(nodeId, splitDir, sizeRatioForNodeAtDir, a, b);
    }

    public static void DockBuilderDockWindow(string windowName, uint nodeId)
    {
      fixed (byte* n = Utf8(windowName))
        igDockBuilderDockWindow(n, nodeId);
    }

    public static ImGuiDockNodePtr DockBuilderGetNode(uint nodeId) => new ImGuiDockNodePtr(igDockBuilderGetNode(nodeId));

    public static void DockBuilderFinish(uint nodeId) => igDockBuilderFinish(nodeId);
  }

  extension(ImGuiDockNodeFlags)
  {
    public static ImGuiDockNodeFlags CentralNode => (ImGuiDockNodeFlags)(1 << 11);

    public static ImGuiDockNodeFlags HiddenTabBar => (ImGuiDockNodeFlags)(1 << 13);
  }

  extension(ImDrawListPtr drawList)
  {
    public void AddRect(Vector2 min, Vector2 max, uint color, float rounding) => drawList.AddRect(N(min), N(max), color, rounding);

    public void AddRectFilled(Vector2 min, Vector2 max, uint color) => drawList.AddRectFilled(N(min), N(max), color);
  }

  extension(ImFontGlyphPtr glyph)
  {
    /// <summary>
    /// Colored is bit 0 of the first word of ImFontGlyph (beside Visible and Codepoint); the package lays the three
    /// bitfields out as separate words, so its Colored property points at the right word but writes all 32 bits.
    /// </summary>
    public void SetColored(bool colored)
    {
      uint* bits = (uint*)glyph.NativePtr;
      *bits = colored ? *bits | 1u : *bits & ~1u;
    }
  }

  extension(NVector2 v)
  {
    public Vector2 ToSharpDX() => new Vector2(v.X, v.Y);
  }

  private static NVector2 N(Vector2 v) => new NVector2(v.X, v.Y);

  private static NVector4 N(Vector4 v) => new NVector4(v.X, v.Y, v.Z, v.W);

  private static bool InputScalar<T>(string label, ImGuiDataType type, ref T v, T step, bool hasStep) where T : unmanaged
  {
    fixed (T* p = &v)
      return ImGui.InputScalar(label, type, (IntPtr)p, hasStep ? (IntPtr)(&step) : IntPtr.Zero);
  }

  private static byte B(bool value) => value ? (byte)1 : (byte)0;

  private static byte[] Utf8(string s) => s == null ? null : Encoding.UTF8.GetBytes(s + "\0");

  private const string Lib = "cimgui";

  [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
  private static extern byte igMenuItemEx(byte* label, byte* icon, byte* shortcut, byte selected, byte enabled);

  [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
  private static extern byte igBeginMenuEx(byte* label, byte* icon, byte enabled);

  [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
  private static extern void igPushItemFlag(ImGuiItemFlags option, byte enabled);

  [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
  private static extern void igPopItemFlag();

  [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
  private static extern uint igGetItemID();

  [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
  private static extern uint igGetFocusID();

  [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
  private static extern void igSetItemKeyOwner(ImGuiKey key, int flags);

  [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
  private static extern void igScrollToItem(int flags);

  [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
  private static extern void igDockBuilderRemoveNode(uint nodeId);

  [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
  private static extern uint igDockBuilderAddNode(uint nodeId, ImGuiDockNodeFlags flags);

  [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
  private static extern void igDockBuilderSetNodeSize(uint nodeId, NVector2 size);

  [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
  private static extern uint igDockBuilderSplitNode(uint nodeId, ImGuiDir splitDir, float sizeRatioForNodeAtDir, uint* outIdAtDir, uint* outIdAtOppositeDir);

  [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
  private static extern void igDockBuilderDockWindow(byte* windowName, uint nodeId);

  [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
  private static extern IntPtr igDockBuilderGetNode(uint nodeId);

  [DllImport(Lib, CallingConvention = CallingConvention.Cdecl)]
  private static extern void igDockBuilderFinish(uint nodeId);
}
