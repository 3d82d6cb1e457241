/*
 * Defines the abstract Direct3D 11 renderer that draws a scenario loaded from a tag cache as a
 * series of render layers. InitializeGameData creates an empty callback list for every layer and
 * registers the scenario callback on most of them. It also builds the constant buffers and the
 * offscreen targets: a back buffer, texaccum, and water reflection and refraction. Each frame,
 * DrawFrameEarly clears targets and uploads eye constants. DrawFrameLate then binds a target per
 * layer, runs that layer's callbacks, and copies the offscreen back buffer to the view with a
 * full-screen quad. SetActiveScenario loads cache globals, the scenario and its BSP, while derived
 * classes supply only the remapped button queries.
 */
using GameToolsDotNet.Input;
using SharpDX;
using SharpDX.Mathematics.Interop;
using System.Collections.Generic;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Shaders;
using Mutation.Halo.Geometry;
using Mutation.Halo.Rendering.UI;
using Mutation.Halo.Geometry.Shaders;
using Mutation.Halo.TagGroups;
using Mutation.Halo.TagGroups.Tags;
using Mutation.Halo.Cache;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.Halo.UI.Utilities;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using System;
using System.Collections.Concurrent;
using System.Linq;
using Buffer = SharpDX.Direct3D11.Buffer;
using Device = SharpDX.Direct3D11.Device;
using DXBuffer = SharpDX.Direct3D11.Buffer;
using DXDevice = SharpDX.Direct3D11.Device;
using Mutation.Halo.Debugging;
using Mutation.Halo.Collections;

namespace Mutation.Halo.Rendering
{
	/// <summary>
	/// Derived classes must implement the three remapped-button queries that UpdateCameraInput
	/// polls. Resource creation, frame drawing and scenario loading all happen in this class.
	/// </summary>
	public abstract class PrometheusRenderer : RenderManager
	{
		/// <summary>
		/// Backs SecondaryDepthStencilView and is sized to the view in InitializeGameData. It is
		/// created with only the DepthStencil bind flag, so no shader can sample it.
		/// </summary>
		private Texture2D secondaryDepthBufferTexture;

		public ShaderConstantManager<RenderOptionsConstants> RenderOptionsShaderConstants { get; protected set; }

		public ShaderConstantManager<GenericVertexShaderConstants> GenericVertexShaderConstants { get; protected set; }

		public ShaderConstantManager<GenericPixelShaderConstants> GenericPixelShaderConstants { get; protected set; }

		public ShaderConstantManager<HaloVertexShaderConstants> HaloVertexShaderConstants { get; protected set; }

		/// <summary>
		/// Each global target is one texture exposed twice: a render-target view for passes that
		/// draw into it, and a shader-resource view for later passes or copies that sample it. The
		/// back buffer and texaccum pairs follow the view size, while both water pairs are fixed at
		/// 1024x512.
		/// </summary>
		public ShaderResourceView GlobalTexacumResource { get { return globalTexacumResource; } }

		public RenderTargetView GlobalTexacumRenderTarget { get { return globalTexacumRenderTarget; } }

		public ShaderResourceView GlobalWaterReflectionResource { get { return globalWaterReflectionResource; } }

		public RenderTargetView GlobalWaterReflectionTarget { get { return globalWaterReflectionTarget; } }

		public ShaderResourceView GlobalWaterRefractionResource { get { return globalWaterRefractionResource; } }

		public RenderTargetView GlobalWaterRefractionTarget { get { return globalWaterRefractionTarget; } }

		public ShaderResourceView GlobalBackBufferResource { get { return globalBackBufferResource; } }

		public RenderTargetView GlobalBackBufferTarget { get { return globalBackBufferTarget; } }
		public DepthStencilView SecondaryDepthStencilView { get; private set; }

		/// <summary>
		/// Views over single-texel textures filled from RenderOptions colours by
		/// CreateAlternativeTexture. UpdateAlternativeTextureColors rewrites those texels without
		/// creating new views.
		/// </summary>
		public ShaderResourceView AlternativeBasemapTextureView
		{
			get { return altBasemapTextureView; }
			protected set { altBasemapTextureView = value; }
		}

		public ShaderResourceView AlternativeLightmapTextureView
		{
			get { return altLightmapTextureView; }
			protected set { altLightmapTextureView = value; }
		}

		/// <summary>
		/// Stays -1 until SetActiveScenario stores a cache id. LoadCacheGlobals then resolves the
		/// globals, the gray bitmap and the multiplayer globals from the cache this id names.
		/// </summary>
		public int ActiveTagCacheId { get; protected set; } = -1;

		public scenario_block ActiveScenario { get; protected set; } = null;

		public scenario_structure_bsp_block ActiveBsp { get; protected set; } = null;

		/// <summary>
		/// MatchGlobals and MultiplayerGlobals survive scenario loads from the same cache.
		/// SetActiveScenario nulls them only when the cache id changes, which forces
		/// LoadCacheGlobals to fetch them again.
		/// </summary>
		public globals_block MatchGlobals { get; protected set; } = null;

		public multiplayer_globals_block MultiplayerGlobals { get; protected set; } = null;

		/// <summary>
		/// Memo for GetTagBlockOwner keyed by cache id plus datum, so repeated requests return the
		/// same owner instance. Nothing in this class removes entries.
		/// </summary>
		protected Dictionary<FileTreeDatum, TagBlockOwner> tagBlockOwners = new Dictionary<FileTreeDatum, TagBlockOwner>();

		protected Texture2D globalTexacumTexture = null;
		protected Texture2D globalWaterReflectionTexture = null;
		protected Texture2D globalWaterRefractionTexture = null;
		protected Texture2D globalBackBufferTexture = null;
		protected ShaderResourceView globalTexacumResource = null;
		protected RenderTargetView globalTexacumRenderTarget = null;
		protected ShaderResourceView globalWaterReflectionResource = null;
		protected RenderTargetView globalWaterReflectionTarget = null;
		protected ShaderResourceView globalWaterRefractionResource = null;
		protected RenderTargetView globalWaterRefractionTarget = null;
		protected ShaderResourceView globalBackBufferResource = null;
		protected RenderTargetView globalBackBufferTarget = null;

		/// <summary>
		/// These four shared bitmaps are released and reloaded every time LoadCacheGlobals runs.
		/// Any of them can stay null after a failed load, which is only logged.
		/// </summary>
		public bitmap_block GlobalVectorNormalizationBitmap { get; protected set; } = null;

		public bitmap_block GlobalGradientBitmap { get; protected set; } = null;

		public bitmap_block Default2dBitmap { get; protected set; } = null;

		public bitmap_block Gray50PercentBitmap { get; protected set; } = null;

		/// <summary>
		/// Together with ReverseShaderLookupTable this forms a two-way map between shader tag paths
		/// and datum ids. Both are filled only by GetShaderRenderQueueDatum.
		/// </summary>
		public DatumTable<string> ShaderLookupTable = new DatumTable<string>(57718);

		public Dictionary<string, datum_index> ReverseShaderLookupTable = new Dictionary<string, datum_index>();

