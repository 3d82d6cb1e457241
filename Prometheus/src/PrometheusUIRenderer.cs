/*
 * Holds the renderer's shared UI state and its setup and per-frame hooks. The constructor
 * registers the tools. InitializeGameData then registers resource maps, applies the theme, creates
 * the tag tree, initialises each tool's UI, loads icons, builds a rasterizer state and starts an
 * update check, before deferring to the base class. InitializeImGuiFont reserves custom glyph
 * rects for the icons in UIIconGlyphs, builds the atlas and copies each icon's pixels into it.
 * Every frame, DrawFrameLate lets the active tool draw and clears it once the tool reports that it
 * is hidden.
 */
using Mutation;
using Mutation.Halo.Debugging;
using Mutation.Halo.UI.Utilities;
using Mutation.Halo.Rendering;
using Mutation.Halo.Rendering.UI;
using Mutation.Halo.Rendering.UI.Dialogs;
using Mutation.Halo.Rendering.UI.Interfaces;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Tags;
using Prometheus.Properties;
using ImGuiNET;
using GameToolsDotNet.Bitmaps.Formats;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.ImGuiUI;
using GameToolsDotNet.Rendering.ImGuiUI.Controls;
using GameToolsDotNet.Rendering.ImGuiUI.Dialogs;
using GameToolsDotNet.Rendering.ImGuiUI.Utilities;
using Prometheus.Rendering.UI.Dialogs;
using Prometheus.Rendering.UI.Tasks;
using Prometheus.Rendering.UI.Tools;
using Prometheus.Rendering.UI.Windows;
using SharpDX;
using Vector4 = System.Numerics.Vector4;
using SharpDX.Direct3D11;
using SharpDX.Mathematics.Interop;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows.Forms;
using Prometheus.Rendering.DirectX;
using Cursor = System.Windows.Forms.Cursor;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Drawing;
using SharpDX.D3DCompiler;
using System.IO.Compression;
using GameToolsDotNet;

namespace Prometheus.Rendering
{
	public partial class PrometheusUIRenderer : PrometheusRenderer
	{
		/// <summary>Renderer is ready to exit.</summary>
		public bool ReadyToExit { get; protected set; } = false;

		#region ImGui Helpers

		#region ImGui Window and Tool Construction

		/// <summary>
		/// Each entry pairs an icon code point with a custom atlas rect index and its image bytes.
		/// The 0 placeholders are replaced by InitializeImGuiFont before the rects are filled.
		/// </summary>
		private (PrometheusUIIcons Glyph, int CustomTextureIndex, byte[] Resource)[] UIIconGlyphs =
		[
			(PrometheusUIIcons.Copy, 0, Prometheus.Properties.Resources.copy_16px),
			(PrometheusUIIcons.Paste, 0, Prometheus.Properties.Resources.clipboard_16px),
			(PrometheusUIIcons.Delete, 0, Prometheus.Properties.Resources.delete_16px),
			(PrometheusUIIcons.New, 0, Prometheus.Properties.Resources.new_document_16px),
			(PrometheusUIIcons.Edit, 0, Prometheus.Properties.Resources.edit_16px),
			(PrometheusUIIcons.Search, 0, Prometheus.Properties.Resources.search_16px),
			(PrometheusUIIcons.Compile, 0, Prometheus.Properties.Resources.compile_16px),
			(PrometheusUIIcons.Scenario, 0, Prometheus.Properties.Resources.earth_16px),
		];

		protected ImGuiResourceSelectTree<FileTreeDatum> tagFileTree = null;
		RenderIssuesWindow renderIssuesWindow;
		SpawnPaletteWindow spawnPaletteWindow;

		object dragDropContext;

		/// <summary>
		/// A concurrent queue, so tree change events can be enqueued from any thread and drained
		/// later by DrawTagCollectionWindow.
		/// </summary>
		ConcurrentQueue<(FileTreeChangeType type, string path, FileTreeDatum datum)> asyncFileTreeChanges = new ConcurrentQueue<(FileTreeChangeType type, string path, FileTreeDatum datum)>();

        UITaskPool taskPool = new UITaskPool();
		List<ImGuiDialogBox> dialogBoxStack = new List<ImGuiDialogBox>();
        ConcurrentQueue<ImGuiDialogBox> dialogBoxQueue = new ConcurrentQueue<ImGuiDialogBox>();
		/// <summary>
		/// Open tag editors keyed by tag; the rename handling treats the first non-child editor in
		/// each list as the main window.
		/// </summary>
		Dictionary<FileTreeDatum, List<TagEditorDialog>> tagEditorDialogs = new Dictionary<FileTreeDatum, List<TagEditorDialog>>();
		List<ImGuiWindowBase> childWindows = new List<ImGuiWindowBase>();

