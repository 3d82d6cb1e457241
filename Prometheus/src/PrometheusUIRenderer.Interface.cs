/*
 * Builds the editor's ImGui layer once per frame: the main menu bar, a full-viewport dockspace
 * whose layout is built on the first frame, the docked tool, tag and message windows, open tag
 * editors, child windows and queued dialog boxes, and finally one pass of the task pool. Menu
 * items and the public entry points do little work themselves; they queue a dialog through
 * ShowDialog or add a task to taskPool, and the outcome comes back later through OnDialogClose or
 * OnMapLoadCompleted callbacks. ActiveTagCacheId and ActiveScenario decide which tag cache those
 * actions touch. PrepareForShutdown sets ReadyToExit either at once or after the unsaved-changes
 * prompt closes.
 */
using System;
using System.Linq;
using Halo = Mutation.Halo;
using Cache = Mutation.Halo.Cache;

namespace Prometheus.Rendering
{
    public partial class PrometheusUIRenderer : Halo.Rendering.PrometheusRenderer
    {
        protected override void RenderGuiLayer(bool isFocused)
        {
            // The main viewport's work area places and sizes the dockspace host window further
            // down.
            ImGuiNET.ImGuiViewportPtr viewPort = ImGuiNET.ImGui.GetMainViewport();

            // BeginMainMenuBar and each BeginMenu return true only while they are open, so the
            // matching End call sits inside its own if. The shortcut strings passed to MenuItem
            // are only displayed; ImGui does not bind those keys.
            if (ImGuiNET.ImGui.BeginMainMenuBar())
            {
                if (ImGuiNET.ImGui.BeginMenu("File"))
                {
                    if (ImGuiNET.ImGui.MenuItem("New Tag Collection", "CTRL+SHIFT+N"))
                    {
                        // The dialog can be resized but does not size itself. On Ok, its tag
                        // folder and source paths go into a create-tag-collection task that is
                        // added to the pool.
                        ShowDialog(new Rendering.UI.Dialogs.NewTagCollectionDialog()
                        {
                            AllowResize = true,
                            AutoResize = false,
                            OnDialogClose = (x) =>
                            {
                                var dialog = (Rendering.UI.Dialogs.NewTagCollectionDialog)x;
                                if (x.Result == GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiDialogBoxResult.Ok)
                                {
                                    var createTagCollectionTask = new Rendering.UI.Tasks.CreateTagCollectionTask(this,
                                         "create_tag_collection",
                                         dialog.TagFolderPath,
                                         dialog.TagSourcePaths);
                                    taskPool.AddTask(createTagCollectionTask);
                                }
                            }
                        });
                    }
                    ImGuiNET.ImGui.Separator();
                    // Opens a file picker for a map and, if one is chosen, checks it and loads it
                    // as the active cache.
                    if (ImGuiNET.ImGui.MenuItem("Open Map", "CTRL+O"))
                        OpenMapFile();

                    // Enabled only when a cache is active and is not read-only. The && stops
                    // GetTagCacheFromId from being called with -1 when no cache is active.
                    if (ImGuiNET.ImGui.MenuItem("Import PC Map", "", false, ActiveTagCacheId != -1 && !Cache.TagCacheCollection.GetTagCacheFromId(ActiveTagCacheId).ReadOnly))
                        Import();

                    if (ImGuiNET.ImGui.BeginMenu("Open Folder"))
                    {
                        if (ImGuiNET.ImGui.MenuItem("...", "CTRL+SHIFT+O"))
                            OpenFolder();

                        // Each folder saved in the settings appears as its own item. Clicking one
                        // goes through OpenTagCollection, which checks the path first.
                        for (int i = 0; i < Config.Instance().TagDirectories.Count; i++)
                        {
                            if (ImGuiNET.ImGui.MenuItem(Config.Instance().TagDirectories[i]))
                            {
                                OpenTagCollection(Config.Instance().TagDirectories[i]);
                            }
                        }
                        ImGuiNET.ImGui.EndMenu();
                    }
                    ImGuiNET.ImGui.Separator();

                    // Build is greyed out when no scenario is loaded or the active cache is
                    // read-only. When ActiveScenario is null, the || skips the cache lookup.
                    // EndDisabled must run whether or not the item was clicked, which is why it
                    // sits outside the if.
                    ImGuiNET.ImGui.BeginDisabled(ActiveScenario == null || Cache.TagCacheCollection.GetTagCacheFromId(ActiveTagCacheId).ReadOnly);
                    if (ImGuiNET.ImGui.MenuItem("Build map", "F5"))
                    {
                        // Unsaved tags bring up a prompt. Yes saves the active cache's tags and
                        // then compiles, No compiles without saving, and Cancel does neither.
                        // Without unsaved tags the compile starts at once.
                        if (Cache.TagCacheCollection.GetTagCacheFromId(ActiveTagCacheId).TagModificationCache.UnsavedTagCount > 0)
                        {
                            ShowDialog(new GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiMessageBox("Unsaved changes",
                                "Some tags have unsaved changes, do you want to save them before compiling?",
                                GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiMessageBoxOptions.YesNoCancel)
                            {
                                OnDialogClose = (x) =>
                                {
                                    if (x.Result == GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiDialogBoxResult.Yes)
                                    {
                                        SaveTagsForCacheId(ActiveTagCacheId);
                                    }
                                    // Both Yes and No reach this point, so the compile runs for
                                    // either answer.
                                    if (x.Result != GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiDialogBoxResult.Cancel)
                                    {
                                        CompileActiveScenario();
                                    }
                                }
                            });
                        }
                        else
                        {
                            CompileActiveScenario();
                        }
                    }
                    ImGuiNET.ImGui.EndDisabled();
                    ImGuiNET.ImGui.Separator();

                    if (ImGuiNET.ImGui.MenuItem("Exit", "ALT+F4"))
                        ExitApplication();

                    ImGuiNET.ImGui.EndMenu();
                }
                if (ImGuiNET.ImGui.BeginMenu("View"))
                {
                    // Passing the flag as the selected state draws a check mark. MenuItem returns
                    // true on the click that flips it.
                    if (ImGuiNET.ImGui.MenuItem("Show UI", "", drawUI))
                    {
                        drawUI = !drawUI;
                    }

                    if (ImGuiNET.ImGui.BeginMenu("Windows"))
                    {
                        // This toggle only works while the UI is shown. The toolbar itself is
                        // drawn only when drawToolsWindow and drawToolbarWindow are both set.
                        if (ImGuiNET.ImGui.MenuItem("Tools", "", drawToolsWindow))
                        {
                            if (drawUI)
                                drawToolsWindow = !drawToolsWindow;
                        }

                        if (ImGuiNET.ImGui.MenuItem(MessagesWindowName, "", drawMessagesWindow))
                        {
                            if (drawUI)
                                drawMessagesWindow = !drawMessagesWindow;
                        }

                        ImGuiNET.ImGui.EndMenu();
                    }
                    ImGuiNET.ImGui.Separator();

                    if (ImGuiNET.ImGui.MenuItem(SettingsWindowName))
                    {
                        ShowDialog(new Rendering.UI.Dialogs.SettingsDialog());
                    }
                    ImGuiNET.ImGui.EndMenu();
                }
                if (ImGuiNET.ImGui.MenuItem("About"))
                {
                    // Decodes the two gzipped sprite sheets from the resources. The avatar rain
                    // uses 128x128 cells and 515 sprites at a one-second drop interval. The emblem
                    // rain uses 64x64 cells and 71 sprites picked at random, faster drops and a
                    // speed variation of 10.
                    var avatarSheet = GameToolsDotNet.Bitmaps.Formats.DirectDrawSurface.FromBuffer(Properties.Resources.avatar_sheet);
                    var emblemSheet = GameToolsDotNet.Bitmaps.Formats.DirectDrawSurface.FromBuffer(Properties.Resources.emblem_sheet);

                    avatarRainFall = new DirectX.RainFallEffect(avatarSheet, 128, 128, 515);
                    avatarRainFall.RainDropIntervalTime = 1.0f;
                    // When InitializeGraphics fails the field is set back to null, so a non-null
                    // effect is always one whose device objects were created.
                    if (!avatarRainFall.InitializeGraphics(this))
                        avatarRainFall = null;

                    emblemRainFall = new DirectX.RainFallEffect(emblemSheet, 64, 64, 71);
                    emblemRainFall.RainSpeed = 70;
                    emblemRainFall.RainSpeedVariation = 10;
                    emblemRainFall.RainDropIntervalTime = 0.3f;
                    emblemRainFall.RandomSpriteSelection = true;
                    if (!emblemRainFall.InitializeGraphics(this))
                        emblemRainFall = null;

                    ShowDialog(new Rendering.UI.Dialogs.AboutDialog(this, aboutDialogRasterizerState)
                    {
                        OnDialogClose = (sender) =>
                        {
                            // Both fields are cleared when the About box closes, so the next click
                            // on About builds new effects from the sheets again.
                            avatarRainFall = null;
                            emblemRainFall = null;
                        }
                    });
                }
                // The Testing menu appears only while a debugger is attached.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    if (ImGuiNET.ImGui.BeginMenu("Testing"))
                    {
                        if (ImGuiNET.ImGui.MenuItem("ImGui Sample"))
                            drawSampleWindow = true;
                        ImGuiNET.ImGui.Separator();
                        if (ImGuiNET.ImGui.MenuItem("Create render issue"))
                            Rendering.UI.Windows.RenderIssuesWindowTest.CreateIssue(this);
                        ImGuiNET.ImGui.EndMenu();
                    }
                }
                ImGuiNET.ImGui.EndMainMenuBar();
            }
            // These flags make the host window invisible, fixed to the viewport and unable to take
            // focus or come to the front, so the windows docked into it stay above it.
            ImGuiNET.ImGuiWindowFlags windowFlags =
            ImGuiNET.ImGuiWindowFlags.NoTitleBar |
            ImGuiNET.ImGuiWindowFlags.NoCollapse |
            ImGuiNET.ImGuiWindowFlags.NoResize |
            ImGuiNET.ImGuiWindowFlags.NoMove |
            ImGuiNET.ImGuiWindowFlags.NoDocking |
            ImGuiNET.ImGuiWindowFlags.NoBringToFrontOnFocus |
            ImGuiNET.ImGuiWindowFlags.NoNavFocus |
            ImGuiNET.ImGuiWindowFlags.NoBackground;