		/// <summary>
		/// One queue of deferred draw actions per shader datum. GetShaderRenderQueueDatum
		/// guarantees a queue exists for every datum it returns.
		/// </summary>
		public Dictionary<datum_index, Queue<Action<PrometheusRenderer, PrometheusRenderLayer>>> GeometryRenderQueue { get; protected set; } = new Dictionary<datum_index, Queue<Action<PrometheusRenderer, PrometheusRenderLayer>>>();

		/// <summary>
		/// DrawFrameLate invalidates this at the start of every layer, so state cached during one
		/// layer is not trusted in the next.
		/// </summary>
		public ShaderState GlobalShaderState { get; set; } = new ShaderState();

		public PrometheusRendererOptions RenderOptions { get; set; } = new PrometheusRendererOptions();

		protected ShaderResourceView altBasemapTextureView = null;
		protected ShaderResourceView altLightmapTextureView = null;
		protected Texture2D altBasemapTexture = null;
		protected Texture2D altLightmapTexture = null;

		/// <summary>
		/// Resources used only by DrawTargetToTexture to copy a texture into another target by
		/// drawing a full-screen quad.
		/// </summary>
		protected ScreenToTexture screenToTextureShader = null;
		protected DXBuffer screenToTextureVertexBuffer = null;
		protected RasterizerState noCullingRasterState = null;
		protected DepthStencilState screenToTextureDepthStencil = null;

		private TestShader testShader = null;

		/// <summary>
		/// Callbacks for each layer, invoked in list order after DrawFrameLate binds that layer's
		/// target. InitializeGameData gives every enum value an empty list before
		/// AddScenarioToRenderLayers appends to them.
		/// </summary>
		protected Dictionary<PrometheusRenderLayer, List<Func<PrometheusRenderLayer, RenderManager, bool>>> renderLayerList = new Dictionary<PrometheusRenderLayer, List<Func<PrometheusRenderLayer, RenderManager, bool>>>();

		/// <summary>
		/// InputLayout cache keyed by the string GetVertexDeclarationId builds.
		/// CreateVertexDeclaration creates entries on first use and GetVertexDeclarationFromId
		/// reads them back.
		/// </summary>
		protected Dictionary<string, InputLayout> vertexDeclarations = new Dictionary<string, InputLayout>();

		/// <summary>
		/// Initializes the PrometheusRenderer
		/// </summary>
		/// <param name="formHandle">The handle of the form used for the render view</param>
		/// <param name="viewSize">Initial size of the render view</param>
		/// <param name="configuration">Render configuration</param>
		public PrometheusRenderer(IntPtr formHandle, System.Drawing.Size viewSize, RenderConfig configuration) : base(formHandle, viewSize, configuration)
		{

		}

		/// <summary>
		/// The order of steps matters. A failed constant-buffer or copy-shader initialization
		/// returns false before the resources after it exist, and base.InitializeGameData runs only
		/// once everything else here has been created.
		/// </summary>
		protected override bool InitializeGameData()
		{
			// Every enum value gets a list before anything indexes renderLayerList. Without this,
			// AddScenarioToRenderLayers and the per-layer loop in DrawFrameLate would hit missing
			// keys.
			foreach (PrometheusRenderLayer layer in Enum.GetValues(typeof(PrometheusRenderLayer)))
			{
				renderLayerList[layer] = new List<Func<PrometheusRenderLayer, RenderManager, bool>>();
			}

			AddScenarioToRenderLayers();

			RenderOptionsShaderConstants = new ShaderConstantManager<RenderOptionsConstants>(1);
			if (!RenderOptionsShaderConstants.InitializeGraphics(this))
				return false;

			// Set defaults
			RenderOptionsShaderConstants.ShaderConstants.gWireframeColor = new Vector4(0.0f, 1f, .5f, 0.0f);

			GenericVertexShaderConstants = new ShaderConstantManager<GenericVertexShaderConstants>(1);
			if (!GenericVertexShaderConstants.InitializeGraphics(this))
				return false;

			GenericPixelShaderConstants = new ShaderConstantManager<GenericPixelShaderConstants>(2);
			if (!GenericPixelShaderConstants.InitializeGraphics(this))
				return false;

			HaloVertexShaderConstants = new ShaderConstantManager<HaloVertexShaderConstants>(3);
			if (!HaloVertexShaderConstants.InitializeGraphics(this))
				return false;

			// Dotting a clip-space position (x, y, z, 1) with these two vectors gives u = 0.5x +
			// 0.5 and v = -0.5y + 0.5, mapping the [-1, 1] clip range onto [0, 1] texture space
			// with y flipped. For example, the top-left corner (-1, 1) gives (0, 0) and the
			// bottom-right corner (1, -1) gives (1, 1).
			HaloVertexShaderConstants.ShaderConstants[VSConstant.TexacumTexcoordDotVectorX] = new Vector4(0.5f, 0.0f, 0.0f, 0.5f);
			HaloVertexShaderConstants.ShaderConstants[VSConstant.TexacumTexcoordDotVectorY] = new Vector4(0.0f, -0.5f, 0.0f, 0.5f);
			// A scale of all ones and a zero offset leave screen-space positions unchanged until
			// these slots are written elsewhere.
			HaloVertexShaderConstants.ShaderConstants[VSConstant.ScreenSpaceTransformScale] = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
			HaloVertexShaderConstants.ShaderConstants[VSConstant.ScreenSpaceTransformOffset] = new Vector4(0.0f);

			// Back buffer and texaccum match ViewSize. The water targets use 1024x512, the same
			// size DrawFrameLate uses for their viewport and for the refraction copy.
			CreateRenderTargetTexture(out globalBackBufferTexture, out globalBackBufferResource, out globalBackBufferTarget, ViewSize.Width, ViewSize.Height, "global_backbuffer");
			CreateRenderTargetTexture(out globalTexacumTexture, out globalTexacumResource, out globalTexacumRenderTarget, ViewSize.Width, ViewSize.Height, "global_texaccum");
			CreateRenderTargetTexture(out globalWaterReflectionTexture, out globalWaterReflectionResource, out globalWaterReflectionTarget, 1024, 512, "target_water_reflection");
			CreateRenderTargetTexture(out globalWaterRefractionTexture, out globalWaterRefractionResource, out globalWaterRefractionTarget, 1024, 512, "global_water_refraction");
			
			// Creates single-texel textures holding the basemap and lightmap colours from
			// RenderOptions. Their views are exposed through the Alternative*TextureView
			// properties.
			CreateAlternativeTexture(RenderOptions.BasemapColor, out altBasemapTexture, out altBasemapTextureView);
			CreateAlternativeTexture(RenderOptions.LightmapColor, out altLightmapTexture, out altLightmapTextureView);

			screenToTextureShader = new ScreenToTexture();
			if (!screenToTextureShader.InitializeGraphics(this))
				return false;

			// Vertex table for converting screen to a square (for sampling backbuffer)
			ScreenToTextureVertex[] screenVertices =
			{
				new ScreenToTextureVertex(new Vector4(-1f, 1f, 0, 1f), new Vector2(0f, 0f)),
				new ScreenToTextureVertex(new Vector4(1f, 1f, 0, 1f), new Vector2(1f, 0f)),
				new ScreenToTextureVertex(new Vector4(-1f, -1f, 0, 1f), new Vector2(0f, 1f)),
				new ScreenToTextureVertex(new Vector4(1f, -1f, 0, 1f), new Vector2(1f, 1f)),
			};

			// The quad lists its corners in triangle-strip order: top-left, top-right,
			// bottom-left, bottom-right. It spans clip space from -1 to 1, with texture coordinate
			// (0,0) at top-left, so Draw(4, 0) covers the whole target. A Vector4 plus a Vector2
			// is 16 + 8 bytes, which matches the 24-byte stride bound in DrawTargetToTexture.
			screenToTextureVertexBuffer = DXBuffer.Create(Device, BindFlags.VertexBuffer, screenVertices);

			// A rasterizer state for drawing the screen square.
			RasterizerStateDescription noCullingRasterStateDesc = new RasterizerStateDescription()
			{
				CullMode = CullMode.None,
				FillMode = FillMode.Solid,
				IsDepthClipEnabled = true
			};
			// Culling is off so the quad is rasterized whichever way its winding faces.
			noCullingRasterState = new RasterizerState(Device, noCullingRasterStateDesc);

			DepthStencilStateDescription screenToTextureDepthStencilDesc = new DepthStencilStateDescription()
			{
				IsDepthEnabled = false,
				DepthWriteMask = DepthWriteMask.All,
				DepthComparison = Comparison.GreaterEqual,
				IsStencilEnabled = false,
				StencilReadMask = 0xFF,
				StencilWriteMask = 0xFF,
				FrontFace = new DepthStencilOperationDescription()
				{
					FailOperation = StencilOperation.Keep,
					DepthFailOperation = StencilOperation.Keep,
					PassOperation = StencilOperation.Replace,
					Comparison = Comparison.Always
				},
				BackFace = new DepthStencilOperationDescription()
				{
					FailOperation = StencilOperation.Keep,
					DepthFailOperation = StencilOperation.Keep,
					PassOperation = StencilOperation.Replace,
					Comparison = Comparison.Always
				}
			};
			// Depth and stencil testing are both disabled, so the copy writes every pixel
			// regardless of depth contents. The remaining fields have no effect while testing is
			// off.
			screenToTextureDepthStencil = new DepthStencilState(Device, screenToTextureDepthStencilDesc);

			testShader = new TestShader();
			testShader.InitializeGraphics(this);

			// Create depth buffer texture
			Texture2DDescription secondaryDepthBufferDesc = new Texture2DDescription()
			{
				Width = ViewSize.Width,
				Height = ViewSize.Height,
				MipLevels = 1,
				ArraySize = 1,
				Format = Format.D32_Float_S8X24_UInt,
				SampleDescription = { Count = 1, Quality = 0 },
				Usage = ResourceUsage.Default,
				BindFlags = BindFlags.DepthStencil,
			};

			// 32-bit float depth with an 8-bit stencil, sized to the view at initialization time.
			secondaryDepthBufferTexture = new Texture2D(Device, secondaryDepthBufferDesc);
			SecondaryDepthStencilView = new DepthStencilView(Device, secondaryDepthBufferTexture);

			// If the driver check fails, or the driver reports no concurrent resource creation,
			// async resource loading is turned off for the process. Loading then happens on the
			// calling thread.
			if (!Device.CheckThreadingSupport(out bool concurrentCreates, out _).Success || !concurrentCreates)
			{
				DebugLog.WriteLine(DebugLogLevel.Warning, "Video driver doesn't support concurrent create operations, async resource loading will be disabled");
				AsyncRenderWorker.RunMultithreaded = false;
			}

			// The base initialization runs last, after every resource above exists.
			return base.InitializeGameData();
		}