		RainFallEffect avatarRainFall;
		RainFallEffect emblemRainFall;

		RasterizerState aboutDialogRasterizerState;

		bool drawSampleWindow = false;

		#endregion

		#region Tools

		private const string MessagesWindowName = "Messages";
		private const string SpawnsWindowContextMenuId = "scenario_spawns_window_context_menu";
		public const string SpawnsWindowName = "Spawns";
		private const string TagCollectionWindowName = "Tag Collection";
		private const string ToolbarWindowName = "Toolbar";
		public const string UnsavedChangesWindowName = $"###unsaved_changes_window";
		private const string SettingsWindowName = $"Settings";

		/// <summary>
		/// Order matters: a tool's position is the index stored in activeToolIndex and its place in
		/// the toolbar.
		/// </summary>
		List<ToolBase> toolWindows = new List<ToolBase>();

		/// <summary>Index of active tool in tool windows list.</summary>
		int activeToolIndex = -1;

		public SpawnTransformationTool SpawnTransformationTool { get; private set; }

		/// <summary>Flag to control if the tools are drawn or not.</summary>
		bool drawUI = true;

		/// <summary>Flag to control if the tools window is drawn or not.</summary>
		bool drawToolsWindow = true;

		/// <summary>Cursor used for drag-drop functionality.</summary>
		System.Windows.Forms.Cursor dragDropCursor = Win32Native.LoadCursorFromId(2);

		/// <summary>Flag to control if drag-drop has been initiated or not.</summary>
		bool dragDropInitiated = false;

		/// <summary>The drag drop handler currently handling the drag-drop behavior.</summary>
		IDragDropHandler dragDropHandler = null;
		#endregion

		bool firstFrame = true;
        bool drawMessagesWindow = true;
        /// <summary>
        /// Starts at construction time, so tag reload notices are suppressed for the first minute.
        /// </summary>
        DateTime lastTagReloadMessageTime = DateTime.Now;

        /// <summary>
        /// The constructor also adds Info, so by default Critical, Error, Warning and Info show and
        /// Debug is hidden.
        /// </summary>
        DebugLogLevel logFilter = DebugLogLevel.Critical | DebugLogLevel.Error | DebugLogLevel.Warning;

        bool drawSpawnsWindow = true;
		/// <summary>
		/// Right-click target of the spawn tree; DrawSpawnWindowContextMenu resets the last three
		/// fields whenever its popup is not open.
		/// </summary>
		bool spawnsWindowRootNodeRightClicked = false;
		ScenarioSpawnCategoryInfo spawnsWindowRightClickedSpawnCategory = null;
		object spawnsWindowRightClickedBlockInstance = null;
		int spawnsWindowRightClickedBlockIndex = -1;

		bool drawTagCollectionWindow = true;

		bool drawToolbarWindow = true;
        bool drawUnsavedChangesWindow = true;
        int tagsWithUnsavedChanges = 0;
        /// <summary>
        /// Slot 0 holds the save icon and slot 1 the undo icon, both loaded in InitializeGameData.
        /// </summary>
        Texture2D[] unsavedChangesIconTextures = new Texture2D[2];
		ShaderResourceView[] unsavedChangesIconResourceViews = new ShaderResourceView[2];
        
        bool drawSettingsWindow = true;

		#endregion

		/// <summary>
		/// SpawnTransformationTool is both exposed as a property and stored at index 0 of
		/// toolWindows, with AIPathfindingTool at index 1.
		/// </summary>
		public PrometheusUIRenderer(IntPtr formHandle, Size viewSize, RenderConfig configuration) : base(formHandle, viewSize, configuration)
		{
			ShowCameraWindow = false;

			SpawnTransformationTool = new SpawnTransformationTool(this);
			toolWindows.AddRange(new ToolBase[]
			{
				SpawnTransformationTool,
				new AIPathfindingTool(),
            });

            spawnPaletteWindow = new SpawnPaletteWindow(this);

            logFilter |= DebugLogLevel.Info;
        }