            // Read before the pushes below set window padding to zero, so the toolbar height is
            // worked out from the style's real padding.
            var windowPaddingY = ImGuiNET.ImGui.GetStyle().WindowPadding.Y;

            // Setup dockspace
            ImGuiNET.ImGui.SetNextWindowPos(viewPort.WorkPos);
            ImGuiNET.ImGui.SetNextWindowSize(viewPort.WorkSize);
            ImGuiNET.ImGui.SetNextWindowViewport(viewPort.ID);
            ImGuiNET.ImGui.PushStyleVar(ImGuiNET.ImGuiStyleVar.WindowBorderSize, 0.0f);
            ImGuiNET.ImGui.PushStyleVar(ImGuiNET.ImGuiStyleVar.WindowRounding, 0.0f);
            ImGuiNET.ImGui.PushStyleVar(ImGuiNET.ImGuiStyleVar.WindowPadding, new SharpDX.Vector2(0.0f, 0.0f));

            // The host window's open flag is bound to drawUI. NoSavedSettings keeps its placement
            // out of ImGui's saved settings, since it is placed over the viewport on every frame
            // anyway.
            ImGuiNET.ImGui.Begin("Prometheus Dockspace Window", ref drawUI, windowFlags |
                ImGuiNET.ImGuiWindowFlags.NoSavedSettings);
            // Pops the three style pushes made just above; the count has to match them.
            ImGuiNET.ImGui.PopStyleVar(3);