		/// <summary>
		/// Starts at the origin looking along +Z. SpeedModifier is the step UpdateCameraInput adds
		/// to or subtracts from Speed.
		/// </summary>
		protected override void SetupCamera()
		{
			Camera.Position = new Vector3(0, 0, 0);
			Camera.LookAt = new Vector3(0, 0, 5);
			Camera.Speed = 10f;
			Camera.SpeedModifier = 5f;
		}

		/// <summary>
		/// These three methods map an abstract InputAction to whatever device buttons the derived
		/// renderer uses. UpdateCameraInput treats an action as active when either the press or the
		/// held query returns true.
		/// </summary>
		public abstract bool GetRemappedButtonPress(InputAction action);

		public abstract bool GetRemappedButtonHeld(InputAction action);

		public abstract bool GetRemappedButtonReleased(InputAction action);

		/// <summary>
		/// Runs before the layer loop. It clears both view-sized targets and uploads the camera
		/// position and basis vectors, so every layer in the frame reads the same eye constants.
		/// </summary>
		protected override void DrawFrameEarly(bool isFocused)
		{
			Device.ImmediateContext.ClearRenderTargetView(globalBackBufferTarget, Color.CornflowerBlue);
			Device.ImmediateContext.ClearRenderTargetView(globalTexacumRenderTarget, Color.CornflowerBlue);

			HaloVertexShaderConstants.ShaderConstants[VSConstant.EyePosition] = new Vector4(Camera.Position, 1.0f);
			HaloVertexShaderConstants.ShaderConstants[VSConstant.EyeForward] = new Vector4(-Camera.CamForward, 2.0f);
			HaloVertexShaderConstants.ShaderConstants[VSConstant.EyeRight] = new Vector4(Camera.CamRight, 1.0f);
			HaloVertexShaderConstants.ShaderConstants[VSConstant.EyeUp] = new Vector4(Camera.UpVector, 0.5f);
		}

		/// <summary>
		/// Walks layers by position over the dictionary keys, which InitializeGameData added in
		/// enum order. Each layer is wrapped in a PIX event named after it, so it shows as a
		/// labelled group in graphics debuggers.
		/// </summary>
		protected override void DrawFrameLate(bool isFocused)
		{
			for (int i = 0; i < renderLayerList.Keys.Count; i++)
			{
				PrometheusRenderLayer layer = renderLayerList.Keys.ElementAt(i);
				PixHelper.BeginEvent(default(RawColorBGRA), layer.ToString());

				// Shader state and the full-view viewport are reset for every layer, because the
				// water case shrinks the viewport to 1024x512 and callbacks may change bound
				// state.
				GlobalShaderState.Invalidate();
				Device.ImmediateContext.Rasterizer.SetViewport(0f, 0f, ViewSize.Width, ViewSize.Height, 0f, 1f);
				switch (layer)
				{
					// Texaccum draws into its own view-sized target but shares the main depth
					// buffer, so its depth tests see the same geometry as the back-buffer layers.
					case PrometheusRenderLayer.texaccum:
						Device.ImmediateContext.OutputMerger.SetRenderTargets(DepthStencilView, globalTexacumRenderTarget);
						break;
					case PrometheusRenderLayer.transparent:
						Device.ImmediateContext.OutputMerger.SetRenderTargets(DepthStencilView, globalBackBufferTarget);
						break;
					// Copies what the back buffer holds so far into the refraction target. It then
					// binds the reflection target with no depth buffer and clears it to white with
					// zero alpha, so water callbacks render reflections at 1024x512.
					case PrometheusRenderLayer.water:
						DrawTargetToTexture(globalWaterRefractionTarget, globalBackBufferResource, 1024, 512);
						Device.ImmediateContext.OutputMerger.SetRenderTargets(null, globalWaterReflectionTarget);
						Device.ImmediateContext.Rasterizer.SetViewport(0f, 0f, 1024f, 512f, 0f, 1f);
						Device.ImmediateContext.ClearRenderTargetView(globalWaterReflectionTarget, new RawColor4(1f, 1f, 1f, 0f));
						break;
					default:
						Device.ImmediateContext.OutputMerger.SetRenderTargets(DepthStencilView, globalBackBufferTarget);
						break;

				}

				// Callbacks run in the order they were registered for this layer.
				for (int j = 0; j < renderLayerList[layer].Count; j++)
				{
					if (!renderLayerList[layer][j](layer, this))
					{
					}
				}
				PixHelper.EndEvent();
			}

			// After all layers, the offscreen back buffer is copied onto the real view, then the
			// main depth buffer and view are rebound for whatever draws next.
			DrawTargetToTexture(RenderView, globalBackBufferResource, ViewSize.Width, ViewSize.Height);
			Device.ImmediateContext.OutputMerger.SetRenderTargets(DepthStencilView, RenderView);
		}