		/// <summary>
		/// Missing resource maps only log a warning and setup continues. If any tool's InitializeUI
		/// fails, the method returns false at once, skipping the remaining setup and the base call.
		/// </summary>
		protected override bool InitializeGameData()
		{
			bool mapsLoaded = LoadResourceMaps();
			if (!mapsLoaded) { DebugLog.WriteLine(DebugLogLevel.Warning, "One or more resource map paths are invalid, please update map paths in settings!"); }

            #region Base ImGui GUI theme

            {
				// Overwrites selected style colours with a light grey theme. TableHeaderBg copies
				// whatever Button colour the style holds at this point.
				var colors = ImGui.GetStyle().Colors;
				colors[(int)ImGuiCol.Text] = new Vector4(0.00f, 0.00f, 0.00f, 1.00f);
				colors[(int)ImGuiCol.TextDisabled] = new Vector4(0.35f, 0.35f, 0.35f, 1.00f);
				colors[(int)ImGuiCol.WindowBg] = new Vector4(0.75f, 0.75f, 0.75f, 1.00f);
				colors[(int)ImGuiCol.PopupBg] = new Vector4(0.75f, 0.75f, 0.75f, 1.00f);
				colors[(int)ImGuiCol.Border] = new Vector4(0.00f, 0.00f, 0.00f, 0.50f);
				colors[(int)ImGuiCol.FrameBg] = new Vector4(0.56f, 0.56f, 0.56f, 0.64f);
				colors[(int)ImGuiCol.FrameBgHovered] = new Vector4(0.27f, 0.27f, 0.65f, 0.46f);
				colors[(int)ImGuiCol.TitleBg] = new Vector4(0.45f, 0.45f, 0.45f, 0.86f);
				colors[(int)ImGuiCol.TitleBgActive] = new Vector4(0.42f, 0.61f, 0.75f, 0.83f);
				colors[(int)ImGuiCol.MenuBarBg] = new Vector4(0.63f, 0.63f, 0.63f, 0.80f);
				colors[(int)ImGuiCol.ScrollbarBg] = new Vector4(0.49f, 0.49f, 0.49f, 0.60f);
				colors[(int)ImGuiCol.ScrollbarGrab] = new Vector4(0.00f, 0.00f, 0.00f, 0.35f);
				colors[(int)ImGuiCol.ScrollbarGrabHovered] = new Vector4(0.19f, 0.19f, 0.19f, 0.35f);
				colors[(int)ImGuiCol.ScrollbarGrabActive] = new Vector4(0.28f, 0.28f, 0.28f, 0.35f);
				colors[(int)ImGuiCol.CheckMark] = new Vector4(0.00f, 0.00f, 0.00f, 0.50f);
				colors[(int)ImGuiCol.SliderGrab] = new Vector4(0.00f, 0.00f, 0.00f, 0.30f);
				colors[(int)ImGuiCol.ResizeGrip] = new Vector4(0.00f, 0.00f, 0.00f, 0.34f);
				colors[(int)ImGuiCol.ResizeGripHovered] = new Vector4(0.93f, 0.94f, 0.94f, 0.60f);
				colors[(int)ImGuiCol.ResizeGripActive] = new Vector4(0.27f, 0.27f, 0.27f, 0.90f);
				colors[(int)ImGuiCol.TextSelectedBg] = new Vector4(0.99f, 0.99f, 1.00f, 0.56f);
                colors[(int)ImGuiCol.TableHeaderBg] = colors[(int)ImGuiCol.Button];
            }

            #endregion

            // Only the double-click and context menu events are hooked here; the OnTag* handlers
            // in the Windows part are not subscribed in this method.
            tagFileTree = new ImGuiResourceSelectTree<FileTreeDatum>();
			tagFileTree.OnTreeNodeDoubleClicked += tagFileTree_OnTreeNodeDoubleClicked;
			tagFileTree.OnDrawContextMenu += tagFileTree_OnDrawContextMenu;
			AsyncRenderWorker.Initialize();

            for (int i = 0; i < toolWindows.Count; i++)
            {
                if (!toolWindows[i].InitializeUI(this))
                    return false;
            }

            renderIssuesWindow = new RenderIssuesWindow(this);
            childWindows.Add(renderIssuesWindow);

            LoadTexture(Resources.save_icon, ref unsavedChangesIconTextures[0], ref unsavedChangesIconResourceViews[0]);
			LoadTexture(Resources.undo, ref unsavedChangesIconTextures[1], ref unsavedChangesIconResourceViews[1]);

			// No culling, scissor and depth clip enabled, with a depth bias of 10; the resulting
			// state is kept in aboutDialogRasterizerState.
			RasterizerStateDescription rasterizerDescription = new RasterizerStateDescription()
			{
				FillMode = SharpDX.Direct3D11.FillMode.Solid,
				CullMode = SharpDX.Direct3D11.CullMode.None,
				IsScissorEnabled = true,
				IsDepthClipEnabled = true,
				DepthBias = 10,
			};
			aboutDialogRasterizerState = new RasterizerState(Device, rasterizerDescription);

			// On a newer version, an update dialog appears; answering Yes opens the download
			// dialog. The task is added to the pool before work starts.
			var checkForUpdateTask = new CheckForUpdateTask("check_for_updates");
			checkForUpdateTask.OnNewVersionAvailable = (CheckForUpdateTaskResult result) =>
			{
				ShowDialog(new UpdateAvailableDialog(result)
				{
					AllowResize = true,
					AutoResize = false,
					OnDialogClose = new ImGuiDialogBox.OnDialogCloseHandler((sender) =>
					{
                        if (sender.Result == ImGuiDialogBoxResult.Yes)
                        {
                            ShowDialog(new DownloadUpdateDialog(result));
                        }
                    })
				});
			};

			taskPool.AddTask(checkForUpdateTask);
			checkForUpdateTask.StartWork(null);

			return base.InitializeGameData();
		}

