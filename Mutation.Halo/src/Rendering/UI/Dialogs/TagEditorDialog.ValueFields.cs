/*
 * Draws ImGui editors for the fixed-size value fields of a tag block: bounds, strings, colors,
 * integer points and rectangles, real vectors, planes, angles and tag references. Most Draw
 * methods read the current value with field.GetValue, convert it to the shape an ImGui widget
 * edits (a Vector2/3/4, a string or a float array), and hand it to a shared helper. The helper
 * draws the label, draws the inputs disabled when TagBlockOwner.ReadOnly is set, then draws units
 * and help text. The returned bool reports an edit in this frame, and the caller writes back only
 * then. Tag reference edits are also logged in the tag's change history before they are applied.
 */
using System.ComponentModel;
using System.Reflection;
using ImGuiNET;
using SharpDX;
using GameToolsDotNet.Rendering;
using GameToolsDotNet.Rendering.ImGuiUI.Widgets;
using Mutation.Halo.UI.Cache;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.Cache;

namespace Mutation.Halo.Rendering.UI.Dialogs
{
    public partial class TagEditorDialog
    {
        /// <summary>
        /// Draws a display-only explanation block: the title, then the wrapped body, inside an
        /// indented group with a border. It always returns false because nothing here can be
        /// edited, so it never reports a change.
        /// </summary>
        private bool DrawExplanation(TagEditorField field, object owner)
        {
            Explanation explanation = field.GetValue<Explanation>(owner);

            ImGui.NewLine();
            ImGui.BeginGroup();
            ImGui.Indent(10);
            ImGui.NewLine();
            ImGui.Text(explanation.Name);
            // When the body text is empty, both the wrapped paragraph and its spacer line are
            // skipped, leaving only the title.
            if (explanation.Explaination != "")
            {
                ImGui.NewLine();
                ImGui.TextWrapped(explanation.Explaination);
            }
            ImGui.NewLine();
            ImGui.Unindent();
            ImGui.EndGroup();
            ImGuiEx.DrawGroupBorder(true);

            return false;
        }

        /// <summary>
        /// Edits the two 16-bit bounds as two integer inputs side by side, each 17% of the
        /// available width, instead of going through DrawBoundsFloat. An edit in either input sets
        /// valueChanged, and the whole value is written back once, after both inputs are drawn.
        /// </summary>
        private bool DrawShortBounds(TagEditorField field, object owner)
        {
            var valueChanged = false;
            ShortBounds value = field.GetValue<ShortBounds>(owner);
            // The label, tooltip and units come from the markup attribute when there is one.
            // Without it, the label falls back to the reflected field name and the tooltip and
            // units to empty strings. The same fallback is repeated in every drawing helper below.
            var fieldName = field.CachedFieldInfo.EditorMarkUpAttribute != null
                        ? field.CachedFieldInfo.EditorMarkUpAttribute.DisplayName
                        : field.CachedFieldInfo.FieldInfo.Name;
            var tooltip = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.ToolTipText
                : "";
            var unitsSpecifier = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.UnitsSpecifier
                : "";
            DrawFieldLabel(fieldName);

            // While the owning block is read-only, ImGui draws these inputs disabled and ignores
            // interaction, so they report no edit and nothing is written back.
            ImGui.BeginDisabled(TagBlockOwner.ReadOnly);
            ImGui.SetNextItemWidth(currentAvailableWidth * 0.17f);
            // The ".lower" and ".upper" suffixes give the two inputs distinct ImGui IDs. Without
            // them the two inputs would share one ID and clash.
            if (ImGui.InputScalarInt16(field.UniqueFieldName + ".lower", ref value.lower))
                valueChanged = true;

            ImGui.SameLine();
            ImGui.SetNextItemWidth(currentAvailableWidth * 0.17f);
            if (ImGui.InputScalarInt16(field.UniqueFieldName + ".upper", ref value.upper))
                valueChanged = true;
            // Every BeginDisabled needs a matching EndDisabled, and no early return sits between
            // them. The units and help text are therefore drawn outside the disabled scope.
            ImGui.EndDisabled();

            // SetValue is called only on frames with an edit, so a field that was only viewed is
            // never written.
            if (valueChanged)
                field.SetValue(owner, value);

            DrawUnitsAndHelpText(unitsSpecifier, tooltip);
            return valueChanged;
        }