		/// <summary>
		/// Releases and rebuilds the four global targets around the base resize. The back buffer
		/// and texaccum come back at the new size, while the water targets stay 1024x512.
		/// </summary>
		public override void ResizeView(System.Drawing.Size newSize)
		{
			// Clear resources
			for (int i = 0; i < 4; i++)
				Device.ImmediateContext.PixelShader.SetShaderResource(i, null);

			// Slots 0 to 3 were unbound above, so no pixel-shader slot still references a view
			// being released. For each target the views are disposed before their texture.
			globalTexacumResource.Dispose();
			globalTexacumRenderTarget.Dispose();
			globalTexacumTexture.Dispose();
			globalBackBufferResource.Dispose();
			globalBackBufferTarget.Dispose();
			globalBackBufferTexture.Dispose();
			globalWaterReflectionResource.Dispose();
			globalWaterReflectionTarget.Dispose();
			globalWaterReflectionTexture.Dispose();
			globalWaterRefractionResource.Dispose();
			globalWaterRefractionTarget.Dispose();
			globalWaterRefractionTexture.Dispose();

			// Recreation happens after base.ResizeView, so the view-sized targets read ViewSize as
			// it stands after the base call.
			base.ResizeView(newSize);

			CreateRenderTargetTexture(out globalBackBufferTexture, out globalBackBufferResource, out globalBackBufferTarget, ViewSize.Width, ViewSize.Height, "global_backbuffer");
			CreateRenderTargetTexture(out globalTexacumTexture, out globalTexacumResource, out globalTexacumRenderTarget, ViewSize.Width, ViewSize.Height, "global_texaccum");
			CreateRenderTargetTexture(out globalWaterReflectionTexture, out globalWaterReflectionResource, out globalWaterReflectionTarget, 1024, 512, "target_water_reflection");
			CreateRenderTargetTexture(out globalWaterRefractionTexture, out globalWaterRefractionResource, out globalWaterRefractionTarget, 1024, 512, "global_water_refraction");
		}

		/// <summary>
		/// Builds a new position and rotation from keys, gamepad and mouse, then applies both in
		/// one UpdatePositionRotation call. Key movement is speed times TimeDelta, so it is
		/// frame-rate independent.
		/// </summary>
		protected override void UpdateCameraInput()
		{
			Vector3 position = Camera.Position;
			Vector2 rotation = Camera.Rotation;

			if (GetRemappedButtonPress(InputAction.MoveForward) || GetRemappedButtonHeld(InputAction.MoveForward))
				position += Camera.CamForward * Camera.Speed * RenderTime.TimeDelta;
			if (GetRemappedButtonPress(InputAction.MoveBackward) || GetRemappedButtonHeld(InputAction.MoveBackward))
				position += Camera.CamBackward * Camera.Speed * RenderTime.TimeDelta;
			if (GetRemappedButtonPress(InputAction.StrafeLeft) || GetRemappedButtonHeld(InputAction.StrafeLeft))
				position += Camera.CamLeft * Camera.Speed * RenderTime.TimeDelta;
			if (GetRemappedButtonPress(InputAction.StrafeRight) || GetRemappedButtonHeld(InputAction.StrafeRight))
				position += Camera.CamRight * Camera.Speed * RenderTime.TimeDelta;
			if (GetRemappedButtonPress(InputAction.MoveUp) || GetRemappedButtonHeld(InputAction.MoveUp))
				position += Camera.DefaultUp * Camera.Speed * RenderTime.TimeDelta;
			if (GetRemappedButtonPress(InputAction.MoveDown) || GetRemappedButtonHeld(InputAction.MoveDown))
				position += Camera.DefaultDown * Camera.Speed * RenderTime.TimeDelta;

			// Thumbstick values are divided by 32767 to get a fraction of full deflection. For
			// example, 16384 on axis 0 moves right at about half speed. Negative values are
			// negated so the left, backward and similar vectors get a positive factor.
			if (InputManager.GamepadThumbSticks[0] > 0)
				position += Camera.CamRight * Camera.Speed * (InputManager.GamepadThumbSticks[0] / 32767f) * RenderTime.TimeDelta;
			if (InputManager.GamepadThumbSticks[0] < 0)
				position += Camera.CamLeft * Camera.Speed * -(InputManager.GamepadThumbSticks[0] / 32767f) * RenderTime.TimeDelta;

			if (InputManager.GamepadThumbSticks[1] > 0)
				position += Camera.CamForward * Camera.Speed * (InputManager.GamepadThumbSticks[1] / 32767f) * RenderTime.TimeDelta;
			if (InputManager.GamepadThumbSticks[1] < 0)
				position += Camera.CamBackward * Camera.Speed * -(InputManager.GamepadThumbSticks[1] / 32767f) * RenderTime.TimeDelta;

			// Speed changes by one SpeedModifier per frame while the input stays active, not per
			// second. If the result drops to zero or below, it resets to SpeedModifier. For
			// example, with speed 5 and modifier 5, a decrease gives 0, which resets to 5.
			if ((GetRemappedButtonPress(InputAction.CamSpeedIncrease) || GetRemappedButtonHeld(InputAction.CamSpeedIncrease)) || InputManager.GamepadTriggers[1] > 0)
			{
				Camera.Speed += Camera.SpeedModifier;
				if (Camera.Speed <= 0.0f)
				{
					Camera.Speed = Camera.SpeedModifier;
				}
			}
			if ((GetRemappedButtonPress(InputAction.CamSpeedDecrease) || GetRemappedButtonHeld(InputAction.CamSpeedDecrease)) || InputManager.GamepadTriggers[0] > 0)
			{
				Camera.Speed -= Camera.SpeedModifier;
				if (Camera.Speed <= 0.0f)
				{
					Camera.Speed = Camera.SpeedModifier;
				}
			}

			// While mouse button 1 is pressed or held, each pixel of mouse movement turns the
			// camera by 0.005. For example, a 100-pixel horizontal drag reduces rotation.X by 0.5.
			if (InputManager.ButtonPressed(MouseButton.Button1) || InputManager.ButtonHeld(MouseButton.Button1))
			{
				rotation.X -= InputManager.MousePositionDelta[0] * 0.005f;
				rotation.Y -= InputManager.MousePositionDelta[1] * 0.005f;
			}

			// Right-stick axes 2 and 3 add up to 0.075 per frame at full deflection. Axis 2 is
			// negated, while axis 3 is applied with its sign.
			if (InputManager.GamepadThumbSticks[2] != 0 || InputManager.GamepadThumbSticks[3] != 0)
			{
				rotation.X += -(InputManager.GamepadThumbSticks[2] / 32767f) * (0.15f / 2);
				rotation.Y += (InputManager.GamepadThumbSticks[3] / 32767f) * (0.15f / 2);
			}

			// Position and rotation are committed together, after all inputs have been summed.
			Camera.UpdatePositionRotation(position, rotation);
		}