            // Setup docking
            uint dockspace_id = 0;
            // The layout is built only while firstFrame is set. That flag is cleared only inside
            // the drawUI branch below, so if the UI is hidden on the first frame, the layout is
            // rebuilt each frame until the UI has been drawn once.
            if (firstFrame)
            {
                dockspace_id = ImGuiNET.ImGui.GetID("Prometheus Dockspace");

                // Setup layout
                float bottomDockHeight = 33.0f + (windowPaddingY + ImGuiNET.ImGui.GetStyle().FramePadding.Y) * 2;

                // Removing the node drops any layout ImGui already holds for this id, so the
                // splits below start from one empty node.
                ImGuiNET.ImGui.DockBuilderRemoveNode(dockspace_id);
                dockspace_id = ImGuiNET.ImGui.DockBuilderAddNode(dockspace_id, ImGuiNET.ImGuiDockNodeFlags.PassthruCentralNode | ImGuiNET.ImGuiDockNodeFlags.CentralNode);
                ImGuiNET.ImGui.DockBuilderSetNodeSize(dockspace_id, viewPort.WorkSize);

                uint top = 0;
                uint bottom = 0;
                // Each split puts the node on the given side into the first out parameter and the
                // remainder into the second. Here the right 21.25% of the width goes to top and
                // the left 78.75% to bottom.
                ImGuiNET.ImGui.DockBuilderSplitNode(dockspace_id, ImGuiNET.ImGuiDir.Right, 0.2125f, out top, out bottom);

                uint side = 0;
                uint topDock = 0;
                // The left 20% of bottom, about 15.75% of the full width, becomes side for the tag
                // collection window; the rest becomes topDock.
                ImGuiNET.ImGui.DockBuilderSplitNode(bottom, ImGuiNET.ImGuiDir.Left, 0.2f, out side, out topDock);

                uint bottomDock = 0;
                // A strip of the toolbar's height is cut from the top of topDock. For example,
                // with 8 px window padding and 3 px frame padding the height is 33 + (8 + 3) * 2 =
                // 55 px, which on a 1000 px work area is a ratio of 0.055.
                ImGuiNET.ImGui.DockBuilderSplitNode(topDock, ImGuiNET.ImGuiDir.Up, bottomDockHeight / viewPort.WorkSize.Y, out bottomDock, out topDock);

                uint rightDock = 0;
                // The bottom 12.5% of what is left becomes rightDock, which holds the messages and
                // render issues windows. The remainder, still named topDock, is the passthrough
                // centre.
                ImGuiNET.ImGui.DockBuilderSplitNode(topDock, ImGuiNET.ImGuiDir.Down, 0.125f, out rightDock, out topDock);

                uint sideBottom = 0;
                // The right-hand strip is halved: its upper half, sideBottom, takes the settings
                // and spawn placement windows, and its lower half, top, takes the spawn, palette
                // and unsaved changes windows.
                ImGuiNET.ImGui.DockBuilderSplitNode(top, ImGuiNET.ImGuiDir.Up, 0.5f, out sideBottom, out top);

                ImGuiNET.ImGui.DockBuilderDockWindow(SettingsWindowName, sideBottom);
                ImGuiNET.ImGui.DockBuilderDockWindow("Spawn Placement Tool", sideBottom);
                ImGuiNET.ImGui.DockBuilderDockWindow(ToolbarWindowName, bottomDock);
                ImGuiNET.ImGui.DockBuilderDockWindow(MessagesWindowName, rightDock);
                // With a ### prefix, ImGui builds the window id only from the text after it, so
                // this docks that window whatever label it shows.
                ImGuiNET.ImGui.DockBuilderDockWindow("###renderer_issues_window", rightDock);
                ImGuiNET.ImGui.DockBuilderDockWindow(TagCollectionWindowName, side);
                ImGuiNET.ImGui.DockBuilderDockWindow(SpawnsWindowName, top);
                ImGuiNET.ImGui.DockBuilderDockWindow("Spawn Palettes", top);
                ImGuiNET.ImGui.DockBuilderDockWindow(UnsavedChangesWindowName, top);

                var bottomDockNode = ImGuiNET.ImGui.DockBuilderGetNode(bottomDock);
                // The toolbar node shows no tab bar.
                bottomDockNode.LocalFlags |= ImGuiNET.ImGuiDockNodeFlags.HiddenTabBar;

                // DockBuilderFinish commits the split tree built above.
                ImGuiNET.ImGui.DockBuilderFinish(dockspace_id);
            }
            // Called on every frame with the same id the layout was built under. The passthrough
            // central node leaves the middle of the view empty, so the scene shows through and
            // receives the mouse.
            ImGuiNET.ImGui.DockSpace(ImGuiNET.ImGui.GetID("Prometheus Dockspace"), new(0.0f, 0.0f), ImGuiNET.ImGuiDockNodeFlags.PassthruCentralNode);
            ImGuiNET.ImGui.End();

