/*
 * Implements an application settings window with three tabs: Xbox resource map paths, a list of
 * tag directories, and a read-only table of key bindings. The constructor reads tag settings and
 * key bindings from the Config singleton once, while ShowDialog re-reads the three map paths and
 * checks whether each file exists every time the dialog opens. DrawDialogBody runs every frame: it
 * draws the tabs, then a Save/Close bar pinned near the bottom. Save copies the edited values into
 * Config and writes them to disk, and only on success passes the map paths to ResourceMapCache. A
 * message box reporting the outcome is drawn on following frames until it is dismissed.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using ImGuiNET;
using SharpDX.XInput;
using GameToolsDotNet.Input;
using GameToolsDotNet.Rendering.ImGuiUI.Widgets;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using GameToolsDotNet.Rendering.ImGuiUI;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.Cache.Map;
using Vector2 = SharpDX.Vector2;

namespace Prometheus.Rendering.UI.Dialogs
{
    public class SettingsDialog : ImGuiDialogBox
    {
        /// <summary>
        /// Indexed in step with keyBindings: row i of the key binding table shows name i. The loop
        /// bound is keyBindings.Length, so keyBindings must not hold more entries than these eight
        /// names, or the lookup throws IndexOutOfRangeException.
        /// </summary>
        private readonly static string[] keyBindingActionNames = {
            "Move forward",
            "Move backwards",
            "Move left",
            "Move right",
            "Move up",
            "Move down",
            "Increase camera speed",
            "Decrease camera speed",
        };

        /// <summary>
        /// Working copies of the three Xbox map paths, edited only through the browse buttons. They
        /// are never null, because ShowDialog maps a missing config value to an empty string.
        /// </summary>
        private string xboxMainMenu = "";
        private string xboxShared = "";
        private string xboxSinglePlayerShared = "";
        /// <summary>
        /// One flag per path, in the order main menu, shared, singleplayer shared, matching the
        /// indices passed in DrawResourceMapsTab. A false flag tints that path field.
        /// </summary>
        private bool[] mapFileExists = new bool[3];

        /// <summary>
        /// Loaded once in the constructor and written back to Config only when Save is pressed.
        /// </summary>
        private bool autoLoadTags;
        private List<string> tagDirectories;

        /// <summary>
        /// Only displayed; nothing in this dialog changes the bindings.
        /// </summary>
        private InputActionMapping[] keyBindings;

        /// <summary>
        /// Non-null while a save result message is pending. It is drawn each frame from
        /// DrawDialogBody and cleared once it closes.
        /// </summary>
        private ImGuiMessageBox messageBox = null;

        /// <summary>
        /// Text after "##" is the ImGui ID part, so the title shows "Settings" while the window ID
        /// stays unique.
        /// </summary>
        public SettingsDialog() : base("Settings##app_settings_dialog")
        {
            AutoResize = false;

            // The same 900x600 value is both the initial and the minimum size, so the window can
            // grow but not shrink below its opening size.
            var windowSize = new Vector2(900, 600);
            Size = windowSize;
            MinimumSize = windowSize;

            // Read only at construction, unlike the map paths reloaded in ShowDialog. Reopening
            // the same instance therefore keeps unsaved tag directory edits but discards unsaved
            // map path edits.
            autoLoadTags = Config.Instance().AutoLoadTagFolders;
            tagDirectories = Config.Instance().TagDirectories;

            keyBindings = Config.Instance().KeyBindings;
        }

        /// <summary>
        /// Refreshes the map paths from Config and the existence flags on every open, after the
        /// base class has shown the dialog.
        /// </summary>
        public override void ShowDialog()
        {
            base.ShowDialog();

            xboxMainMenu = Config.Instance().XboxMapPaths.MainMenuPath ?? "";
            xboxShared = Config.Instance().XboxMapPaths.MultiplayerSharedPath ?? "";
            xboxSinglePlayerShared = Config.Instance().XboxMapPaths.SingleplayerSharedPath ?? "";

            string[] paths = new string[] { xboxMainMenu, xboxShared, xboxSinglePlayerShared };
            // Any exception from the existence check counts as a missing file, so one bad path
            // cannot stop the other flags from being set.
            for (int i = 0; i < paths.Length; i++)
            {
                try
                {
                    mapFileExists[i] = File.Exists(paths[i]);
                }
                catch (Exception)
                {
                    mapFileExists[i] = false;
                }
            }
        }

        /// <summary>
        /// Called once per frame. Tab contents come first, then the button bar, then any pending
        /// message box.
        /// </summary>
        protected override void DrawDialogBody()
        {
            if (ImGui.BeginTabBar("##settings_tab_bar"))
            {
                DrawResourceMapsTab();
                DrawTagRepositoriesTab();
                DrawKeyBindingsTab();

                ImGui.EndTabBar();
            }

            float buttonsStartX = 0;
            float buttonWidth = 80;
            // Centering example: with buttonWidth 80 and an inner spacing of 4, buttonsWidth is
            // 164. In a 900-wide window, buttonsStartX = 450 - 82 = 368. If the window is not
            // wider than the buttons, the start stays at 0.
            float buttonsWidth = (buttonWidth * 2) + ImGui.GetStyle().ItemInnerSpacing.X;

            var windowSize = ImGui.GetWindowSize();
            if (windowSize.X > buttonsWidth)
                buttonsStartX = windowSize.X / 2 - buttonsWidth / 2;

            // Pins the separator and buttons 40 px above the window bottom, whatever the active
            // tab drew.
            ImGui.SetCursorPosY(windowSize.Y - 40);
            ImGui.Separator();

            ImGui.SetCursorPosX(buttonsStartX);
            if (ImGui.Button("Save", new Vector2(buttonWidth, 0)))
            {
                // Copies every edited value into the shared Config object before writing. If the
                // write fails, Config still holds the new values in memory.
                var cfg = Config.Instance();

                // A fresh ResourceMapPaths object replaces the previous one, so all three paths
                // are saved together.
                cfg.XboxMapPaths = new ResourceMapPaths
                {
                    MainMenuPath = xboxMainMenu,
                    MultiplayerSharedPath = xboxShared,
                    SingleplayerSharedPath = xboxSinglePlayerShared
                };

                // update system state
                cfg.AutoLoadTagFolders = autoLoadTags;
                cfg.TagDirectories = tagDirectories;

                // ResourceMapCache is updated only after the file write succeeds; on failure the
                // cache keeps its earlier paths.
                if (cfg.SaveToFile())
                {
                    ResourceMapCache.SetResourceMapPath(EngineVersion.Halo2Xbox, cache_file_offset_location._cache_file_location_main_menu, xboxMainMenu);
                    ResourceMapCache.SetResourceMapPath(EngineVersion.Halo2Xbox, cache_file_offset_location._cache_file_location_multiplayer_shared, xboxShared);
                    ResourceMapCache.SetResourceMapPath(EngineVersion.Halo2Xbox, cache_file_offset_location._cache_file_location_singleplayer_shared, xboxSinglePlayerShared);
                    // The result box is fixed in place. It is opened on the next step of this
                    // method rather than here.
                    messageBox = new ImGuiMessageBox("Success", "Settings saved successfully!", ImGuiMessageBoxOptions.OK) { AllowMove = false, AllowResize = false };
                }
                else
                {
                    messageBox = new ImGuiMessageBox("Error", "Failed to write settings file!\nMake sure it is not in use by another program and you have write permissions to the Prometheus folder.", ImGuiMessageBoxOptions.OK) { AllowMove = false, AllowResize = false };
                }
            }
            ImGui.SameLine();
            // Close only sets Result. It does not undo unsaved edits held in this dialog's fields.
            if (ImGui.Button("Close", new Vector2(buttonWidth, 0)))
            {
                Result = ImGuiDialogBoxResult.Accept;
            }

            // A new box is shown on its first frame, then drawn each frame. DrawDialog returning
            // true means it has closed, so the reference is dropped.
            if (messageBox != null)
            {
                if (!messageBox.IsDisplayed) messageBox.ShowDialog();
                if (messageBox.DrawDialog()) messageBox = null;
            }
        }

        /// <summary>
        /// Draws the three map rows inside a bordered group with 8 px padding above and below.
        /// </summary>
        private void DrawResourceMapsTab()
        {
            if (ImGui.BeginTabItem("Resource Maps"))
            {
                ImGui.Text("Xbox map paths");
                ImGui.BeginGroup();
                {
                    ImGui.Dummy(new Vector2(0, 8));

                    DisplayMapField("Mainmenu.map", "##xbox_mainmenu", ref xboxMainMenu, ref mapFileExists[0]);
                    DisplayMapField("Shared.map", "##xbox_shared", ref xboxShared, ref mapFileExists[1]);
                    DisplayMapField("SingleplayerShared.map", "##xbox_singleplayer_shared", ref xboxSinglePlayerShared, ref mapFileExists[2]);

                    ImGui.Dummy(new Vector2(0, 8));
                }
                ImGui.EndGroup();
                // Uses the rectangle of the group just ended to draw its border, so it must follow
                // EndGroup.
                ImGuiEx.DrawGroupBorder(true);

                ImGui.EndTabItem();
            }
        }

        /// <summary>
        /// Lists one row per tag directory plus a trailing empty row whose browse button adds a new
        /// directory. Existing rows also get a remove button.
        /// </summary>
        private void DrawTagRepositoriesTab()
        {
            if (ImGui.BeginTabItem("Tag Repositories"))
            {
                ImGui.Text("Tag directories:");

                ImGui.BeginGroup();
                {
                    ImGui.Dummy(new Vector2(0, 8));

                    // Removal is deferred until after the loop so the list is not shortened while
                    // it is being drawn. At most one directory is removed per frame.
                    int removeDirectoryIndex = -1;
                    // Example: with 2 directories the loop runs for i = 0, 1, 2. Rows 0 and 1 show
                    // the stored paths, and row 2 is the empty add row.
                    for (int i = 0; i < tagDirectories.Count + 1; i++)
                    {
                        string placeholder = "";
                        if (i < tagDirectories.Count)
                            placeholder = tagDirectories[i];

                        ImGui.SetCursorPosX(ImGui.GetCursorPosX() + 10);
                        ImGui.SetNextItemWidth(-85);
                        // Read-only, so the path changes only through the browse button. The index
                        // in the ID keeps every row's widgets distinct.
                        ImGui.InputText($"##tag_directory_{i}", ref placeholder, 0, ImGuiInputTextFlags.ReadOnly);
                        ImGui.SameLine();
                        if (ImGui.Button($"...##tag_directory_{i}.btn"))
                        {
                            // The folder browser is modal, so this frame's drawing pauses until it
                            // closes.
                            using (FolderBrowserDialog browseFolder = new FolderBrowserDialog())
                            {
                                browseFolder.Description = "Select a tag folder";
                                if (browseFolder.ShowDialog() == DialogResult.OK)
                                {
                                    // Picking a folder on an existing row replaces that entry; on
                                    // the trailing row it appends. After an append, Count has
                                    // grown, so the check below gives the new row its remove
                                    // button in the same frame.
                                    if (i < tagDirectories.Count)
                                    {
                                        tagDirectories[i] = browseFolder.SelectedPath;
                                    }
                                    else
                                    {
                                        tagDirectories.Add(browseFolder.SelectedPath);
                                    }
                                }
                            }
                        }
                        if (i < tagDirectories.Count)
                        {
                            // Three colors are pushed for the remove button only. They must stay
                            // matched by the PopStyleColor(3) below, or ImGui's style stack gets
                            // out of balance.
                            ImGui.PushStyleColor(ImGuiCol.Button, 0xC823239Eu);
                            ImGui.PushStyleColor(ImGuiCol.ButtonHovered, 0xED4848C9u);
                            ImGui.PushStyleColor(ImGuiCol.ButtonActive, 0xA53737FFu);

                            ImGui.SameLine();
                            if (ImGui.Button($" - ##tag_directory_{i}.remove_btn"))
                                removeDirectoryIndex = i;

                            ImGui.PopStyleColor(3);
                        }
                    }

                    ImGui.Dummy(new Vector2(0, 8));

                    if (removeDirectoryIndex != -1)
                        tagDirectories.RemoveAt(removeDirectoryIndex);
                }
                ImGui.EndGroup();
                ImGuiEx.DrawGroupBorder(true);

                ImGui.EndTabItem();
            }
        }

        private void DrawKeyBindingsTab()
        {
            if (ImGui.BeginTabItem("Key Bindings"))
            {
                // The table height is the window height minus 50 minus the current cursor Y, so it
                // ends above the Save/Close bar. ScrollY lets extra rows scroll inside it.
                if (ImGui.BeginTable("keybinding_list", 4, ImGuiTableFlags.Resizable | ImGuiTableFlags.Borders | ImGuiTableFlags.SizingFixedFit | ImGuiTableFlags.ScrollY, new Vector2(-1, ImGui.GetWindowSize().Y - 50 - ImGui.GetCursorPosY())))
                {
                    // The Action column stretches to fill the width, while the three device
                    // columns stay fixed at 100.
                    ImGui.TableSetupColumn("Action", ImGuiTableColumnFlags.WidthStretch, 300);
                    ImGui.TableSetupColumn("Keyboard", ImGuiTableColumnFlags.WidthFixed, 100);
                    ImGui.TableSetupColumn("Mouse", ImGuiTableColumnFlags.WidthFixed, 100);
                    ImGui.TableSetupColumn("Gamepad", ImGuiTableColumnFlags.WidthFixed, 100);
                    ImGui.TableHeadersRow();

                    for (int i = 0; i < keyBindings.Length; i++)
                    {
                        ImGui.TableNextRow();

                        ImGui.TableSetColumnIndex(0);
                        ImGui.Text(keyBindingActionNames[i]);

                        // An unbound device yields an empty cell; a bound one with no known name
                        // yields "???".
                        GetKeybindingDisplayNames(keyBindings[i], out string keyboardText, out string mouseText, out string gamepadText);

                        ImGui.TableSetColumnIndex(1);
                        ImGui.Text(keyboardText);
                        ImGui.TableSetColumnIndex(2);
                        ImGui.Text(mouseText);
                        ImGui.TableSetColumnIndex(3);
                        ImGui.Text(gamepadText);
                    }

                    ImGui.EndTable();
                }

                ImGui.EndTabItem();
            }
        }

        /// <summary>
        /// Draws one labelled map path row with a browse button. The ref parameters write straight
        /// into the dialog's field and its mapFileExists element.
        /// </summary>
        private void DisplayMapField(string label, string id, ref string mapPath, ref bool fileExists)
        {
            ImGui.SetCursorPosX(ImGui.GetCursorPosX() + 10);
            ImGui.Text(label);

            // The path field starts at 30% of the content region width, so all three rows line up
            // regardless of label length.
            ImGui.SameLine(ImGui.GetWindowContentRegionWidth() * 0.3f);
            // The push and the pop below test the same flag value, because it can only change
            // after the pop, when a file is picked. The browse button is therefore never tinted.
            if (!fileExists)
                ImGui.PushStyleColor(ImGuiCol.FrameBg, ImGui.GetColorU32(0xE37272D0u));
            ImGui.SetNextItemWidth(-50);
            ImGui.InputText(id + "_path", ref mapPath, 0, ImGuiInputTextFlags.ReadOnly);
            ImGui.SameLine();
            if (!fileExists)
                ImGui.PopStyleColor();

            // The id begins with "##", so the button shows only "..." while its ID stays unique
            // per row.
            if (ImGui.Button("..." + id + "_btn"))
            {
                using (OpenFileDialog browseFile = new OpenFileDialog())
                {
                    // Only .map files are listed in the picker.
                    browseFile.Filter = "(*.map)|*.map";

                    if (browseFile.ShowDialog() == DialogResult.OK)
                    {
                        mapPath = browseFile.FileName;
                        // A file chosen in the picker is treated as present, which clears the tint
                        // on the next frame.
                        fileExists = true;
                    }
                }
            }
        }

        /// <summary>
        /// Converts each device of one binding to display text on its own. A None value gives "",
        /// and a value missing from its name table gives "???".
        /// </summary>
        private void GetKeybindingDisplayNames(InputActionMapping binding, out string keyboardText, out string mouseText, out string gamepadText)
        {
            keyboardText = "";
            mouseText = "";
            gamepadText = "";

            if (binding.KeyCode != VkKeyCode.None)
            {
                if (KeyCodeNames.ContainsKey(binding.KeyCode))
                    keyboardText = KeyCodeNames[binding.KeyCode];
                else
                    keyboardText = "???";
            }

            if (binding.MouseButton != MouseButton.None)
            {
                if (MouseButtonNames.ContainsKey(binding.MouseButton))
                    mouseText = MouseButtonNames[binding.MouseButton];
                else
                    mouseText = "???";
            }

            if (binding.GamepadKeyCode != GamepadButtonFlags.None)
            {
                if (GamepadButtonNames.ContainsKey(binding.GamepadKeyCode))
                    gamepadText = GamepadButtonNames[binding.GamepadKeyCode];
                else
                    gamepadText = "???";
            }
        }

        /// <summary>
        /// Display names for keyboard keys. Any bound key not listed here is shown as "???".
        /// </summary>
        public static readonly Dictionary<VkKeyCode, string> KeyCodeNames = new Dictionary<VkKeyCode, string>()
        {
            { VkKeyCode.Tab, "[Tab]" },
            { VkKeyCode.ArrowLeft, "[Left]" },
            { VkKeyCode.ArrowRight, "[Right]" },
            { VkKeyCode.ArrowUp, "[Up]" },
            { VkKeyCode.ArrowDown, "[Down]" },
            { VkKeyCode.PageUp, "[PageUp]" },
            { VkKeyCode.PageDown, "[PageDown]" },
            { VkKeyCode.Home, "[Home]" },
            { VkKeyCode.End, "[End]" },
            { VkKeyCode.Insert, "[Insert]" },
            { VkKeyCode.Delete, "[Delete]" },
            { VkKeyCode.Backspace, "[Backspace]" },
            { VkKeyCode.Space, "[Spacebar]" },
            { VkKeyCode.Enter, "[Enter]" },
            { VkKeyCode.Escape, "[Esc]" },
            { VkKeyCode.Apostrophe, "'" },
            { VkKeyCode.Comma, "," },
            { VkKeyCode.Minus, "-" },
            { VkKeyCode.Period, "." },
            { VkKeyCode.Forwardslash, "/" },
            { VkKeyCode.Semicolon, ";" },
            { VkKeyCode.Equal, "=" },
            { VkKeyCode.LeftBracket, "[" },
            { VkKeyCode.Backslash, "\\" },
            { VkKeyCode.RightBracket, "]" },
            { VkKeyCode.Tilde, "`" },
            { VkKeyCode.CapsLock, "[CapsLock]" },
            { VkKeyCode.ScrollLock, "[ScrollLock]" },
            { VkKeyCode.NumLock, "[NumLock]" },
            { VkKeyCode.PrintScreen, "[PrintScreen]" },
            { VkKeyCode.PauseBreak, "[Pause]" },
            { VkKeyCode.NumpadZero, "[Num 0]" },
            { VkKeyCode.NumpadOne, "[Num 1]" },
            { VkKeyCode.NumpadTwo, "[Num 2]" },
            { VkKeyCode.NumpadThree, "[Num 3]" },
            { VkKeyCode.NumpadFour, "[Num 4]" },
            { VkKeyCode.NumpadFive, "[Num 5]" },
            { VkKeyCode.NumpadSix, "[Num 6]" },
            { VkKeyCode.NumpadSeven, "[Num 7]" },
            { VkKeyCode.NumpadEight, "[Num 8]" },
            { VkKeyCode.NumpadNine, "[Num 9]" },
            { VkKeyCode.NumpadDecimal, "[Num .]" },
            { VkKeyCode.NumpadDivide, "[Num /]" },
            { VkKeyCode.NumpadMultiply, "[Num *]" },
            { VkKeyCode.NumpadMinus, "[Num -]" },
            { VkKeyCode.NumpadPlus, "[Num +]" },
            { VkKeyCode.LeftShift, "L Shift" },
            { VkKeyCode.LeftControl, "L Ctrl" },
            { VkKeyCode.LeftAlt, "L Alt" },
            { VkKeyCode.LeftWindows, "L Windows" },
            { VkKeyCode.RightShift, "R Shift" },
            { VkKeyCode.RightControl, "R Ctrl" },
            { VkKeyCode.RightAlt, "R Alt" },
            { VkKeyCode.RightWindows, "R Windows" },
            { VkKeyCode.Menu, "Menu" },
            { VkKeyCode.Zero, "0" },
            { VkKeyCode.One, "1" },
            { VkKeyCode.Two, "2" },
            { VkKeyCode.Three, "3" },
            { VkKeyCode.Four, "4" },
            { VkKeyCode.Five, "5" },
            { VkKeyCode.Six, "6" },
            { VkKeyCode.Seven, "7" },
            { VkKeyCode.Eight, "8" },
            { VkKeyCode.Nine, "9" },
            { VkKeyCode.A, "A" },
            { VkKeyCode.B, "B" },
            { VkKeyCode.C, "C" },
            { VkKeyCode.D, "D" },
            { VkKeyCode.E, "E" },
            { VkKeyCode.F, "F" },
            { VkKeyCode.G, "G" },
            { VkKeyCode.H, "H" },
            { VkKeyCode.I, "I" },
            { VkKeyCode.J, "J" },
            { VkKeyCode.K, "K" },
            { VkKeyCode.L, "L" },
            { VkKeyCode.M, "M" },
            { VkKeyCode.N, "N" },
            { VkKeyCode.O, "O" },
            { VkKeyCode.P, "P" },
            { VkKeyCode.Q, "Q" },
            { VkKeyCode.R, "R" },
            { VkKeyCode.S, "S" },
            { VkKeyCode.T, "T" },
            { VkKeyCode.U, "U" },
            { VkKeyCode.V, "V" },
            { VkKeyCode.W, "W" },
            { VkKeyCode.X, "X" },
            { VkKeyCode.Y, "Y" },
            { VkKeyCode.Z, "Z" },
            { VkKeyCode.F1, "F1" },
            { VkKeyCode.F2, "F2" },
            { VkKeyCode.F3, "F3" },
            { VkKeyCode.F4, "F4" },
            { VkKeyCode.F5, "F5" },
            { VkKeyCode.F6, "F6" },
            { VkKeyCode.F7, "F7" },
            { VkKeyCode.F8, "F8" },
            { VkKeyCode.F9, "F9" },
            { VkKeyCode.F10, "F10" },
            { VkKeyCode.F11, "F11" },
            { VkKeyCode.F12, "F12" },
        };

        /// <summary>
        /// Display names for mouse buttons. Unlisted buttons are shown as "???".
        /// </summary>
        public static readonly Dictionary<MouseButton, string> MouseButtonNames = new Dictionary<MouseButton, string>()
        {
            { MouseButton.LeftButton, "Left Click" },
            { MouseButton.RightButton, "Right Click" },
            { MouseButton.MiddleButton, "Middle Button" },
            { MouseButton.Button1, "Button 1" },
            { MouseButton.Button2, "Button 2" },
            { MouseButton.Button3, "Button 3" },
            { MouseButton.Button4, "Button 4" },
            { MouseButton.Button5, "Button 5" },
        };

        /// <summary>
        /// Display names for single gamepad buttons. Because GamepadButtonFlags is a flags enum, a
        /// combined value such as A together with B has no entry and is shown as "???".
        /// </summary>
        public static readonly Dictionary<GamepadButtonFlags, string> GamepadButtonNames = new Dictionary<GamepadButtonFlags, string>()
        {
            { GamepadButtonFlags.DPadUp, "D-Pad Up" },
            { GamepadButtonFlags.DPadDown, "D-Pad Down" },
            { GamepadButtonFlags.DPadLeft, "D-Pad Left" },
            { GamepadButtonFlags.DPadRight, "D-Pad Right" },
            { GamepadButtonFlags.Start, "Start" },
            { GamepadButtonFlags.Back, "Back" },
            { GamepadButtonFlags.LeftThumb, "L3" },
            { GamepadButtonFlags.RightThumb, "R3" },
            { GamepadButtonFlags.LeftShoulder, "L1" },
            { GamepadButtonFlags.RightShoulder, "R1" },
            { GamepadButtonFlags.A, "A" },
            { GamepadButtonFlags.B, "B" },
            { GamepadButtonFlags.X, "X" },
            { GamepadButtonFlags.Y, "Y" },
        };
    }
}