		/// <summary>
		/// Returns the memoized owner for this cache and datum, creating it on first request. The
		/// kind of owner depends on what the tag cache belongs to.
		/// </summary>
		protected TagBlockOwner GetTagBlockOwner(int cacheId, datum_index datum)
		{
			FileTreeDatum fileTreeDatum = new FileTreeDatum(cacheId, datum);
			if (tagBlockOwners.ContainsKey(fileTreeDatum))
			{
				return tagBlockOwners[fileTreeDatum];
			}
			TagCache cache = Cache.TagCacheCollection.GetTagCacheFromId(cacheId);
			TagBlockOwner tagBlockOwner;
			// A map-backed cache gets an owner built from the ids alone. A tag-file collection
			// first loads the tag file and passes it in. Any other owner type throws
			// NotSupportedException, and nothing is memoized in that case.
			if (cache.Owner is Cache.Map.CacheMap)
			{
				tagBlockOwner = new TagBlockOwner(cacheId, datum);
			}
			else if (cache.Owner is Cache.TagFileCollection<TagFile>)
			{
				Cache.TagFileCollection<TagFile> collection = (Cache.TagFileCollection<TagFile>)cache.Owner;
				TagFile tagFile = collection.GetTagFile(datum, Cache.TagFileLoadFlags.None);
				tagBlockOwner = new TagBlockOwner(cacheId, datum, tagFile);
			}
			else { throw new NotSupportedException(); }

			tagBlockOwners.Add(fileTreeDatum, tagBlockOwner);
			return tagBlockOwner;
		}

		/// <summary>
		/// Releases the previous shared bitmaps, then reloads globals-derived data for
		/// ActiveTagCacheId. Callers must set ActiveTagCacheId first.
		/// </summary>
		private void LoadCacheGlobals()
		{
			if (GlobalVectorNormalizationBitmap != null)
			{
				GlobalVectorNormalizationBitmap.CleanupGraphics(this, null);
				GlobalVectorNormalizationBitmap = null;
			}
			if (GlobalGradientBitmap != null)
			{
				GlobalGradientBitmap.CleanupGraphics(this, null);
				GlobalGradientBitmap = null;
			}
			if (Default2dBitmap != null)
			{
				Default2dBitmap.CleanupGraphics(this, null);
				Default2dBitmap = null;
			}
			if (Gray50PercentBitmap != null)
			{
				Gray50PercentBitmap.CleanupGraphics(this, null);
				Gray50PercentBitmap = null;
			}

			// Globals are fetched only when null. SetActiveScenario clears them on a cache change,
			// so reloading a scenario from the same cache reuses the existing instance.
			if (MatchGlobals == null)
				MatchGlobals = Cache.TagCacheCollection.GetTagCacheFromId(ActiveTagCacheId).GetTagInstance<globals_block>("matg", @"globals\globals", SerializationFlags.None);
			// Without globals, the method returns early, leaving all four bitmaps null and
			// MultiplayerGlobals unloaded.
			if (MatchGlobals == null)
			{
				DebugLog.WriteLine(DebugLogLevel.Error, "Failed to load globals tag 'globals\\globals.globals', shaders may not render properly");
				return;
			}

			// All three globals-derived bitmaps come from the first rasterizer_data entry, so the
			// globals tag must hold at least one. A missing bitmap or a failed graphics init is
			// only logged, and loading continues.
			GlobalVectorNormalizationBitmap = MatchGlobals.TagCacheOwner.GetTagInstance<bitmap_block>(MatchGlobals.rasterizer_data[0].vector_normalization.Datum, SerializationFlags.None);
			if (GlobalVectorNormalizationBitmap == null || !GlobalVectorNormalizationBitmap.InitializeGraphics(this))
			{
				DebugLog.WriteLine(DebugLogLevel.Error, $"Failed to load global vector normalization bitmap from globals tag, shaders may not render properly");
			}

			GlobalGradientBitmap = MatchGlobals.TagCacheOwner.GetTagInstance<bitmap_block>(MatchGlobals.rasterizer_data[0].gradients.Datum, SerializationFlags.None);
			if (GlobalGradientBitmap == null || !GlobalGradientBitmap.InitializeGraphics(this))
			{
				DebugLog.WriteLine(DebugLogLevel.Error, $"Failed to load global gradient bitmap from globals tag, shaders may not render properly");
			}

			Default2dBitmap = MatchGlobals.TagCacheOwner.GetTagInstance<bitmap_block>(MatchGlobals.rasterizer_data[0].default_2d.Datum, SerializationFlags.None);
			if (Default2dBitmap == null || !Default2dBitmap.InitializeGraphics(this))
			{
				DebugLog.WriteLine(DebugLogLevel.Error, $"Failed to load default 2d bitmap from globals tag, shaders may not render properly");
			}

			// Unlike the three above, this bitmap is looked up by fixed path in the active cache
			// rather than through the globals tag.
			Gray50PercentBitmap = Cache.TagCacheCollection.GetTagCacheFromId(ActiveTagCacheId).GetTagInstance<bitmap_block>("bitm", "shaders\\default_bitmaps\\bitmaps\\gray_50_percent", SerializationFlags.None);
			if (Gray50PercentBitmap == null || !Gray50PercentBitmap.InitializeGraphics(this))
			{
				DebugLog.WriteLine(DebugLogLevel.Error, $"Failed to load default white bitmap, shaders may not render properly");
			}

			// Loaded only when null, on the same reuse rule as MatchGlobals.
			if (MultiplayerGlobals == null)
				MultiplayerGlobals = Cache.TagCacheCollection.GetTagCacheFromId(ActiveTagCacheId).GetTagInstance<multiplayer_globals_block>("mulg", @"multiplayer\multiplayer_globals", SerializationFlags.None);
		}