            if (drawUI)
            {
                // While a drag is in progress the cursor is set again on each frame. On a left
                // button release, the handler receives the stored context, and then the drag
                // fields and cursor are reset so the next drag starts from a clean state.
                if (dragDropInitiated)
                {
                    System.Windows.Forms.Cursor.Current = dragDropCursor;
                    if (InputManager.ButtonReleased(GameToolsDotNet.Input.MouseButton.Left))
                    {
                        dragDropHandler.HandleDragDrop(dragDropContext);
                        dragDropInitiated = false;
                        dragDropHandler = null;
                        dragDropContext = null;
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                    }
                }

                if (drawSettingsWindow) DrawSettingsWindow();
                // The tools menu item and the toolbar's own flag must both be set for the toolbar
                // to be drawn.
                if (drawToolsWindow && drawToolbarWindow) DrawToolbarWindow();
                if (drawMessagesWindow) DrawMessagesWindow();
                if (drawTagCollectionWindow) DrawTagCollectionWindow();
                if (drawSpawnsWindow) DrawSpawnsWindow();
                if (spawnPaletteWindow.Visible) spawnPaletteWindow.DrawWindowUI();
                if (drawUnsavedChangesWindow) DrawUnsavedChangesWindow();

                // Walks backwards so that RemoveAt does not shift entries that have not been
                // visited yet. The count is taken first, so a window added through OpenWindow
                // during this loop is first drawn on the next frame. A window whose DrawWindow
                // returns false is dropped.
                int count = childWindows.Count;
                for (int i = count - 1; i >= 0; i--)
                {
                    if (!childWindows[i].DrawWindow())
                    {
                        childWindows.RemoveAt(i);
                    }
                }

                // First frame actions
                if (firstFrame)
                {
                    // Since there's nothing important on that window, the default focus for many of these shouldn't be the tools window.
                    ImGuiNET.ImGui.SetWindowFocus(SpawnsWindowName);
                    // Messages is focused after Spawns, so it ends up with the focus at startup.
                    ImGuiNET.ImGui.SetWindowFocus(MessagesWindowName);

                    firstFrame = false;
                }

                // An index of -1 means no tool is active; otherwise that tool draws its UI against
                // the active scenario.
                if (activeToolIndex != -1)
                    toolWindows[activeToolIndex].DrawUI(this, ActiveScenario);

                // The keys are copied first because a tag editor can add entries while rendering,
                // and changing a Dictionary while enumerating it throws. Keys that are gone by the
                // time they are reached are skipped.
                var keys = tagEditorDialogs.Keys.ToArray();
                foreach (var key in keys)
                {
                    if (!tagEditorDialogs.ContainsKey(key))
                        continue;

                    // Goes backwards so that closed editors can be removed in place. An editor
                    // whose IsOpen has turned false after rendering is dropped from its tag's
                    // list.
                    for (int i = tagEditorDialogs[key].Count - 1; i >= 0; i--)
                    {
                        tagEditorDialogs[key][i].RenderGuiLayer();
                        if (!tagEditorDialogs[key][i].IsOpen)
                            tagEditorDialogs[key].RemoveAt(i);
                    }

                    // An empty list is removed, so the next editor opened for that tag finds no
                    // key and gets a fresh list.
                    if (tagEditorDialogs[key].Count == 0)
                    {
                        tagEditorDialogs.Remove(key);
                    }
                }

                if (ActiveScenario != null)
                    ActiveScenario.DrawObjectPropertiesUI(this, null);

                if (drawSampleWindow)
                    ImGuiNET.ImGui.ShowDemoWindow(ref drawSampleWindow);

                // Add pending dialog boxes to the stack
                while (dialogBoxQueue.TryDequeue(out var result))
                {
                    // Inserting at index 0 puts the newest dialog first. The drawing loop runs
                    // from the end down to 0, so the newest dialog is drawn last and lies on top.
                    // If A and B are dequeued in the same frame, B ends up at index 0.
                    dialogBoxStack.Insert(0, result);
                }
                // Draw currently visible dialog boxes
                for (int i = dialogBoxStack.Count - 1; i >= 0; i--)
                {
                    // A dialog is shown once, while it has no result and is not yet displayed. A
                    // size of (-1, -1) means unset, and its width becomes a third of the view, for
                    // example 640 for a 1920-wide view, with the height left at -1.
                    if (dialogBoxStack[i].Result == GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiDialogBoxResult.None && !dialogBoxStack[i].IsDisplayed)
                    {
                        if (dialogBoxStack[i].Size.X == -1 && dialogBoxStack[i].Size.Y == -1)
                            dialogBoxStack[i].Size = new(ViewSize.Width / 3, -1);
                        dialogBoxStack[i].ShowDialog();
                    }

                    // Only the dialog at index 0, the top one, is expected to close; the assert
                    // checks this in debug builds, and RemoveAt(0) removes it.
                    if (dialogBoxStack[i].DrawDialog())
                    {
                        System.Diagnostics.Debug.Assert(i == 0);
                        dialogBoxStack.RemoveAt(0);
                    }
                }
            }