        /// <summary>
        /// Angle, real and fraction bounds all share DrawBoundsFloat. Their lower and upper values
        /// are edited as raw floats, with no unit conversion or clamping in this code, and the
        /// value is written back only when the helper reports an edit.
        /// </summary>
        private bool DrawAngleBounds(TagEditorField field, object owner)
        {
            AngleBounds value = field.GetValue<AngleBounds>(owner);
            if (DrawBoundsFloat(field, ref value.lower, ref value.upper))
            {
                field.SetValue(owner, value);
                return true;
            }

            return false;
        }

        private bool DrawRealBounds(TagEditorField field, object owner)
        {
            RealBounds value = field.GetValue<RealBounds>(owner);
            if (DrawBoundsFloat(field, ref value.lower, ref value.upper))
            {
                field.SetValue(owner, value);
                return true;
            }

            return false;
        }

        private bool DrawRealFractionBounds(TagEditorField field, object owner)
        {
            RealFractionBounds value = field.GetValue<RealFractionBounds>(owner);
            if (DrawBoundsFloat(field, ref value.lower, ref value.upper))
            {
                field.SetValue(owner, value);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Edits a lower/upper float pair in one two-box input. min and max are assigned only when
        /// ImGui reports an edit, so on an unedited frame the caller's fields are left untouched.
        /// </summary>
        private bool DrawBoundsFloat(TagEditorField field, ref float min, ref float max)
        {
            var valueChanged = false;
            var fieldName = field.CachedFieldInfo.EditorMarkUpAttribute != null
                        ? field.CachedFieldInfo.EditorMarkUpAttribute.DisplayName
                        : field.CachedFieldInfo.FieldInfo.Name;
            var tooltip = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.ToolTipText
                : "";
            var unitsSpecifier = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.UnitsSpecifier
                : "";
            DrawFieldLabel(fieldName);

            // The pair is packed into a Vector2 because InputFloat2 edits two adjacent floats. For
            // example, lower 0.5 and upper 2 appear as two boxes; changing the second box to 3
            // yields min 0.5 and max 3.
            SharpDX.Vector2 bounds = new SharpDX.Vector2(min, max);
            ImGui.BeginDisabled(TagBlockOwner.ReadOnly);
            ImGui.SetNextItemWidth(currentAvailableWidth * FieldInputWidth);
            if (ImGui.InputFloat2(field.UniqueFieldName, ref bounds))
            {
                min = bounds.X;
                max = bounds.Y;
                valueChanged = true;
            }
            ImGui.EndDisabled();

            DrawUnitsAndHelpText(unitsSpecifier, tooltip);
            return valueChanged;
        }

        /// <summary>
        /// Shared single-line text editor. It edits the caller's string in place through ref and is
        /// drawn at the extended input width. The caller builds its fixed-size string type from the
        /// result only when this method returns true.
        /// </summary>
        private bool DrawStringField(TagEditorField field, ref string value, int maxLength)
        {
            var valueChanged = false;
            var fieldName = field.CachedFieldInfo.EditorMarkUpAttribute != null
                        ? field.CachedFieldInfo.EditorMarkUpAttribute.DisplayName
                        : field.CachedFieldInfo.FieldInfo.Name;
            var tooltip = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.ToolTipText
                : "";
            var unitsSpecifier = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.UnitsSpecifier
                : "";
            DrawFieldLabel(fieldName);

            ImGui.BeginDisabled(TagBlockOwner.ReadOnly);
            ImGui.SetNextItemWidth(currentAvailableWidth * FieldExtendedInputWidth);

            // The length cap is cast to uint for ImGui. The callers pass the kSizeOf of the
            // fixed-size string type they rebuild into.
            if (ImGui.InputText(field.UniqueFieldName, ref value, (uint)maxLength))
                valueChanged = true;
            ImGui.EndDisabled();

            DrawUnitsAndHelpText(unitsSpecifier, tooltip);
            return valueChanged;
        }

        /// <summary>
        /// Converts the fixed-size string to a plain string for editing. A new String32 is built
        /// from the edited text only when an edit happened.
        /// </summary>
        private bool DrawShortString(TagEditorField field, object owner)
        {
            String32 value = field.GetValue<String32>(owner);
            var str = (string)value;
            if (DrawStringField(field, ref str, String32.kSizeOf))
            {
                field.SetValue(owner, new String32(str));
                return true;
            }
            return false;
        }

        private bool DrawLongString(TagEditorField field, object owner)
        {
            String256 value = field.GetValue<String256>(owner);
            var str = (string)value;
            if (DrawStringField(field, ref str, String256.kSizeOf))
            {
                field.SetValue(owner, new String256(str));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Byte channels are scaled to 0..1 floats for ColorEdit3; the Uint8 flag makes the widget
        /// show them as 0–255 again. For example, r = 255 becomes 1.0 and g = 51 becomes 0.2.
        /// </summary>
        private bool DrawColorRgb(TagEditorField field, object owner)
        {
            var valueChanged = false;
            ColorRgb value = field.GetValue<ColorRgb>(owner);

            SharpDX.Vector3 colorVector = new SharpDX.Vector3(value.r / 255f, value.g / 255f, value.b / 255f);
            if (DrawColor3(field, ref colorVector, ImGuiColorEditFlags.NoOptions | ImGuiColorEditFlags.DisplayRGB | ImGuiColorEditFlags.Uint8 | ImGuiColorEditFlags.InputRGB))
            {
                // Each edited channel is multiplied by 255 and cast to byte. The cast truncates
                // rather than rounds: 0.2 × 255 = 51 stays 51, but 0.9 × 255 = 229.5 becomes 229.
                field.SetValue(owner, new ColorRgb((byte)(colorVector.X * 255), (byte)(colorVector.Y * 255), (byte)(colorVector.Z * 255)));
                valueChanged = true;
            }

            return valueChanged;
        }

        private bool DrawColorArgb(TagEditorField field, object owner)
        {
            var valueChanged = false;
            ColorArgb value = field.GetValue<ColorArgb>(owner);

            // ColorEdit4 works in RGBA order, so alpha is placed last, in W, even though the
            // type's name puts it first.
            SharpDX.Vector4 colorVector = new SharpDX.Vector4(value.r / 255f, value.g / 255f, value.b / 255f, value.a / 255f);
            if (DrawColor4(field, ref colorVector, ImGuiColorEditFlags.NoOptions | ImGuiColorEditFlags.DisplayRGB | ImGuiColorEditFlags.Uint8 | ImGuiColorEditFlags.InputRGB))
            {
                // The ColorArgb constructor takes alpha first, so W is passed ahead of X, Y and Z
                // to undo the RGBA packing used for the widget.
                field.SetValue(owner, new ColorArgb((byte)(colorVector.W * 255), (byte)(colorVector.X * 255), (byte)(colorVector.Y * 255), (byte)(colorVector.Z * 255)));
                valueChanged = true;
            }

            return valueChanged;
        }

        /// <summary>
        /// Real colors are already floats, so their components go to the widget unscaled. The Float
        /// flag makes the widget show decimals instead of 0–255.
        /// </summary>
        private bool DrawRealColorRgb(TagEditorField field, object owner)
        {
            var valueChanged = false;
            RealColorRgb value = field.GetValue<RealColorRgb>(owner);

            SharpDX.Vector3 colorVector = new SharpDX.Vector3(value.r, value.g, value.b);
            if (DrawColor3(field, ref colorVector, ImGuiColorEditFlags.NoOptions | ImGuiColorEditFlags.DisplayRGB | ImGuiColorEditFlags.Float | ImGuiColorEditFlags.InputRGB))
            {
                field.SetValue(owner, new RealColorRgb(colorVector.X, colorVector.Y, colorVector.Z));
                valueChanged = true;
            }

            return valueChanged;
        }

        private bool DrawRealColorArgb(TagEditorField field, object owner)
        {
            var valueChanged = false;
            RealColorArgb value = field.GetValue<RealColorArgb>(owner);

            SharpDX.Vector4 colorVector = new SharpDX.Vector4(value.r, value.g, value.b, value.a);
            if (DrawColor4(field, ref colorVector, ImGuiColorEditFlags.NoOptions | ImGuiColorEditFlags.DisplayRGB | ImGuiColorEditFlags.Float | ImGuiColorEditFlags.InputRGB))
            {
                // As with ColorArgb, the constructor takes alpha first, so W leads the argument
                // list.
                field.SetValue(owner, new RealColorArgb(colorVector.W, colorVector.X, colorVector.Y, colorVector.Z));
                valueChanged = true;
            }

            return valueChanged;
        }

        /// <summary>
        /// DisplayHSV and InputHSV make the widget read and show the three components as hue,
        /// saturation and value, so no RGB conversion is done here.
        /// </summary>
        private bool DrawRealColorHsv(TagEditorField field, object owner)
        {
            var valueChanged = false;
            RealColorHsv value = field.GetValue<RealColorHsv>(owner);

            SharpDX.Vector3 colorVector = new SharpDX.Vector3(value.hue, value.saturation, value.value);
            if (DrawColor3(field, ref colorVector, ImGuiColorEditFlags.NoOptions | ImGuiColorEditFlags.DisplayHSV | ImGuiColorEditFlags.Float | ImGuiColorEditFlags.InputHSV))
            {
                field.SetValue(owner, new RealColorHsv(colorVector.X, colorVector.Y, colorVector.Z));
                valueChanged = true;
            }

            return valueChanged;
        }

        private bool DrawRealColorAhsv(TagEditorField field, object owner)
        {
            var valueChanged = false;
            RealColorAhsv value = field.GetValue<RealColorAhsv>(owner);

            SharpDX.Vector4 colorVector = new SharpDX.Vector4(value.hue, value.saturation, value.value, value.alpha);
            // The vector holds alpha last in W, as ColorEdit4 expects.
            if (DrawColor4(field, ref colorVector, ImGuiColorEditFlags.NoOptions | ImGuiColorEditFlags.DisplayHSV | ImGuiColorEditFlags.Float | ImGuiColorEditFlags.InputHSV))
            {
                // RealColorAhsv is built with alpha first, so W comes before hue, saturation and
                // value.
                field.SetValue(owner, new RealColorAhsv(colorVector.W, colorVector.X, colorVector.Y, colorVector.Z));
                valueChanged = true;
            }

            return valueChanged;
        }

        /// <summary>
        /// Shared label, disabled-state and units drawing for three-component color editors. The
        /// caller chooses the flags, so the same helper serves byte RGB, float RGB and HSV colors.
        /// The vector is edited in place through ref, and the caller should read it back only when
        /// this method returns true.
        /// </summary>
        private bool DrawColor3(TagEditorField field, ref SharpDX.Vector3 vector, ImGuiColorEditFlags flags)
        {
            var valueChanged = false;
            var fieldName = field.CachedFieldInfo.EditorMarkUpAttribute != null
                        ? field.CachedFieldInfo.EditorMarkUpAttribute.DisplayName
                        : field.CachedFieldInfo.FieldInfo.Name;
            var tooltip = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.ToolTipText
                : "";
            var unitsSpecifier = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.UnitsSpecifier
                : "";
            DrawFieldLabel(fieldName);

            ImGui.BeginDisabled(TagBlockOwner.ReadOnly);
            ImGui.SetNextItemWidth(currentAvailableWidth * FieldExtendedInputWidth);
            if (ImGui.ColorEdit3(field.UniqueFieldName, ref vector, flags))
                valueChanged = true;
            ImGui.EndDisabled();

            DrawUnitsAndHelpText(unitsSpecifier, tooltip);
            return valueChanged;
        }

        /// <summary>
        /// Four-component counterpart of DrawColor3. It expects the vector in the order ColorEdit4
        /// uses, with alpha in W, so callers reorder the components before and after the call.
        /// </summary>
        private bool DrawColor4(TagEditorField field, ref SharpDX.Vector4 vector, ImGuiColorEditFlags flags)
        {
            var valueChanged = false;
            var fieldName = field.CachedFieldInfo.EditorMarkUpAttribute != null
                        ? field.CachedFieldInfo.EditorMarkUpAttribute.DisplayName
                        : field.CachedFieldInfo.FieldInfo.Name;
            var tooltip = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.ToolTipText
                : "";
            var unitsSpecifier = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.UnitsSpecifier
                : "";

            DrawFieldLabel(fieldName);

            ImGui.BeginDisabled(TagBlockOwner.ReadOnly);

            ImGui.SetNextItemWidth(currentAvailableWidth * FieldExtendedInputWidth);
            if (ImGui.ColorEdit4(field.UniqueFieldName, ref vector, flags))
                valueChanged = true;
            ImGui.EndDisabled();

            DrawUnitsAndHelpText(unitsSpecifier, tooltip);
            return valueChanged;
        }

        /// <summary>
        /// Edits the two 16-bit coordinates as two integer inputs. The first is narrowed by the
        /// inner spacing, so the pair plus the gap spans 35% of the width. For example, at width
        /// 1000 and spacing 4 the boxes are 171 and 175 wide, with a 4-pixel gap between them, for
        /// 350 in total.
        /// </summary>
        private bool DrawPoint2d(TagEditorField field, object owner)
        {
            var valueChanged = false;
            Point2d value = field.GetValue<Point2d>(owner);
            var fieldName = field.CachedFieldInfo.EditorMarkUpAttribute != null
                        ? field.CachedFieldInfo.EditorMarkUpAttribute.DisplayName
                        : field.CachedFieldInfo.FieldInfo.Name;
            var tooltip = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.ToolTipText
                : "";
            var unitsSpecifier = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.UnitsSpecifier
                : "";
            DrawFieldLabel(fieldName);

            ImGui.BeginDisabled(TagBlockOwner.ReadOnly);
            ImGui.SetNextItemWidth(currentAvailableWidth * 0.175f - ImGui.GetStyle().ItemInnerSpacing.X);
            if (ImGui.InputScalarInt16(field.UniqueFieldName + ".x", ref value.x))
                valueChanged = true;
            // Each component's tooltip is requested right after its own input, so it names the box
            // it was drawn for.
            DrawTooltip("x");

            ImGui.SameLine(0, ImGui.GetStyle().ItemInnerSpacing.X);
            ImGui.SetNextItemWidth(currentAvailableWidth * 0.175f);
            if (ImGui.InputScalarInt16(field.UniqueFieldName + ".y", ref value.y))
                valueChanged = true;
            DrawTooltip("y");
            ImGui.EndDisabled();

            if (valueChanged)
                field.SetValue(owner, value);

            DrawUnitsAndHelpText(unitsSpecifier, tooltip);
            return valueChanged;
        }

        /// <summary>
        /// Edits the four 16-bit edges in the order top, left, bottom, right, each in its own
        /// input. Each input gets a quarter of the extended width. The first three subtract the
        /// inner spacing, so with the three gaps the row spans exactly FieldExtendedInputWidth of
        /// the available width.
        /// </summary>
        private bool DrawRectangle2d(TagEditorField field, object owner)
        {
            var valueChanged = false;
            Rectangle2d rectangle = field.GetValue<Rectangle2d>(owner);
            var fieldName = field.CachedFieldInfo.EditorMarkUpAttribute != null
                        ? field.CachedFieldInfo.EditorMarkUpAttribute.DisplayName
                        : field.CachedFieldInfo.FieldInfo.Name;
            var tooltip = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.ToolTipText
                : "";
            var unitsSpecifier = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.UnitsSpecifier
                : "";
            DrawFieldLabel(fieldName);

            var fieldX = currentAvailableWidth * (FieldExtendedInputWidth / 4);

            ImGui.BeginDisabled(TagBlockOwner.ReadOnly);
            ImGui.SetNextItemWidth(fieldX - ImGui.GetStyle().ItemInnerSpacing.X);
            if (ImGui.InputScalarInt16(field.UniqueFieldName + ".top", ref rectangle.top))
                valueChanged = true;
            DrawTooltip("top");

            ImGui.SameLine(0, ImGui.GetStyle().ItemInnerSpacing.X);
            ImGui.SetNextItemWidth(fieldX - ImGui.GetStyle().ItemInnerSpacing.X);
            if (ImGui.InputScalarInt16(field.UniqueFieldName + ".left", ref rectangle.left))
                valueChanged = true;
            DrawTooltip("left");

            ImGui.SameLine(0, ImGui.GetStyle().ItemInnerSpacing.X);
            ImGui.SetNextItemWidth(fieldX - ImGui.GetStyle().ItemInnerSpacing.X);
            if (ImGui.InputScalarInt16(field.UniqueFieldName + ".bottom", ref rectangle.bottom))
                valueChanged = true;
            DrawTooltip("bottom");

            ImGui.SameLine(0, ImGui.GetStyle().ItemInnerSpacing.X);
            ImGui.SetNextItemWidth(fieldX);
            if (ImGui.InputScalarInt16(field.UniqueFieldName + ".right", ref rectangle.right))
                valueChanged = true;
            DrawTooltip("right");
            ImGui.EndDisabled();

            // All four edges are written back together, once, after the whole row is drawn and
            // only if any edge changed.
            if (valueChanged)
                field.SetValue(owner, rectangle);

            DrawUnitsAndHelpText(unitsSpecifier, tooltip);
            return valueChanged;
        }

        /// <summary>
        /// The real point, vector, quaternion, Euler angle and plane editors all copy the
        /// components into a float array, pass one label per component, and rebuild the struct from
        /// the array in the same order. Two-component types use FieldInputWidth; those with three
        /// or four components use FieldExtendedInputWidth.
        /// </summary>
        private bool DrawRealPoint2d(TagEditorField field, object owner)
        {
            RealPoint2d value = field.GetValue<RealPoint2d>(owner);
            float[] values = { value.x, value.y };
            if (DrawVectorN(field, new string[] { "x", "y" }, ref values, FieldInputWidth))
            {
                field.SetValue(owner, new RealPoint2d(values[0], values[1]));
                return true;
            }

            return false;
        }

        private bool DrawRealPoint3d(TagEditorField field, object owner)
        {
            RealPoint3d value = field.GetValue<RealPoint3d>(owner);
            float[] values = { value.x, value.y, value.z };
            if (DrawVectorN(field, new string[] { "x", "y", "z" }, ref values, FieldExtendedInputWidth))
            {
                field.SetValue(owner, new RealPoint3d(values[0], values[1], values[2]));
                return true;
            }

            return false;
        }

        private bool DrawRealVector2d(TagEditorField field, object owner)
        {
            RealVector2d value = field.GetValue<RealVector2d>(owner);
            float[] values = { value.i, value.j };
            if (DrawVectorN(field, new string[] { "i", "j" }, ref values, FieldInputWidth))
            {
                field.SetValue(owner, new RealVector2d(values[0], values[1]));
                return true;
            }

            return false;
        }

        private bool DrawRealVector3d(TagEditorField field, object owner)
        {
            RealVector3d value = field.GetValue<RealVector3d>(owner);
            float[] values = { value.i, value.j, value.k };
            if (DrawVectorN(field, new string[] { "i", "j", "k" }, ref values, FieldExtendedInputWidth))
            {
                field.SetValue(owner, new RealVector3d(values[0], values[1], values[2]));
                return true;
            }

            return false;
        }

        private bool DrawRealQuaternion(TagEditorField field, object owner)
        {
            RealQuaternion value = field.GetValue<RealQuaternion>(owner);
            float[] values = { value.x, value.y, value.z, value.w };
            if (DrawVectorN(field, new string[] { "x", "y", "z", "w" }, ref values, FieldExtendedInputWidth))
            {
                field.SetValue(owner, new RealQuaternion(values[0], values[1], values[2], values[3]));
                return true;
            }

            return false;
        }

        private bool DrawRealEulerAngle2d(TagEditorField field, object owner)
        {
            RealEulerAngle2d value = field.GetValue<RealEulerAngle2d>(owner);
            float[] values = { value.yaw, value.pitch };
            if (DrawVectorN(field, new string[] { "yaw", "pitch" }, ref values, FieldInputWidth))
            {
                field.SetValue(owner, new RealEulerAngle2d(values[0], values[1]));
                return true;
            }

            return false;
        }

        private bool DrawRealEulerAngle3d(TagEditorField field, object owner)
        {
            RealEulerAngle3d value = field.GetValue<RealEulerAngle3d>(owner);
            float[] values = { value.yaw, value.pitch, value.roll };
            if (DrawVectorN(field, new string[] { "yaw", "pitch", "roll" }, ref values, FieldExtendedInputWidth))
            {
                field.SetValue(owner, new RealEulerAngle3d(values[0], values[1], values[2]));
                return true;
            }

            return false;
        }

        /// <summary>
        /// The plane's d term is edited as the last component, after the normal components.
        /// </summary>
        private bool DrawRealPlane2d(TagEditorField field, object owner)
        {
            RealPlane2d value = field.GetValue<RealPlane2d>(owner);
            float[] values = { value.i, value.j, value.d };
            if (DrawVectorN(field, new string[] { "i", "j", "d" }, ref values, FieldExtendedInputWidth))
            {
                field.SetValue(owner, new RealPlane2d(values[0], values[1], values[2]));
                return true;
            }

            return false;
        }

        private bool DrawRealPlane3d(TagEditorField field, object owner)
        {
            RealPlane3d value = field.GetValue<RealPlane3d>(owner);
            float[] values = { value.i, value.j, value.k, value.d };
            if (DrawVectorN(field, new string[] { "i", "j", "k", "d" }, ref values, FieldExtendedInputWidth))
            {
                field.SetValue(owner, new RealPlane3d(values[0], values[1], values[2], values[3]));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Draws one float input per array element on a single row. labels must have at least
        /// values.Length entries, because each label serves both as the ID suffix and as that
        /// input's tooltip. Edited components are written straight into the caller's array.
        /// </summary>
        private bool DrawVectorN(TagEditorField field, string[] labels, ref float[] values, float widthFraction)
        {
            var valueChanged = false;
            var fieldName = field.CachedFieldInfo.EditorMarkUpAttribute != null
                        ? field.CachedFieldInfo.EditorMarkUpAttribute.DisplayName
                        : field.CachedFieldInfo.FieldInfo.Name;
            var tooltip = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.ToolTipText
                : "";
            var unitsSpecifier = field.CachedFieldInfo.EditorMarkUpAttribute != null
                ? field.CachedFieldInfo.EditorMarkUpAttribute.UnitsSpecifier
                : "";
            DrawFieldLabel(fieldName);

            // The width fraction is split evenly across the components. For example, with an
            // available width of 800, a fraction of 0.5 and four values, fieldX is 100. The first
            // three boxes are 100 minus the inner spacing, the last is a full 100, and with the
            // three gaps the row totals 400.
            var fieldX = currentAvailableWidth * (widthFraction / values.Length);

            ImGui.BeginDisabled(TagBlockOwner.ReadOnly);
            for (var i = 0; i < values.Length; i++)
            {
                if (i > 0)
                    ImGui.SameLine(0, ImGui.GetStyle().ItemInnerSpacing.X);

                ImGui.SetNextItemWidth((i + 1) < values.Length ? fieldX - ImGui.GetStyle().ItemInnerSpacing.X : fieldX);
                // The |= operator evaluates InputFloat every time, unlike ||, so every component
                // is still drawn once an earlier one has changed, and the flag stays true
                // afterwards.
                valueChanged |= ImGui.InputFloat(field.UniqueFieldName + "." + labels[i], ref values[i]);

                DrawTooltip(labels[i]);
            }
            ImGui.EndDisabled();

            DrawUnitsAndHelpText(unitsSpecifier, tooltip);
            return valueChanged;
        }

        /// <summary>
        /// Edits a typed tag reference through DrawTagReferenceField, which limits the choice to
        /// the reference's allowed group tag. The old name is resolved before editing so the
        /// history record can hold the before value. The edit goes into the copy newDatum, so
        /// tagReference.Datum still holds the old datum while the record is built.
        /// </summary>
        private bool DrawTagReference(TagEditorField field, object owner)
        {
            TagReference tagReference = field.GetValue<TagReference>(owner);
            var oldName = TagBlockOwner.ResolveTagReference(tagReference.Datum, out var _);
            var newDatum = tagReference.Datum;

            if (DrawTagReferenceField(field, ref newDatum, tagReference.AllowedGroupTag))
            {
                var fieldName = field.CachedFieldInfo.EditorMarkUpAttribute != null ? field.CachedFieldInfo.EditorMarkUpAttribute.DisplayName : field.CachedFieldInfo.FieldInfo.Name;

                // The record's getter resolves tagReference.Datum when it is called, so after the
                // assignment below it yields the new name. The setter reassigns the reference by
                // name. NewValue is resolved from newDatum because Datum has not been updated yet.
                TagBlockOwner.TagInstance.GetTagChangeHistory().AddChange(new GenericTagChangeRecord(TagChangeSource.TagEditor, TagChangeType.ReferenceFieldChange, () => { return TagBlockOwner.ResolveTagReference(tagReference.Datum, out var _); }, (newValue) => { TagBlockOwner.AssignTagReference(tagReference, (string)newValue); })
                {
                    ChangeInfo = $"Changed tag reference for '{fieldName}'",
                    OldValue = oldName,
                    NewValue = TagBlockOwner.ResolveTagReference(newDatum, out var _)
                });

                // The datum and group tag are written directly onto the object returned by
                // GetValue; no SetValue call follows here.
                tagReference.Datum = newDatum;
                // For the all-ones datum the cache lookup is skipped and GroupTag keeps its
                // previous value. Any other datum takes its group tag from that entry in the tag
                // cache selected by TagBlockOwner.CacheId.
                if (newDatum != (datum_index)uint.MaxValue)
                    tagReference.GroupTag = Cache.TagCacheCollection.GetTagCacheFromId(TagBlockOwner.CacheId)[newDatum].GroupTag;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Edits a bare datum field, which has no allowed group of its own, so a GroupTag built
        /// from "****" is passed instead. Because DrawTagReferenceField edits datum in place,
        /// oldName must be resolved before that call.
        /// </summary>
        private bool DrawDatumIndex(TagEditorField field, object owner)
        {
            datum_index datum = field.GetValue<datum_index>(owner);

            var oldName = TagBlockOwner.ResolveTagReference(datum, out var _);

            if (DrawTagReferenceField(field, ref datum, new GroupTag("****")))
            {
                var fieldName = field.CachedFieldInfo.EditorMarkUpAttribute != null ? field.CachedFieldInfo.EditorMarkUpAttribute.DisplayName : field.CachedFieldInfo.FieldInfo.Name;

                // Both lambdas capture the local datum: the setter assigns it through ref and the
                // getter resolves whatever it currently holds. NewValue reads datum directly,
                // since it already contains the edited value at this point.
                TagBlockOwner.TagInstance.GetTagChangeHistory().AddChange(new GenericTagChangeRecord(TagChangeSource.TagEditor, TagChangeType.ReferenceFieldChange, () => { return TagBlockOwner.ResolveTagReference(datum, out var _); }, (newValue) => { TagBlockOwner.AssignTagReference(ref datum, (string)newValue); })
                {
                    ChangeInfo = $"Changed tag reference for '{fieldName}'",
                    OldValue = oldName,
                    NewValue = TagBlockOwner.ResolveTagReference(datum, out var _)
                });

                // Unlike DrawTagReference, the edited datum is stored back into the owner with
                // SetValue, after the history record has been added.
                field.SetValue(owner, datum);
                return true;
            }
            return false;
        }
    }
}