		/// <summary>
		/// Order matters throughout. The old scenario is unloaded before anything new loads, the
		/// cache id is stored before LoadCacheGlobals reads it, and the BSP is fetched only after
		/// the scenario's graphics have initialized.
		/// </summary>
		public virtual void SetActiveScenario(int cacheId, datum_index scenarioDatum)
		{
			UnloadActiveScenario();

			RenderIssuesLog.ClearIssueLog();

			TagCache cache = Cache.TagCacheCollection.GetTagCacheFromId(cacheId);
			// Opening a map-file index turns off async loading for the rest of the process. Later
			// scenario loads do not turn it back on.
			if (cache is Cache.TagIndex)
			{
				DebugLog.WriteLine(DebugLogLevel.Warning, "A map file has been opened and async resource loading has been disabled, you must restart the application to re-enable");
				AsyncRenderWorker.RunMultithreaded = false;
			}

			// Globals belong to a cache, so they are dropped only when switching to a different
			// cache. This forces LoadCacheGlobals to fetch them again.
			if (cacheId != ActiveTagCacheId)
			{
				MatchGlobals = null;
				MultiplayerGlobals = null;
			}
			ActiveTagCacheId = cacheId;
			LoadCacheGlobals();

			// The camera is reset to defaults first, then SetInitialCameraPosition places it once
			// the scenario and BSP are known.
			Camera.Position = new Vector3(0, 0, 0);
			Camera.LookAt = Vector3.Zero;
			Camera.Speed = 10f;

			ActiveScenario = Cache.TagCacheCollection.GetTagCacheFromId(ActiveTagCacheId).GetTagInstance<scenario_block>(scenarioDatum, SerializationFlags.None);
			// A scenario whose graphics fail to initialize throws. In that case ActiveScenario is
			// already assigned, but ActiveBsp stays null.
			if (!ActiveScenario.InitializeGraphics(this, Mutation.Halo.Cache.TagCacheCollection.GetTagCacheFromId(ActiveTagCacheId)))
			{
				throw new Exception("Failed to initialize resources for scenario");
			}

			// Save tag BSP tag instance for later
			ActiveBsp = ActiveScenario.TagCacheOwner.GetTagInstance<scenario_structure_bsp_block>(ActiveScenario.structure_bsps[ActiveScenario.ActiveBspIndex].structure_bsp.Datum, SerializationFlags.None);
			// ActiveBsp is taken from the scenario's ActiveBspIndex entry before the camera is
			// placed for that BSP.
			ActiveScenario.SetInitialCameraPosition(this);
		}

		/// <summary>
		/// Does nothing when no scenario is loaded. The BSP's graphics are released before the
		/// scenario's, and both references are cleared.
		/// </summary>
		public virtual void UnloadActiveScenario()
		{
			if (ActiveScenario == null)
				return;
			if (ActiveBsp != null)
			{
				ActiveBsp.CleanupGraphics(this, null);
				ActiveBsp = null;
			}
			ActiveScenario.CleanupGraphics(this, null);
			ActiveScenario = null;
		}

		/// <summary>
		/// Requires ActiveScenario to be set. The old BSP's graphics are released before the
		/// scenario switches, and a failed switch throws after that release. ActiveBsp is then
		/// re-fetched from the new ActiveBspIndex, and the camera moves to that BSP's initial
		/// position.
		/// </summary>
		public virtual void SwitchBsp(int bspIndex)
		{
			if (ActiveBsp != null)
			{
				ActiveBsp.CleanupGraphics(this, null);
			}

			if (!ActiveScenario.SetActiveBsp(this, Mutation.Halo.Cache.TagCacheCollection.GetTagCacheFromId(ActiveTagCacheId), bspIndex))
			{
				throw new Exception("Failed to load requested bsp");
			}

			ActiveBsp = ActiveScenario.TagCacheOwner.GetTagInstance<scenario_structure_bsp_block>(ActiveScenario.structure_bsps[ActiveScenario.ActiveBspIndex].structure_bsp.Datum, SerializationFlags.None);
			ActiveScenario.SetInitialCameraPosition(this);
		}

		/// <summary>
		/// Resolves the path to its datum through the cache index, then defers to the datum
		/// overload.
		/// </summary>
		public virtual void OpenTagEditor(int cacheId, string tagPath)
		{
			TagCache cache = Cache.TagCacheCollection.GetTagCacheFromId(cacheId);
			int tagIndex = cache.IndexOf(tagPath);

			OpenTagEditor(cacheId, cache[tagIndex].Datum);
		}

		public virtual void OpenTagEditor(int cacheId, datum_index datum)
		{
			throw new NotImplementedException("How did we get here?");
		}

		/// <summary>
		/// Builds, or reuses, an InputLayout for a set of vertex buffers and a register-to-slot
		/// mapping. The returned id can later fetch the same layout. shaderByteCode is used only
		/// when the layout is first created for that id.
		/// </summary>
		public string CreateVertexDeclaration(int[] inputMapping, byte[] shaderByteCode, out InputLayout inputLayout, params VertexBuffer[] buffers)
		{
			string vertexDeclId = GetVertexDeclarationId(buffers, inputMapping);
			if (!vertexDeclarations.ContainsKey(vertexDeclId))
			{
				InputElement[] inputElements = new InputElement[16];
				int streamIndex = 0;
				// A null buffer is skipped without advancing streamIndex. For example, buffers (A,
				// null, B) bind A to stream 0 and B to stream 1.
				foreach (var vertexBuffer in buffers)
				{
					int totalSize = 0;
					if (vertexBuffer == null)
					{
						continue;
					}

					// The buffer's type value indexes the table of built-in declarations, so every
					// type used here needs an entry in that table.
					VertexDeclaration declaration = VertexDeclaration.BuiltInVertexDeclarations[(int)vertexBuffer.Type];
					for (int i = 0; i < declaration.Elements.Length; i++)
					{
						// Skip elements add nothing to the byte offset.
						if (declaration.Elements[i].InputRegister == VertexInputRegisterAlias.va_skip)
							continue;

						// The mapping is indexed by the element's input register and gives the
						// layout slot, or -1. An element with -1 still occupies bytes in the
						// stream.
						int mappedInput = inputMapping[(int)declaration.Elements[i].InputRegister];
						if (mappedInput != -1) // Vertex attribute isn't input layout-mapped, may be used by a different stage (pixel/vertex)
						{
							inputElements[mappedInput] = new InputElement(declaration.Elements[i].SemanticName, declaration.Elements[i].SemanticIndex,
							declaration.Elements[i].FixedFormat, totalSize, streamIndex);
						}
						// totalSize is the running byte offset within the current stream. For
						// example, elements of 12 and 8 bytes place the second at offset 12 and
						// the next at 20.
						totalSize += declaration.Elements[i].FixedSize;
					}
					streamIndex++;
				}
				// Slots nothing was mapped to keep the default element with a null semantic name
				// and are filtered out. The layout is then compacted in slot order.
				vertexDeclarations[vertexDeclId] = new InputLayout(Device, shaderByteCode, inputElements.Where((e) => e.SemanticName != null).ToArray());
			}

			inputLayout = vertexDeclarations[vertexDeclId];
			return vertexDeclId;
		}

		public InputLayout GetVertexDeclarationFromId(string id)
		{
			return vertexDeclarations[id];
		}

		/// <summary>
		/// Get an id that can be used to return a previously created InputLayout
		/// </summary>
		public string GetVertexDeclarationId(VertexBuffer[] buffers, int[] inputMapping)
		{
			// The id packs one char per non-null buffer type, followed by one char per mapping
			// value. Skipped null buffers leave trailing '\0' chars, because the array is sized
			// for every buffer. For example, buffers (A, null) with a 3-entry mapping give a
			// 5-char id ending in '\0'.
			char[] characters = new char[buffers.Length + inputMapping.Length];
			int count = 0;
			for (int i = 0; i < buffers.Length; i++)
			{
				if (buffers[i] != null)
					characters[count++] = (char)buffers[i].Type;
			}
			for (int i = 0; i < inputMapping.Length; i++)
				characters[count++] = (char)inputMapping[i];

			return new string(characters);
		}