            // Runs outside the drawUI branch, so tasks keep being processed while the UI is
            // hidden.
            taskPool.ProcessTasks();
        }

        public bool PrepareForShutdown()
        {
            // Once ReadyToExit is set, any later call returns true at once.
            if (ReadyToExit)
                return true;

            var unsavedTagCaches = Cache.TagCacheCollection.GetTagCachesWithUnsavedChanges();

            // When any cache has unsaved tags, the prompt is queued and false is returned; the
            // answer arrives in a later frame. Yes saves every listed cache, Yes or No sets
            // ReadyToExit, and Cancel leaves it false so the editor keeps running.
            if (unsavedTagCaches.Length > 0)
            {
                ShowDialog(new GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiMessageBox(
                    "Unsaved changes",
                    "Some tags have unsaved changes, do you want to save them before exiting?",
                    GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiMessageBoxOptions.YesNoCancel)
                {
                    OnDialogClose = (x) =>
                    {
                        if (x.Result == GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiDialogBoxResult.Yes)
                        {
                            for (int i = 0; i < unsavedTagCaches.Length; i++)
                            {
                                SaveTagsForCacheId(unsavedTagCaches[i].Key);
                            }
                        }
                        if (x.Result != GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiDialogBoxResult.Cancel)
                        {
                            ReadyToExit = true;
                        }
                    }
                });

                return false;
            }
            else
            {
                ReadyToExit = true;
                return true;
            }
        }

        /// <summary>
        /// Reads the binding stored at the action's integer value. Each of the key, mouse and
        /// gamepad inputs is checked only when it is bound, and the results are ORed, so any bound
        /// input counts. For example, a key binding with the mouse set to None checks the key
        /// alone.
        /// </summary>
        public override bool GetRemappedButtonPress(Halo.Rendering.InputAction action)
        {
            bool pressed = false;
            var mapping = Config.Instance().KeyBindings[(int)action];
            if (mapping.KeyCode != GameToolsDotNet.Input.VkKeyCode.None)
                pressed |= InputManager.ButtonPressed(mapping.KeyCode);

            if (mapping.MouseButton != GameToolsDotNet.Input.MouseButton.None)
                pressed |= InputManager.ButtonPressed(mapping.MouseButton);

            if (mapping.GamepadKeyCode != SharpDX.XInput.GamepadButtonFlags.None)
                pressed |= InputManager.ButtonPressed(mapping.GamepadKeyCode);

            return pressed;
        }