		/// <summary>
		/// Works in two passes: rects are reserved before Build, and pixels are copied after it,
		/// because rect positions in the atlas are only known once it is built. Each glyph is 14 by
		/// 14 pixels with an advance of 15.
		/// </summary>
		protected unsafe override void InitializeImGuiFont(ImGuiIOPtr io)
		{
			ImFontPtr font = io.Fonts.AddFontDefault();

			// Add icon glyphs
			for (int i = 0; i < UIIconGlyphs.Length; i++)
			{
				UIIconGlyphs[i].CustomTextureIndex = io.Fonts.AddCustomRectFontGlyph(font, (ushort)UIIconGlyphs[i].Glyph, 14, 14, 15);
			}

			// Build atlas texture
			io.Fonts.Build();
			// The atlas is RGBA with 4 bytes per pixel, and width is the atlas row length in
			// pixels.
			io.Fonts.GetTexDataAsRGBA32(out byte* buffer, out int width, out int height);

			// Draw each icon into its custom rect
			for (int i = 0; i < UIIconGlyphs.Length; i++)
			{
				// Load image
				DirectDrawSurface iconDDS = DirectDrawSurface.FromBuffer(UIIconGlyphs[i].Resource);

				// Get icon texture rect
				ImFontAtlasCustomRectPtr rectPtr = io.Fonts.GetCustomRectByIndex(UIIconGlyphs[i].CustomTextureIndex);

				// Copy icon pixels into font atlas texture
				if (rectPtr.NativePtr != null)
				{
					// Marks the glyph as coloured so it keeps its own pixel colours rather than
					// taking the text colour.
					var rectGlyph = font.FindGlyph((ushort)rectPtr.GlyphID);
					rectGlyph.SetColored(true);
					for (int y = 0; y < rectPtr.Height; ++y)
					{
						for (int x = 0; x < rectPtr.Width; ++x)
						{
							// Destination offset for atlas rect pixel (x, y). For example, a rect
							// at (100, 20) in a 512-wide atlas, with x = 1 and y = 2, gives ((22 *
							// 512) + 101) * 4 = 45460. Source bytes 2, 1, 0 and 3 are written as
							// R, G, B and A, so the DDS buffer is read in BGRA order. The icon
							// must be at least 14 pixels wide and high.
							byte* ptr = buffer + ((rectPtr.Y + y) * width + (rectPtr.X + x)) * 4;
							*ptr = iconDDS.PixelBuffer[y * iconDDS.Width * 4 + x * 4 + 2];
							*(ptr + 1) = iconDDS.PixelBuffer[y * iconDDS.Width * 4 + x * 4 + 1];
							*(ptr + 2) = iconDDS.PixelBuffer[y * iconDDS.Width * 4 + x * 4 + 0];
							*(ptr + 3) = iconDDS.PixelBuffer[y * iconDDS.Width * 4 + x * 4 + 3];
						}
					}
				}
			}
		}

		/// <summary>
		/// After the base pass, the active tool draws. If it reports that it is no longer visible,
		/// ClearActiveTool resets it and sets the index back to -1.
		/// </summary>
		protected override void DrawFrameLate(bool isFocused)
		{
			base.DrawFrameLate(isFocused);

			if (activeToolIndex != -1)
			{
				toolWindows[activeToolIndex].DrawFrameLate(this, ActiveScenario);
				if (!toolWindows[activeToolIndex].IsVisible)
				{
					ClearActiveTool();
				}
			}
		}

		protected override void DrawFramePostUI(bool isFocused)
		{
			// Only avatarRainFall is tested, so emblemRainFall must be non-null whenever
			// avatarRainFall is.
			if (avatarRainFall != null)
			{
                emblemRainFall.DrawFrame(this);
				avatarRainFall.DrawFrame(this);
			}
		}

		/// <summary>
		/// The async render worker is shut down before the base cleanup runs.
		/// </summary>
		public override void Cleanup()
		{
			AsyncRenderWorker.Cleanup();
			base.Cleanup();
		}
	}
}