		/// <summary>
		/// The matrix is transposed once and written both to the camera constant buffer and, row by
		/// row, to WorldTransform1 to 4. The transpose matches HLSL's default column-major packing
		/// of constant-buffer matrices.
		/// </summary>
		public void UpdateWorldMatrix(Matrix matrix)
		{
			Matrix transposed = Matrix.Transpose(matrix);
			CameraShaderConstants.ShaderConstants.gWorldViewProjectionMatrix = transposed;
			HaloVertexShaderConstants.ShaderConstants[VSConstant.WorldTransform1] = transposed.Row1;
			HaloVertexShaderConstants.ShaderConstants[VSConstant.WorldTransform2] = transposed.Row2;
			HaloVertexShaderConstants.ShaderConstants[VSConstant.WorldTransform3] = transposed.Row3;
			HaloVertexShaderConstants.ShaderConstants[VSConstant.WorldTransform4] = transposed.Row4;
		}

		/// <summary>
		/// Always resets to an identity decode (scale 1, offset 0), then overrides it for position
		/// or texcoords when that kind is compressed. compressionInfo must be non-null whenever
		/// either flag is true.
		/// </summary>
		public void UpdateGeometryCompressionConstants(bool compressedPosition, bool compressedTexcoords, global_geometry_compression_info_block compressionInfo = null)
		{
			HaloVertexShaderConstants.ShaderConstants[VSConstant.VertexCompressionPositionMin] = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
			HaloVertexShaderConstants.ShaderConstants[VSConstant.VertexCompressionPositionMax] = new Vector4(0.0f, 0.0f, 0.0f, 0.0f);
			HaloVertexShaderConstants.ShaderConstants[VSConstant.VertexCompressionTexcoordsMinMax] = new Vector4(1.0f, 1.0f, 0.0f, 0.0f);

			if (compressedPosition)
			{
				// The Min slot holds each axis's half-range and the Max slot its midpoint. For
				// example, bounds of -2 to 6 give 4 and 2, so a normalized value of -1 becomes
				// -1*4+2 = -2, and 1 becomes 1*4+2 = 6.
				HaloVertexShaderConstants.ShaderConstants[VSConstant.VertexCompressionPositionMin] = new Vector4(
					(compressionInfo.position_bounds_x.upper - compressionInfo.position_bounds_x.lower) * 0.5f,
					(compressionInfo.position_bounds_y.upper - compressionInfo.position_bounds_y.lower) * 0.5f,
					(compressionInfo.position_bounds_z.upper - compressionInfo.position_bounds_z.lower) * 0.5f,
					1.0f);

				HaloVertexShaderConstants.ShaderConstants[VSConstant.VertexCompressionPositionMax] = new Vector4(
					(compressionInfo.position_bounds_x.upper + compressionInfo.position_bounds_x.lower) * 0.5f,
					(compressionInfo.position_bounds_y.upper + compressionInfo.position_bounds_y.lower) * 0.5f,
					(compressionInfo.position_bounds_z.upper + compressionInfo.position_bounds_z.lower) * 0.5f,
					1.0f);
			}

			if (compressedTexcoords)
			{
				// Texcoord decode packs both axes into one vector: x and y hold the half-ranges,
				// and z and w hold the midpoints.
				HaloVertexShaderConstants.ShaderConstants[VSConstant.VertexCompressionTexcoordsMinMax] = new Vector4(
					(compressionInfo.texcoord_bounds_x.upper - compressionInfo.texcoord_bounds_x.lower) * 0.5f,
					(compressionInfo.texcoord_bounds_y.upper - compressionInfo.texcoord_bounds_y.lower) * 0.5f,
					(compressionInfo.texcoord_bounds_x.upper + compressionInfo.texcoord_bounds_x.lower) * 0.5f,
					(compressionInfo.texcoord_bounds_y.upper + compressionInfo.texcoord_bounds_y.lower) * 0.5f);
			}
		}

		/// <summary>
		/// Given shader tag path, will return a memory-unique id that can be used to sort shader tags
		/// </summary>
		public datum_index GetShaderRenderQueueDatum(string tagPath)
		{
			datum_index newDatum = datum_index.None;
			// The first request for a path allocates a datum and records it in both directions.
			// Later requests with the same path return that same datum.
			if (!ReverseShaderLookupTable.ContainsKey(tagPath))
			{
				newDatum = ShaderLookupTable.Add(tagPath);
				ReverseShaderLookupTable.Add(tagPath, newDatum);
			}
			else
				newDatum = ReverseShaderLookupTable[tagPath];

			// Ensures a queue exists even for datums allocated before the queue dictionary held
			// them.
			if (!GeometryRenderQueue.ContainsKey(newDatum))
				GeometryRenderQueue[newDatum] = new Queue<Action<PrometheusRenderer, PrometheusRenderLayer>>();

			return newDatum;
		}

		/// <summary>
		/// Copies shaderResource into renderTargetView by drawing the full-screen quad with the
		/// copy shader. The viewport is sized to the destination, which allows the 1024x512
		/// refraction copy from the view-sized back buffer.
		/// </summary>
		private void DrawTargetToTexture(RenderTargetView renderTargetView, ShaderResourceView shaderResource, int width, int height)
		{
			screenToTextureShader.DrawFrame(this); // Apply texture->target shader
			Device.ImmediateContext.OutputMerger.SetRenderTargets(null, renderTargetView);
			Device.ImmediateContext.Rasterizer.SetViewport(0, 0, width, height, 0, 1f);
			Device.ImmediateContext.PixelShader.SetShaderResource(0, shaderResource);
			Device.ImmediateContext.InputAssembler.PrimitiveTopology = PrimitiveTopology.TriangleStrip;
			// Stride 24 is the size of one quad vertex. The four vertices form two triangles in
			// strip order.
			Device.ImmediateContext.InputAssembler.SetVertexBuffers(0, new VertexBufferBinding(screenToTextureVertexBuffer, 24, 0));

			Device.ImmediateContext.Rasterizer.State = noCullingRasterState;
			Device.ImmediateContext.OutputMerger.BlendState = DefaultBlendState;

			Device.ImmediateContext.OutputMerger.DepthStencilState = screenToTextureDepthStencil;

			Device.ImmediateContext.Draw(4, 0);

			// Only the rasterizer state is restored. Blend and depth-stencil states stay as set
			// here until the next caller sets them.
			Device.ImmediateContext.Rasterizer.State = RasterizerState; // Set back to defaults
		}