        /// <summary>
        /// Uses the same binding rules as the press check, but asks whether each bound input is
        /// held.
        /// </summary>
        public override bool GetRemappedButtonHeld(Halo.Rendering.InputAction action)
        {
            bool pressed = false;
            var mapping = Config.Instance().KeyBindings[(int)action];

            if (mapping.KeyCode != GameToolsDotNet.Input.VkKeyCode.None)
                pressed |= InputManager.ButtonHeld(mapping.KeyCode);

            if (mapping.MouseButton != GameToolsDotNet.Input.MouseButton.None)
                pressed |= InputManager.ButtonHeld(mapping.MouseButton);

            if (mapping.GamepadKeyCode != SharpDX.XInput.GamepadButtonFlags.None)
                pressed |= InputManager.ButtonHeld(mapping.GamepadKeyCode);

            return pressed;
        }

        /// <summary>
        /// Uses the same binding rules, but asks whether each bound input was released.
        /// </summary>
        public override bool GetRemappedButtonReleased(Halo.Rendering.InputAction action)
        {
            bool pressed = false;
            var mapping = Config.Instance().KeyBindings[(int)action];
            if (mapping.KeyCode != GameToolsDotNet.Input.VkKeyCode.None)
                pressed |= InputManager.ButtonReleased(mapping.KeyCode);

            if (mapping.MouseButton != GameToolsDotNet.Input.MouseButton.None)
                pressed |= InputManager.ButtonReleased(mapping.MouseButton);

            if (mapping.GamepadKeyCode != SharpDX.XInput.GamepadButtonFlags.None)
                pressed |= InputManager.ButtonReleased(mapping.GamepadKeyCode);

            return pressed;
        }

        public override object GetResourceFromKey(object key)
        {
            // Matches on the exact runtime type. A datum_index, a TagReference (through its Datum)
            // or a path string is resolved in the active cache. A null key throws when GetType is
            // called on it.
            if (key.GetType() == typeof(Halo.TagGroups.FieldTypes.datum_index))
            {
                return Cache.TagCacheCollection.GetTagCacheFromId(ActiveTagCacheId).GetTagInstance((Halo.TagGroups.FieldTypes.datum_index)key);
            }
            else if (key.GetType() == typeof(Halo.TagGroups.FieldTypes.TagReference))
            {
                return Cache.TagCacheCollection.GetTagCacheFromId(ActiveTagCacheId).GetTagInstance(((Halo.TagGroups.FieldTypes.TagReference)key).Datum);
            }
            else if (key.GetType() == typeof(string))
            {
                return Cache.TagCacheCollection.GetTagCacheFromId(ActiveTagCacheId).GetTagInstance((string)key);
            }
            else if (key.GetType() == typeof(int))
            {
                // An integer key selects one of the shader constant sets, or the active scenario
                // for the scenario group tag; that value may be null. Any other integer, and any
                // other key type, throws ArgumentException.
                switch ((int)key)
                {
                    case Halo.Geometry.Shaders.RenderOptionsConstants.kIdentifier:
                        return RenderOptionsShaderConstants;
                    case Halo.Geometry.Shaders.GenericVertexShaderConstants.kIdentifier:
                        return GenericVertexShaderConstants;
                    case Halo.Geometry.Shaders.GenericPixelShaderConstants.kIdentifier:
                        return GenericPixelShaderConstants;
                    case Halo.TagGroups.Tags.scenario_block.kGroupTag:
                        return ActiveScenario;
                    default:
                        throw new ArgumentException("Key value not supported");
                }
            }
            throw new ArgumentException("key type not supported");
        }

        /// <summary>
        /// Opens a tag and opens a tag editor dialog
        /// </summary>
        /// <param name="datum"></param>
        public override void OpenTagEditor(int cacheId, Halo.TagGroups.FieldTypes.datum_index datum)
        {
            // The editor opens on the tag's whole instance, not in scoped mode. Editors are
            // grouped under the cache id and datum, and one tag can have several open at the same
            // time.
            var owner = GetTagBlockOwner(cacheId, datum);
            var fileTreeDatum = new Halo.UI.Utilities.FileTreeDatum(cacheId, datum);

            var dialog = new Halo.Rendering.UI.Dialogs.TagEditorDialog(this, owner, owner.TagInstance, owner.TagInstance.GetFullTagPath(), false);

            if (!tagEditorDialogs.ContainsKey(fileTreeDatum))
                tagEditorDialogs.Add(fileTreeDatum, new());

            tagEditorDialogs[fileTreeDatum].Add(dialog);
        }

