/*
 * Provides an ImGui window that edits the fields of a tag instance through reflection, using a
 * field cache built from the owner's cache id and tag instance. The constructor pushes the root
 * field set onto a stack and can walk a field trail down into nested blocks or structs, so that
 * only the innermost level is edited. Each frame RenderGuiLayer draws the top of that stack
 * through DrawTagFields. DrawUIElement sends each field to a draw method looked up by its
 * field_type, and each draw method returns whether it wrote a new value. After the window, the
 * same call draws any pending resource or message dialog and every open child editor.
 */
using GameToolsDotNet.Rendering.ImGuiUI;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using ImGuiNET;
using Mutation.Halo.UI;
using Mutation.Halo.UI.Cache;
using Mutation.HEK.Common;
using SharpDX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mutation.Halo.Rendering.UI.Dialogs
{
    public partial class TagEditorDialog
    {
        /// <summary>
        /// Starts true and is set false by the window's close button or by a Yes or No answer in
        /// the message box; the parent removes a closed child from its list.
        /// </summary>
        public bool IsOpen { get; private set; } = true;
        /// <summary>
        /// Refreshed from ImGui.IsWindowFocused only while the window's contents are drawn, and
        /// forced to false once the editor is closed.
        /// </summary>
        public bool IsFocused { get; private set; } = false;

        /// <summary>
        ///  Use this to copy around tag_block modifications
        /// </summary>
        public static TagBlockClipboardData TagBlockClipboardData { get; set; } = null;

        /// <summary>
        /// Its ViewSize sets the window's first position and size.
        /// </summary>
        public PrometheusRenderer Owner { get; private set; }

        /// <summary>
        /// Supplies the datum for the window id, the cache id and tag instance for the field cache,
        /// the Modified and ReadOnly flags, and SaveChanges.
        /// </summary>
        public TagBlockOwner TagBlockOwner { get; private set; }

        /// <summary>
        /// In this code it is read only for its hash code, which keeps a child editor's window id
        /// distinct.
        /// </summary>
        public object TagBlockInstance { get; private set; }

        public bool IsChildEditor { get; private set; }

        /// <summary>
        /// Returns a copy, so changing the array does not change the list that RenderGuiLayer walks
        /// and prunes.
        /// </summary>
        public TagEditorDialog[] ChildEditors { get { return childEditors.ToArray(); } }

        public string WindowTitle { get; set; }
        /// <summary>
        /// Starts with "###", so ImGui identifies the window by this suffix alone and the visible
        /// title can change (for example gaining "*") without creating a new window.
        /// </summary>
        private string windowId;
        public string WindowId { get { return windowId; } }
        /// <summary>
        /// Each child is drawn after this window, in reverse order, and is dropped from the list
        /// once it reports it is closed.
        /// </summary>
        private List<TagEditorDialog> childEditors = new List<TagEditorDialog>();

        /// <summary>
        /// While not null it is shown each frame until answered: Yes saves and closes, No closes,
        /// and any other result only dismisses the box.
        /// </summary>
        private ImGuiMessageBox messageBox = null;
        private TagFileSelectDialogResult tagFileSelectResult = null;
        /// <summary>
        /// Drawn every frame until DrawDialog returns true, then cleared.
        /// </summary>
        private ImGuiResourceSelectDialog<Mutation.Halo.UI.Utilities.FileTreeDatum> resourceSelectDialog;

        private TagEditorFieldCache tagFieldCache;
        /// <summary>
        /// Types missing from this map are neither drawn nor given any vertical space.
        /// </summary>
        private Dictionary<field_type, DrawUIFieldType> tagFieldRenderFunctions;

        /// <summary>
        /// These are fractions of the content width and add up to 1.0 (0.40 + 0.35 + 0.20 + 0.05).
        /// </summary>
        private const float FieldNameWidth   = 0.40f;
        private const float FieldInputWidth  = 0.35f;
        private const float FieldUnitsWidth  = 0.20f;
        private const float FieldHelpWidth   = 0.05f;

        /// <summary>
        /// Adds 132 pixels, given as a fraction of the current width, to the input share; at a
        /// width of 600 this is 0.35 + 0.22 = 0.57.
        /// </summary>
        private float FieldExtendedInputWidth { get { return FieldInputWidth + (132.0f / currentAvailableWidth); } }
        /// <summary>
        /// Updated each frame just before the fields are drawn.
        /// </summary>
        private float currentAvailableWidth = 0.0f;

        /// <summary>
        /// While true, every field is drawn whether visible or not, so that each one gets a
        /// measured height for later culling.
        /// </summary>
        private bool firstFrame = true;
        /// <summary>
        /// Captured once, on the first frame, as the cursor Y just before the fields are drawn.
        /// </summary>
        private float startingCursorPosY = 0.0f;

        /// <summary>
        /// Each entry pairs an array of fields with the object that holds their values; the bottom
        /// entry is the root tag, and only the top entry is drawn.
        /// </summary>
        private Stack<(TagEditorField[], object)> fieldSetStack = new Stack<(TagEditorField[], object)>();
        /// <summary>
        /// True when a non-empty trail was given; it changes the height passed when the window is
        /// first sized.
        /// </summary>
        private bool isScopedToField = false;

        /// <summary>
        /// Opens the editor on the whole tag, with no field trail.
        /// </summary>
        public TagEditorDialog(PrometheusRenderer owner, TagBlockOwner tagBlockOwner, object blockInstance, string title, bool isChildEditor)
        {
            this.Owner = owner;
            this.TagBlockOwner = tagBlockOwner;
            this.TagBlockInstance = blockInstance;
            this.WindowTitle = title;
            this.IsChildEditor = isChildEditor;

            InitializeUI(null);
        }

        /// <summary>
        /// Each trail entry names a field and, for a block, an element index; the editor then opens
        /// on that nested level.
        /// </summary>
        public TagEditorDialog(PrometheusRenderer owner, TagBlockOwner tagBlockOwner, object blockInstance, string title, bool isChildEditor, params Utilities.FieldTrailEntry[] fieldTrail)
        {
            this.Owner = owner;
            this.TagBlockOwner = tagBlockOwner;
            this.TagBlockInstance = blockInstance;
            this.WindowTitle = title;
            this.IsChildEditor = isChildEditor;

            InitializeUI(fieldTrail);
        }

        private void InitializeUI(Utilities.FieldTrailEntry[] fieldTrail)
        {
            // Child editors add the block instance's hash, so two children of the same tag get
            // separate windows.
            windowId = "###" + TagBlockOwner.Datum.datum.ToString();
            if (IsChildEditor)
                windowId += TagBlockInstance.GetHashCode().ToString();

            // The fields always come from the root tag instance, not from the block instance
            // passed in.
            tagFieldCache = new TagEditorFieldCache(TagBlockOwner.CacheId, TagBlockOwner.TagInstance);
            tagFieldCache.BuildFieldCache();

            // The root must be on the stack before the trail is walked, because each step resolves
            // its name inside the current top.
            fieldSetStack.Push((tagFieldCache.TagEditorFields, TagBlockOwner.TagInstance));
            if (fieldTrail != null)
            {
                isScopedToField = (fieldTrail.Length > 0);

                for (int i = 0; i < fieldTrail.Length; i++)
                {
                    // Each step looks inside the level pushed by the step before. For the trail
                    // ("a", 2), ("b", 0), it pushes element 2 of block a and then element 0 of
                    // block b inside it. A name with no match pushes nothing, so the next entry is
                    // looked up at the same level.
                    var (fields, owner) = fieldSetStack.Peek();

                    for (int j = 0; j < fields.Length; j++)
                    {
                        if (fields[j].CachedFieldInfo.FieldInfo.Name == fieldTrail[i].FieldName)
                        {
                            if (fields[j].CachedFieldInfo.TagFieldType == field_type._field_block)
                            {
                                var tagBlockField = (TagBlockTagEditorField)fields[j];
                                // The block value is indexed through dynamic, so its collection
                                // type only needs an indexer taking BlockIndex.
                                dynamic value = fields[j].CachedFieldInfo.FieldInfo.GetValue(owner);
                                object blockElement = value[fieldTrail[i].BlockIndex];
                                fieldSetStack.Push((tagBlockField.Fields, blockElement));
                            }
                            else if (fields[j].CachedFieldInfo.TagFieldType == field_type._field_struct)
                            {
                                // For a struct, the field's own value becomes the owner of the
                                // nested fields.
                                var structField = (StructTagEditorField)fields[j];
                                fieldSetStack.Push((structField.Fields, fields[j].CachedFieldInfo.FieldInfo.GetValue(owner)));
                            }
                            else
                            {
                                // Only blocks and structs can be descended into; any other type
                                // stops construction with this exception.
                                throw new Exception($"Field type '{fields[j].CachedFieldInfo.TagFieldType}' not supported for tag editor scoping");
                            }
                        }
                    }
                }
            }

            // Several field types share one drawer; for example, all six block-index variants use
            // DrawBlockIndex, and each enum and flags width shares DrawEnum or DrawBitmask.
            tagFieldRenderFunctions = new Dictionary<field_type, DrawUIFieldType>()
            {
                { field_type._field_byte, DrawPrimitive },
                { field_type._field_short, DrawPrimitive },
                { field_type._field_word, DrawPrimitive },
                { field_type._field_angle, DrawPrimitive },
                { field_type._field_real, DrawPrimitive },
                { field_type._field_char_enum, DrawEnum },
                { field_type._field_enum, DrawEnum },
                { field_type._field_long_enum, DrawEnum },
                { field_type._field_word_flags, DrawBitmask },
                { field_type._field_long_flags, DrawBitmask },
                { field_type._field_byte_flags, DrawBitmask },
                { field_type._field_block_index, DrawBlockIndex },
                { field_type._field_custom_block_index, DrawBlockIndex },
                { field_type._field_char_block_index, DrawBlockIndex },
                { field_type._field_long_block_index, DrawBlockIndex },
                { field_type._field_custom_long_block_index, DrawBlockIndex },
                { field_type._field_short_block_index, DrawBlockIndex },
                { field_type._field_short_bounds, DrawShortBounds },
                { field_type._field_angle_bounds, DrawAngleBounds },
                { field_type._field_real_bounds, DrawRealBounds },
                { field_type._field_real_fraction_bounds, DrawRealFractionBounds },
                { field_type._field_string, DrawShortString },
                { field_type._field_long_string, DrawLongString },
                { field_type._field_rgb_color, DrawColorRgb },
                { field_type._field_argb_color, DrawColorArgb },
                { field_type._field_real_rgb_color, DrawRealColorRgb },
                { field_type._field_real_argb_color, DrawRealColorArgb },
                { field_type._field_real_hsv_color, DrawRealColorHsv },
                { field_type._field_real_ahsv_color, DrawRealColorAhsv },
                { field_type._field_short_integer_bounds, DrawPoint2d },
                { field_type._field_rectangle, DrawRectangle2d },
                { field_type._field_real_point_2d, DrawRealPoint2d },
                { field_type._field_real_point_3d, DrawRealPoint3d },
                { field_type._field_real_vector_2d, DrawRealVector2d },
                { field_type._field_real_vector_3d, DrawRealVector3d },
                { field_type._field_real_quaternion, DrawRealQuaternion },
                { field_type._field_real_euler_angles_2d, DrawRealEulerAngle2d },
                { field_type._field_real_euler_angles_3d, DrawRealEulerAngle3d },
                { field_type._field_real_plane_2d, DrawRealPlane2d },
                { field_type._field_real_plane_3d, DrawRealPlane3d },
                { field_type._field_tag_reference, DrawTagReference },
                { field_type._field_data_reference, DrawDatumIndex },
                { field_type._field_string_id, DrawStringId },
                { field_type._field_struct, DrawStruct },
                { field_type._field_block, DrawTagBlock },
                { field_type._field_explanation, DrawExplanation }
            };
        }

        /// <summary>
        /// Must be called once per frame. It draws this window, then the resource dialog, the
        /// message box and the child editors, in that order.
        /// </summary>
        public void RenderGuiLayer()
        {
            // A copy is passed by ref to ImGui.Begin, which clears it when the close button is
            // pressed; IsOpen is updated from it only after End.
            bool opened = IsOpen;

            if (IsOpen)
            {
                // The "*" marks unsaved changes, and NoSavedSettings stops the layout from being
                // persisted. Begin returns false when the window is collapsed, in which case no
                // contents are drawn.
                if (ImGui.Begin(WindowTitle + (TagBlockOwner.Modified ? "*" : "") + windowId, ref opened, ImGuiWindowFlags.MenuBar | ImGuiWindowFlags.NoSavedSettings))
                {
                    if (ImGui.BeginMenuBar())
                    {
                        // The Save item is disabled while the owner is read-only.
                        if (ImGui.MenuItem("Save", !TagBlockOwner.ReadOnly))
                        {
                            TagBlockOwner.SaveChanges();
                        }

                        ImGui.EndMenuBar();
                    }

                    // ImGuiCond.Once applies these only the first time. For example, with a view
                    // width of 1600 the window is placed at x = 420 and sized to 480 wide.
                    ImGui.SetWindowPos(new Vector2((Owner.ViewSize.Width / 4) + 20.0f, 100.0f), ImGuiCond.Once);
                    // A scoped editor passes -1 for the height instead of two thirds of the view
                    // height.
                    ImGui.SetWindowSize(new Vector2(Owner.ViewSize.Width * 0.3f, isScopedToField ? -1 : Owner.ViewSize.Height * 0.66f), ImGuiCond.Once);

                    if (firstFrame)
                        startingCursorPosY = ImGui.GetCursorPosY();

                    // Only the top of the stack is drawn, so a scoped editor never shows the outer
                    // levels.
                    var (fields, owner) = fieldSetStack.Peek();

                    // Measured before drawing, so the width fractions and the visibility test use
                    // this frame's size.
                    currentAvailableWidth = ImGui.GetWindowContentRegionWidth();
                    DrawTagFields(fields, owner);
                    // Cleared only after a complete pass, so every field already has a measured
                    // height before culling begins.
                    firstFrame = false;

                    IsFocused = ImGui.IsWindowFocused();
                }
                // ImGui requires End after every Begin, even when Begin returned false.
                ImGui.End();
            }
            else
                IsFocused = false;

            if (!opened)
            {
                IsOpen = false;
            }

            // Drawn outside the window's Begin and End, so dialogs keep appearing while the window
            // is collapsed or closed.
            if (resourceSelectDialog != null)
            {
                if (!resourceSelectDialog.IsDisplayed)
                    resourceSelectDialog.ShowDialog();

                if (resourceSelectDialog.DrawDialog())
                {
                    resourceSelectDialog = null;
                }
            }

            if (messageBox != null)
            {
                if (!messageBox.IsDisplayed)
                    messageBox.ShowDialog();

                if (messageBox.DrawDialog())
                {
                    if (messageBox.Result == ImGuiDialogBoxResult.Yes)
                    {
                        // The changes are saved before the editor is marked closed.
                        TagBlockOwner.SaveChanges();
                        IsOpen = false;
                    }
                    else if (messageBox.Result == ImGuiDialogBoxResult.No)
                    {
                        IsOpen = false;
                    }

                    messageBox = null;
                }
            }

            if (childEditors.Count > 0)
            {
                // Walking backwards lets RemoveAt run without skipping the next child.
                for (int i = childEditors.Count - 1; i >= 0; i--)
                {
                    // Pushing the index scopes each child's ImGui IDs, so identical labels in
                    // different children do not collide.
                    ImGui.PushID(i.ToString());
                    childEditors[i].RenderGuiLayer();
                    if (!childEditors[i].IsOpen)
                        childEditors.RemoveAt(i);
                    ImGui.PopID();
                }
            }
        }

        /// <summary>
        /// Returns the drawer's modified flag, or false when the type is unmapped or the field is
        /// skipped. A field that is off screen is not drawn; the cursor moves down by its last
        /// measured height, so scrolling and the positions of later fields stay the same. For
        /// example, a field drawn at y = 200 that leaves the cursor at y = 226 stores a height of
        /// 26. While off screen, the cursor jumps from 200 to 226.
        /// </summary>
        private bool DrawUIElement(TagEditorField field, object owner)
        {
            // An unmapped type leaves the cursor where it was.
            if (tagFieldRenderFunctions.ContainsKey(field.CachedFieldInfo.TagFieldType))
            {
                float fieldPositionY = ImGui.GetCursorPosY();

                // The test uses the current cursor with the field's stored height. On the first
                // frame every field is drawn so that its height can be recorded.
                if ((firstFrame) || ImGui.IsRectVisible(new Vector2(currentAvailableWidth, field.FieldHeight)))
                {
                    // The position is recorded in both branches, so it stays current for culled
                    // fields too.
                    field.FieldPosition = fieldPositionY;
                    bool result = tagFieldRenderFunctions[field.CachedFieldInfo.TagFieldType](field, owner);
                    // The height is the cursor movement the drawer caused, which is what the
                    // culled branch later skips over.
                    field.FieldHeight = Math.Abs(ImGui.GetCursorPosY() - fieldPositionY);

                    return result;
                }
                else
                {
                    field.FieldPosition = fieldPositionY;
                    ImGui.SetCursorPosY(ImGui.GetCursorPosY() + field.FieldHeight);
                }
            }

            return false;
        }

        /// <summary>
        /// The widget is chosen from the CLR type of the reflected field rather than from its
        /// field_type, so any mapped tag type is edited according to its storage type. A storage
        /// type other than the six handled here throws NotSupportedException.
        /// </summary>
        private bool DrawPrimitive(TagEditorField field, object owner)
        {
            bool fieldModified = false;

            // Without a markup attribute, the reflected field name is used as the label and the
            // tooltip and units are left empty.
            string displayName = ((field.CachedFieldInfo.EditorMarkUpAttribute != null) ? field.CachedFieldInfo.EditorMarkUpAttribute.DisplayName : field.CachedFieldInfo.FieldInfo.Name);
            string tooltip = ((field.CachedFieldInfo.EditorMarkUpAttribute != null) ? field.CachedFieldInfo.EditorMarkUpAttribute.ToolTipText : "");
            string unitString = ((field.CachedFieldInfo.EditorMarkUpAttribute != null) ? field.CachedFieldInfo.EditorMarkUpAttribute.UnitsSpecifier : "");

            DrawFieldLabel(displayName);

            // Inputs stay visible but cannot be edited while the owner is read-only; this block
            // ends at the matching EndDisabled.
            ImGui.BeginDisabled(TagBlockOwner.ReadOnly);

            ImGui.SetNextItemWidth(currentAvailableWidth * FieldInputWidth);
            switch (Type.GetTypeCode(field.CachedFieldInfo.FieldInfo.FieldType))
            {
                case TypeCode.Byte:
                    byte byteValue = field.GetValue<byte>(owner);
                    // UniqueFieldName is the widget's ImGui ID, so it has to be unique within the
                    // window. The value is written back only when ImGui reports an edit, so
                    // untouched fields are never set. The 1 is the step size.
                    if (ImGui.InputScalarInt8(field.UniqueFieldName, ref byteValue, 1))
                    {
                        field.SetValue(owner, byteValue);
                        fieldModified = true;
                    }
                    break;
                case TypeCode.Int16:
                    short shortValue = field.GetValue<short>(owner);
                    if (ImGui.InputScalarInt16(field.UniqueFieldName, ref shortValue, 1))
                    {
                        field.SetValue(owner, shortValue);
                        fieldModified = true;
                    }
                    break;
                case TypeCode.UInt16:
                    ushort ushortValue = field.GetValue<ushort>(owner);
                    if (ImGui.InputScalarUInt16(field.UniqueFieldName, ref ushortValue, 1))
                    {
                        field.SetValue(owner, ushortValue);
                        fieldModified = true;
                    }
                    break;
                case TypeCode.Int32:
                    int int32Value = field.GetValue<int>(owner);
                    if (ImGui.InputScalarInt32(field.UniqueFieldName, ref int32Value, 1))
                    {
                        field.SetValue(owner, int32Value);
                        fieldModified = true;
                    }
                    break;
                case TypeCode.UInt32:
                    uint uint32Value = field.GetValue<uint>(owner);
                    if (ImGui.InputScalarUInt32(field.UniqueFieldName, ref uint32Value, 1))
                    {
                        field.SetValue(owner, uint32Value);
                        fieldModified = true;
                    }
                    break;
                case TypeCode.Single:
                    float singleValue = field.GetValue<float>(owner);
                    if (ImGui.InputFloat(field.UniqueFieldName, ref singleValue, 1))
                    {
                        field.SetValue(owner, singleValue);
                        fieldModified = true;
                    }
                    break;
                default:
                    // Reached for any storage type not listed above.
                    throw new NotSupportedException();
            }

            ImGui.EndDisabled();

            DrawUnitsAndHelpText(unitString, tooltip);

            return fieldModified;
        }

        /// <summary>
        /// Shows the options in a combo, using the parallel Options and OptionValues arrays. While
        /// the combo has keyboard focus and the owner is not read-only, the mouse wheel and the
        /// arrow keys also step through the options. The chosen value is then narrowed to the width
        /// of the field type and boxed as the field's enum type.
        /// </summary>
        private bool DrawEnum(TagEditorField field, object owner)
        {
            bool fieldModified = false;

            EnumBitmaskTagEditorField enumField = (EnumBitmaskTagEditorField)field;

            string displayName = ((field.CachedFieldInfo.EditorMarkUpAttribute != null) ? field.CachedFieldInfo.EditorMarkUpAttribute.DisplayName : field.CachedFieldInfo.FieldInfo.Name);
            string tooltip = ((field.CachedFieldInfo.EditorMarkUpAttribute != null) ? field.CachedFieldInfo.EditorMarkUpAttribute.ToolTipText : "");
            string unitString = ((field.CachedFieldInfo.EditorMarkUpAttribute != null) ? field.CachedFieldInfo.EditorMarkUpAttribute.UnitsSpecifier : "");

            DrawFieldLabel(displayName);

            // The enum is read as a uint so it can be matched against OptionValues.
            uint currentValue = Convert.ToUInt32(field.GetValue<object>(owner));
            int currentIndex = Array.IndexOf(enumField.OptionValues, currentValue);
            // A value that matches no option shows as blank, with the index at -1.
            string comboBoxValue = currentIndex != -1 ? enumField.Options[currentIndex] : "";

            ImGui.BeginDisabled(TagBlockOwner.ReadOnly);

            ImGui.SetNextItemWidth(currentAvailableWidth * FieldInputWidth);
            if (ImGui.BeginCombo(field.UniqueFieldName, comboBoxValue))
            {
                for (int j = 0; j < enumField.Options.Length; j++)
                {
                    if (ImGui.Selectable(enumField.Options[j], (j == currentIndex)))
                    {
                        currentIndex = j;
                        fieldModified = true;
                    }

                    // Gives keyboard focus to the current option when the combo opens.
                    if (j == currentIndex)
                        ImGui.SetItemDefaultFocus();
                }

                ImGui.EndCombo();
            }

            ImGui.EndDisabled();

            // Snapshot taken so that changes made by the wheel or keys below can be detected.
            int temp = currentIndex;

            // GetItemID refers to the combo, since it is the last item submitted.
            if ((ImGui.GetItemID() == ImGui.GetFocusID()) && !TagBlockOwner.ReadOnly)
            {
                if (ImGui.IsItemHovered())
                {
                    // Claims the wheel for this item, so the window does not scroll while the
                    // value changes.
                    ImGui.SetItemUsingMouseWheel();
                    float mouseWheel = ImGui.GetIO().MouseWheel;

                    // Wheel up moves to the previous option and wheel down to the next, clamped at
                    // both ends. From the unmatched index -1, a step down selects option 0, and a
                    // step up stays at -1.
                    if (mouseWheel > 0)
                    {
                        if (currentIndex > 0)
                            currentIndex--;
                    }
                    else if (mouseWheel < 0)
                    {
                        if (currentIndex < enumField.Options.Length - 1)
                            currentIndex++;
                    }
                }

                // Up and down are exclusive within a frame; Up is checked first.
                if (ImGui.IsKeyPressed(ImGuiKey.UpArrow))
                {
                    if (currentIndex > 0)
                        currentIndex--;
                }
                else if (ImGui.IsKeyPressed(ImGuiKey.DownArrow))
                {
                    if (currentIndex < enumField.Options.Length - 1)
                        currentIndex++;
                }
            }

            fieldModified |= (temp != currentIndex);

            DrawUnitsAndHelpText(unitString, tooltip);

            if (fieldModified)
            {
                // The option value is cast to the field's width before boxing; for example, a char
                // enum option with value 3 is stored as (byte)3.
                if (field.CachedFieldInfo.TagFieldType == field_type._field_char_enum)
                    field.SetValue(owner, Enum.ToObject(field.CachedFieldInfo.FieldInfo.FieldType, (byte)enumField.OptionValues[currentIndex]));
                else if (field.CachedFieldInfo.TagFieldType == field_type._field_enum)
                    field.SetValue(owner, Enum.ToObject(field.CachedFieldInfo.FieldInfo.FieldType, (short)enumField.OptionValues[currentIndex]));
                else if (field.CachedFieldInfo.TagFieldType == field_type._field_long_enum)
                    field.SetValue(owner, Enum.ToObject(field.CachedFieldInfo.FieldInfo.FieldType, (int)enumField.OptionValues[currentIndex]));
                else
                    throw new NotSupportedException();
            }

            return fieldModified;
        }

        /// <summary>
        /// Draws one checkbox per flag inside a bordered group. The units and help text sit beside
        /// the top of the group, and the cursor is then put back below it. Changed bits are written
        /// back at the flags type's width.
        /// </summary>
        private bool DrawBitmask(TagEditorField field, object owner)
        {
            bool fieldModified = false;

            EnumBitmaskTagEditorField bitmaskField = (EnumBitmaskTagEditorField)field;

            string displayName = ((field.CachedFieldInfo.EditorMarkUpAttribute != null) ? field.CachedFieldInfo.EditorMarkUpAttribute.DisplayName : field.CachedFieldInfo.FieldInfo.Name);
            string tooltip = ((field.CachedFieldInfo.EditorMarkUpAttribute != null) ? field.CachedFieldInfo.EditorMarkUpAttribute.ToolTipText : "");
            string unitString = ((field.CachedFieldInfo.EditorMarkUpAttribute != null) ? field.CachedFieldInfo.EditorMarkUpAttribute.UnitsSpecifier : "");

            DrawFieldLabel(displayName);

            uint currentValue = Convert.ToUInt32(field.GetValue<object>(owner));

            // Window-local start of the group, used later to place the units text beside it.
            Vector2 groupMin = ImGui.GetCursorPos().ToSharpDX();

            ImGui.BeginDisabled(TagBlockOwner.ReadOnly);

            // Indents the checkboxes 6 pixels inside the border; the right edge gets the same
            // 6-pixel margin later.
            float cursorX = ImGui.GetCursorPosX() + 6.0f;
            ImGui.BeginGroup();
            // Adds 5 pixels of padding above the checkboxes, matched by a second Dummy below them.
            ImGui.Dummy(new Vector2(0.0f, 5.0f));

            for (int j = 0; j < bitmaskField.Options.Length; j++)
            {
                ImGui.SetCursorPosX(cursorX);
                // CheckboxFlags toggles OptionValues[j] within currentValue. The "##" index suffix
                // keeps IDs unique even if two option names are the same.
                if (ImGui.CheckboxFlags(bitmaskField.Options[j] + "##" + j.ToString(), ref currentValue, bitmaskField.OptionValues[j]))
                    fieldModified = true;
            }

            ImGui.Dummy(new Vector2(0.0f, 5.0f));
            ImGui.EndGroup();

            ImGui.EndDisabled();

            // After EndGroup, the item rect covers the whole group in screen coordinates, which is
            // what AddRect expects.
            Vector2 groupRectMin = ImGui.GetItemRectMin().ToSharpDX();
            Vector2 groupMax = ImGui.GetItemRectMax().ToSharpDX();

            float frameHeight = ImGui.GetFrameHeight();
            groupMax.X += 6.0f;

            // Only X is used as the corner rounding: frameHeight × 0.25 × 0.5, so a frame height
            // of 20 gives 2.5.
            Vector2 frameRounding = new Vector2(frameHeight * 0.25f, frameHeight) * 0.5f;

            ImGui.GetWindowDrawList().AddRect(groupRectMin, groupMax, ImGui.GetColorU32(ImGuiCol.Border), frameRounding.X);

            Vector2 cursorPosition = ImGui.GetCursorPos().ToSharpDX();

            // Places the units text at the group's local X plus the framed width, on the group's
            // first line.
            ImGui.SetCursorPos(new Vector2(groupMin.X + (groupMax.X - groupRectMin.X), groupMin.Y));

            DrawUnitsAndHelpText(unitString, tooltip);

            // Restores the cursor to just below the group, so the next field does not follow the
            // units text.
            ImGui.SetCursorPos(cursorPosition);

            if (fieldModified)
            {
                // For example, word flags with bits 0 and 2 set are stored as (short)5.
                if (field.CachedFieldInfo.TagFieldType == field_type._field_byte_flags)
                    field.SetValue(owner, Enum.ToObject(field.CachedFieldInfo.FieldInfo.FieldType, (byte)currentValue));
                else if (field.CachedFieldInfo.TagFieldType == field_type._field_word_flags)
                    field.SetValue(owner, Enum.ToObject(field.CachedFieldInfo.FieldInfo.FieldType, (short)currentValue));
                else if (field.CachedFieldInfo.TagFieldType == field_type._field_long_flags)
                    field.SetValue(owner, Enum.ToObject(field.CachedFieldInfo.FieldInfo.FieldType, (int)currentValue));
                else
                    throw new NotSupportedException();
            }

            return fieldModified;
        }
    }
}