		/// <summary>
		/// Registers the same scenario callback on eleven layers. The other layers keep empty
		/// lists, but DrawFrameLate still binds a target for each of them. This must run after the
		/// per-layer lists exist.
		/// </summary>
		protected void AddScenarioToRenderLayers()
		{
			renderLayerList[PrometheusRenderLayer.logic_updates].Add(RenderScenarioForLayer);
			renderLayerList[PrometheusRenderLayer.texaccum].Add(RenderScenarioForLayer);
			renderLayerList[PrometheusRenderLayer.lightmap_indirect].Add(RenderScenarioForLayer);
			renderLayerList[PrometheusRenderLayer.sh_prt].Add(RenderScenarioForLayer);
			renderLayerList[PrometheusRenderLayer.self_illumination].Add(RenderScenarioForLayer);
			renderLayerList[PrometheusRenderLayer.overlay].Add(RenderScenarioForLayer);
			renderLayerList[PrometheusRenderLayer.transparent].Add(RenderScenarioForLayer);
			renderLayerList[PrometheusRenderLayer.water_edge_blend].Add(RenderScenarioForLayer);
			renderLayerList[PrometheusRenderLayer.water].Add(RenderScenarioForLayer);
			renderLayerList[PrometheusRenderLayer.miscellaneous].Add(RenderScenarioForLayer);
			renderLayerList[PrometheusRenderLayer.debug_geometry].Add(RenderScenarioForLayer);
		}

		/// <summary>
		/// With no scenario loaded this reports success without drawing. Otherwise the scenario
		/// draws for the given layer and its result is returned.
		/// </summary>
		protected bool RenderScenarioForLayer(PrometheusRenderLayer layer, RenderManager manager)
		{
			if (ActiveScenario != null)
			{
				return ActiveScenario.DrawFrame(manager, layer);
			}
			return true;
		}

		/// <summary>
		/// Creates one RGBA8 texture bound as both render target and shader resource, plus a view
		/// of each kind. The name is set on the render-target view for graphics debuggers.
		/// </summary>
		protected void CreateRenderTargetTexture(out Texture2D texture, out ShaderResourceView resource, out RenderTargetView renderTarget, int width, int height, string name)
		{
			Texture2DDescription texDescription = new Texture2DDescription()
			{
				Width = width,
				Height = height,
				MipLevels = 1,
				ArraySize = 1,
				Format = Format.R8G8B8A8_UNorm,
				Usage = ResourceUsage.Default,
				BindFlags = BindFlags.RenderTarget | BindFlags.ShaderResource,
				SampleDescription = { Count = 1 }
			};

			texture = new Texture2D(Device, texDescription);
			resource = new ShaderResourceView(Device, texture);
			renderTarget = new RenderTargetView(Device, texture);
			renderTarget.DebugName = name;
		}

		protected void CreateAlternativeTexture(Vector4 color, out Texture2D texture, out ShaderResourceView view)
		{
			Texture2DDescription texDesc = new Texture2DDescription()
			{
				Width = 1,
				Height = 1,
				MipLevels = 1,
				ArraySize = 1,
				Format = Format.R32G32B32A32_Float,
				Usage = ResourceUsage.Default,
				BindFlags = BindFlags.ShaderResource,
				SampleDescription = { Count = 1 }
			};
			texture = new Texture2D(Device, texDesc);
			// One Vector4 is exactly one 16-byte R32G32B32A32 texel, so the colour fills the whole
			// 1x1 texture.
			Device.ImmediateContext.UpdateSubresource(ref color, texture);
			view = new ShaderResourceView(Device, texture);
		}

		/// <summary>
		/// Rewrites both single-texel textures in place after the RenderOptions colours change, so
		/// existing views pick up the new colours without being recreated.
		/// </summary>
		public void UpdateAlternativeTextureColors()
		{
			Device.ImmediateContext.UpdateSubresource(ref RenderOptions.BasemapColor, altBasemapTexture);
			Device.ImmediateContext.UpdateSubresource(ref RenderOptions.LightmapColor, altLightmapTexture);
		}

		#region Static Structures
		/// <summary>
		/// Dictionary that converts the <see cref="PrometheusRenderLayer"/> we use to their <see cref="ShaderPassLayer"/> counterpart
		/// </summary>
		public static readonly Dictionary<PrometheusRenderLayer, ShaderPassLayer> PrometheusRenderLayerToShaderPassLayer = new Dictionary<PrometheusRenderLayer, ShaderPassLayer>
		{
			{ PrometheusRenderLayer.texaccum, ShaderPassLayer.Texaccum },
			{ PrometheusRenderLayer.overlay, ShaderPassLayer.Albedo },
			{ PrometheusRenderLayer.lightmap_indirect, ShaderPassLayer.LightmapIndirect },
			{ PrometheusRenderLayer.sh_prt, ShaderPassLayer.ShPrt },
			{ PrometheusRenderLayer.water_edge_blend, ShaderPassLayer.WaterMask },
			{ PrometheusRenderLayer.self_illumination, ShaderPassLayer.SelfIllumination },
			{ PrometheusRenderLayer.environment_map, ShaderPassLayer.EnvironmentMap },
			{ PrometheusRenderLayer.shadow_generate, ShaderPassLayer.ShadowGenerate },
			{ PrometheusRenderLayer.shadow_apply, ShaderPassLayer.ShadowApply },
			{ PrometheusRenderLayer.diffuse, ShaderPassLayer.Diffuse },
			{ PrometheusRenderLayer.specular, ShaderPassLayer.Specular },
			{ PrometheusRenderLayer.light_albedo, ShaderPassLayer.LightAlbedo },
			{ PrometheusRenderLayer.transparent, ShaderPassLayer.Transparent },
			{ PrometheusRenderLayer.fog, ShaderPassLayer.Fog },
			{ PrometheusRenderLayer.bloom, ShaderPassLayer.Bloom },
			{ PrometheusRenderLayer.active_camo, ShaderPassLayer.ActiveCamo },
			{ PrometheusRenderLayer.active_camo_stencil_modulate, ShaderPassLayer.ActiveCamoStencilModulate },
			{ PrometheusRenderLayer.decal, ShaderPassLayer.Decal },
			{ PrometheusRenderLayer.hologram, ShaderPassLayer.Hologram },
		};


		// Debugging colours
		public static readonly RawColor4[] DebugGeometryColors =
		{
			new RawColor4(1.0f, 0.0f, 1.0f, 1.0f),
			new RawColor4(0.0f, 1.0f, 1.0f, 1.0f),
			new RawColor4(1.0f, 0.5f, 0.0f, 1.0f),
			new RawColor4(0.0f, 1.0f, 0.5f, 1.0f),
			new RawColor4(0.5f, 0.0f, 1.0f, 1.0f),
			new RawColor4(1.0f, 0.0f, 0.5f, 1.0f),
			new RawColor4(0.5f, 1.0f, 0.0f, 1.0f),
			new RawColor4(0.0f, 0.5f, 1.0f, 1.0f),
			new RawColor4(0.5f, 0.0f, 0.0f, 1.0f),
			new RawColor4(0.0f, 0.5f, 0.0f, 1.0f),
			new RawColor4(0.0f, 0.0f, 0.5f, 1.0f),
			new RawColor4(1.0f, 1.0f, 0.5f, 1.0f),
			new RawColor4(1.0f, 0.5f, 1.0f, 1.0f),
			new RawColor4(0.5f, 1.0f, 1.0f, 1.0f),
			new RawColor4(0.5f, 0.5f, 0.0f, 1.0f),
			new RawColor4(0.0f, 0.5f, 0.5f, 1.0f),
			new RawColor4(0.5f, 0.0f, 0.5f, 1.0f),
		};
		#endregion
	}
}