        /// <summary>
        /// Scoped tag editor is a tag editor dialog that only supports editing a specific block instead of the whole tag
        /// and doesn't support saving the changes as a tag file. It is used to edit the contents of a tag block in a dialog
        /// instead of having the alter the contents inline
        /// </summary>
        /// <param name="blockInstance"></param>
        /// <param name="title"></param>
        public void OpenScopedTagEditor(int cacheId, string tagFilePath, object blockInstance, string title, Halo.Rendering.UI.Utilities.FieldTrailEntry[] fieldTrail)
        {
            var tagCache = Cache.TagCacheCollection.GetTagCacheFromId(cacheId);
            // Finds the tag by path in the given cache and takes its datum from there. The dialog
            // edits only blockInstance, along with the given field trail, and is grouped under the
            // same key as full editors of that tag.
            var index = tagCache.IndexOf(tagFilePath);

            var owner = GetTagBlockOwner(cacheId, tagCache[index].Datum);
            var fileTreeDatum = new Halo.UI.Utilities.FileTreeDatum(cacheId, tagCache[index].Datum);

            var dialog = new Halo.Rendering.UI.Dialogs.TagEditorDialog(this, owner, blockInstance, title, true, fieldTrail);

            if (!tagEditorDialogs.ContainsKey(fileTreeDatum))
                tagEditorDialogs.Add(fileTreeDatum, new());

            tagEditorDialogs[fileTreeDatum].Add(dialog);
        }

        public GameToolsDotNet.Utilities.FileNameTreeNode<Halo.UI.Utilities.FileTreeDatum> GetTagFileTreeForCacheId(int cacheId)
        {
            // A linear search of the top-level nodes, one for each loaded cache; returns null when
            // none has that cache id.
            for (int i = 0; i < tagFileTree.Nodes.Count; i++)
            {
                if (tagFileTree.Nodes[i].FileDatum.CacheId == cacheId)
                    return tagFileTree.Nodes[i];
            }
            return null;
        }

        public void LoadAndSetActiveScenario(int cacheId, Halo.TagGroups.FieldTypes.datum_index scenarioDatum)
        {
            // The current tool, the palette's scenario and the loaded scenario are cleared
            // synchronously before the new scenario starts loading in a task.
            if (ActiveScenario != null)
            {
                ClearActiveTool();
                spawnPaletteWindow.ClearActiveScenario();
                UnloadActiveScenario();
            }

            var setActiveScenarioTask = new SetActiveScenarioTask(this,
               "set_active_scenario",
               false);
            // The task is added to the pool before StartWork is given the cache id and datum.
            taskPool.AddTask(setActiveScenarioTask);

            var args = new SetActiveScenarioTaskArguments();
            args.CacheId = cacheId;
            args.ScenarioDatum = scenarioDatum;
            setActiveScenarioTask.StartWork(args);
        }

        public void OpenTagCollection(string tagCollectionDirectory)
        {
            // When CheckTagFolderPath returns false, nothing is opened.
            if (!CheckTagFolderPath(tagCollectionDirectory))
                return;

            var openTagFolderTask = new OpenTagFolderTask(this, "open_tag_folder", false);
            taskPool.AddTask(openTagFolderTask);
            openTagFolderTask.StartWork(tagCollectionDirectory);
        }

        public void OpenWindow(GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiWindowBase window)
        {
            childWindows.Add(window);
        }

        public void ShowDialog(GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiDialogBox dialog)
        {
            dialogBoxQueue.Enqueue(dialog);
        }

        private void OpenMapFile()
        {
            // A modal WinForms dialog opened from inside the frame; using var disposes it when the
            // method returns.
            using var ofd = new System.Windows.Forms.OpenFileDialog()
            {
                Title = "Select a map file",
                Filter = "(*.map)|*.map"
            };

            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                OpenMapFile(ofd.FileName);
        }

        private void OpenMapFile(string fileName)
        {
            // The file is checked before anything is loaded. Accepted maps are loaded into the tag
            // tree view, and a rejected map produces only a message box.
            if (Cache.Map.H2XCacheMap.CheckForEngineCompatibility(fileName))
            {
                var openMapTask = new OpenMapFileTask<Cache.Map.H2XCacheMap>("open_xbox_map")
                {
                    OnMapLoadCompleted = (x) =>
                    {
                        // A null result means the load failed. On success the map's tree, if it
                        // has one, is appended and expanded, its cache becomes the active one, and
                        // its scenario is loaded.
                        if (x != null)
                        {
                            if (x.FileTree != null)
                            {
                                tagFileTree.Nodes.Add(x.FileTree);
                                tagFileTree.Nodes[tagFileTree.Nodes.Count - 1].Expanded = true;
                            }

                            ActiveTagCacheId = x.CacheId;
                            LoadAndSetActiveScenario(x.CacheId, x.CacheMap.Scenario.TagDatum);
                        }
                        else
                        {
                            ShowDialog(new GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiMessageBox(
                                "Invalid map file",
                                "Error reading map file'" + fileName + "', it may be corrupt or invalid.",
                                GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiMessageBoxOptions.Ok));
                        }
                    }
                };
                taskPool.AddTask(openMapTask);
                openMapTask.StartWork(new OpenMapFileTaskArguments() { FileName = fileName, LoadIntoTreeView = true });
            }
            else
            {
                ShowDialog(new GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiMessageBox(
                    "Invalid map file",
                    "Error accessing map file'" + fileName + "', it may be corrupt or invalid." +
                    "\nPlease select a valid halo 2 xbox map file.",
                    GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiMessageBoxOptions.Ok));
            }
        }

        private void OpenFolder()
        {
            using var dialog = new System.Windows.Forms.FolderBrowserDialog();
            dialog.Description = "Select a tag folder";

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (!CheckTagFolderPath(dialog.SelectedPath))
                    return;

                var openTagFolderTask = new OpenTagFolderTask(this, "open_tag_folder", false);
                taskPool.AddTask(openTagFolderTask);
                openTagFolderTask.StartWork(dialog.SelectedPath);
            }
        }

        private void Import()
        {
            using var ofd = new System.Windows.Forms.OpenFileDialog()
            {
                Title = "Select a pc map file",
                Filter = "(*.map)|*.map"
            };

            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                Import(ofd.FileName);
        }

        private void Import(string fileName)
        {
            // PC maps are loaded without being added to the tree view. A null result ends the
            // import silently. Otherwise the import dialog targets the active cache, and Ok adds
            // an import task built from the dialog's parameters.
            if (Cache.Map.Vista.H2VCacheMap.CheckForEngineCompatibility(fileName))
            {
                var openMapTask = new OpenMapFileTask<Cache.Map.Vista.H2VCacheMap>("open_pc_map")
                {
                    OnMapLoadCompleted = (x) =>
                    {
                        if (x == null)
                            return;
                        ShowDialog(new Rendering.UI.Dialogs.ImportPcMapDialog(this, x.CacheMap, ActiveTagCacheId)
                        {
                            AllowResize = true,
                            AutoResize = false,
                            OnDialogClose = (sender) =>
                            {
                                if (sender.Result == GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiDialogBoxResult.Ok)
                                {
                                    var importPcMapTask = new Rendering.UI.Tasks.ImportPcMapTask(this,
                                     "import_pc_map",
                                     ((Rendering.UI.Dialogs.ImportPcMapDialog)sender).GetImportTaskParameters());
                                    taskPool.AddTask(importPcMapTask);
                                }
                            }
                        });
                    }
                };
                taskPool.AddTask(openMapTask);
                openMapTask.StartWork(new OpenMapFileTaskArguments() { FileName = fileName, LoadIntoTreeView = false });
            }
            else
            {
                ShowDialog(new GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiMessageBox(
                    "Incompatible map file",
                    "Map file is incompatible, please select a halo 2 pc map file!",
                    GameToolsDotNet.Rendering.ImGuiUI.Dialogs.ImGuiMessageBoxOptions.Ok));
            }
        }

        private void ExitApplication()
        {
            // The return value is dropped; exit depends on ReadyToExit becoming true here or when
            // the prompt closes.
            PrepareForShutdown();
        }

        private void SaveTagsForCacheId(int cacheId)
        {
            var tagCache = Cache.TagCacheCollection.GetTagCacheFromId(cacheId);

            // A cache without a modification cache has nothing to save.
            if (tagCache.TagModificationCache == null)
                return;

            var unsavedTags = tagCache.TagModificationCache.GetUnsavedTags();
            for (int x = 0; x < unsavedTags.Length; x++)
            {
                // Only a cache that is a TagFileCollection of TagFile writes anything. For any
                // other cache type the loop goes over each tag without saving it.
                if (tagCache is Cache.TagFileCollection<Halo.TagGroups.TagFile> tagFileCache)
                {
                    var tagFile = tagFileCache.GetTagFile(unsavedTags[x].Key);
                    tagFile.Save();

                    Halo.Debugging.DebugLog.WriteLine(Halo.Debugging.DebugLogLevel.Verbose,
                        "Saved changes to " + tagFile.TagInstance.GetFullTagPath());
                }
            }
        }

        public void SetActiveTool(ToolInstances tool)
        {
            // The enum value is used as the index into toolWindows.
            SetActiveTool((int)tool);
        }

        private void SetActiveTool(int index)
        {
            // The previous tool is cleared first. The new one is then added to the selected
            // objects, given graphics for the active scenario, and made visible.
            ClearActiveTool();

            activeToolIndex = index;
            selectedObjects.Add(toolWindows[activeToolIndex]);
            toolWindows[activeToolIndex].InitializeGraphics(this, ActiveScenario);
            toolWindows[activeToolIndex].IsVisible = true;
        }
    }
}
