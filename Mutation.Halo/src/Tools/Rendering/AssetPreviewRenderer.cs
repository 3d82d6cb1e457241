/*
 * Renders an optional preview asset into its own 512x512 offscreen color texture with a dedicated
 * Z-up camera, and exposes the result through AssetPreviewShaderResourceView so other draws can
 * sample it. InitializeGraphics must run first: it creates the color texture and its two views,
 * the depth-stencil buffer and the camera, then initializes the asset. DrawFrame swaps the
 * manager's camera, render target and viewport for its own, draws the asset, and then restores the
 * caller's state. CleanupGraphics disposes the GPU resources and nulls their references.
 */
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Debugging;
using Newtonsoft.Json;
using SharpDX;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using System;
using Debug = System.Diagnostics.Debug;

namespace Mutation.Halo.Tools.Rendering
{
	public class AssetPreviewRenderer : IRenderable
	{
		public IRenderable PreviewAsset { get; set; } = null;

		/// <summary>
		/// These sizes set the color texture, the depth texture and the viewport alike; a render
		/// target and a depth view bound together must have matching dimensions.
		/// </summary>
		private Int32 width = 512;
		private Int32 height = 512;

		private RenderTargetView renderTargetView = null;
		private Texture2D depthStencilTexture = null;
		private DepthStencilView depthStencilView = null;

		public Boolean CaptureInput { get; protected set; } = false;

		public Camera Camera { get; protected set; } = null;

		public Texture2D AssetPreviewTexture { get; set; } = null;
		public ShaderResourceView AssetPreviewShaderResourceView { get; set; } = null;

		public AssetPreviewRenderer(IRenderable previewAsset = null)
		{
			PreviewAsset = previewAsset;
		}

		public Boolean InitializeGraphics(RenderManager manager, params object[] args)
		{
			// Binding as both ShaderResource and RenderTarget lets one texture be drawn into here
			// and read through the shader view elsewhere.
			Texture2DDescription frameTextureDescription = new Texture2DDescription()
			{
				Width = width,
				Height = height,
				MipLevels = 1,
				Format = Format.B8G8R8A8_UNorm,
				Usage = ResourceUsage.Default,
				BindFlags = BindFlags.ShaderResource | BindFlags.RenderTarget,
				SampleDescription = new SampleDescription(1, 0),
				ArraySize = 1
			};

			AssetPreviewTexture = new Texture2D(manager.Device, frameTextureDescription);

			renderTargetView = new RenderTargetView(manager.Device, AssetPreviewTexture);

			AssetPreviewShaderResourceView = new ShaderResourceView(manager.Device, AssetPreviewTexture);

			// This format holds 32-bit float depth plus 8-bit stencil, and the view description
			// below must use the same format.
			Texture2DDescription dstDescription = new Texture2DDescription()
			{
				Width = width,
				Height = height,
				MipLevels = 1,
				ArraySize = 1,
				Format = Format.D32_Float_S8X24_UInt,
				SampleDescription = new SampleDescription(1, 0),
				Usage = ResourceUsage.Default,
				BindFlags = BindFlags.DepthStencil,
			};
			depthStencilTexture = new Texture2D(manager.Device, dstDescription);

			DepthStencilViewDescription dstViewDescription = new DepthStencilViewDescription()
			{
				Dimension = DepthStencilViewDimension.Texture2D,
				Format = Format.D32_Float_S8X24_UInt,
			};
			depthStencilView = new DepthStencilView(manager.Device, depthStencilTexture, dstViewDescription);
			Camera = new Camera(UpAxis.Z);
			// On failure, the resources created above stay assigned; CleanupGraphics still
			// releases them because it null-checks each one.
			if(!Camera.InitializeGraphics(manager))
			{
				DebugLog.WriteLine(DebugLogLevel.Error, "Failed to initialize camera for asset preview");
				return false;
			}	

			// The asset is optional, so a null asset still succeeds, but a failed asset
			// initialization fails the whole call.
			if (PreviewAsset != null && !PreviewAsset.InitializeGraphics(manager, args))
				return false;

			return true;
		}

		public Boolean DrawFrame(RenderManager manager, params object[] args)
		{
			Camera realCamera = manager.Camera;

			// Captures the caller's target, depth view and viewports so they can be restored.
			// GetRenderTargets returns added COM references, which is why these are disposed after
			// being rebound.
			var currentTargets = manager.Device.ImmediateContext.OutputMerger.GetRenderTargets(1, out var depthView);
			var currentViewPorts = manager.Device.ImmediateContext.Rasterizer.GetViewports<SharpDX.Mathematics.Interop.RawViewportF>();

			// The asset renders through manager.Camera, so swapping it in makes the asset draw
			// from this preview camera.
			manager.Camera = Camera;
			manager.Device.ImmediateContext.OutputMerger.SetRenderTargets(depthStencilView, renderTargetView);
			manager.Device.ImmediateContext.Rasterizer.SetViewport(0.0f, 0.0f, width, height, 0.0f, 1.0f);
			manager.Device.ImmediateContext.ClearRenderTargetView(renderTargetView, new SharpDX.Mathematics.Interop.RawColor4(0.39607844f, 0.63529414f, 0.7137255f, 1));
			// Depth is cleared to 1.0 (the far plane) and stencil to 0, so each frame starts
			// empty.
			manager.Device.ImmediateContext.ClearDepthStencilView(depthStencilView, DepthStencilClearFlags.Depth | DepthStencilClearFlags.Stencil, 1.0f, 0);

			// The asset is drawn at the origin with an identity world matrix and a fixed render
			// layer.
			if (PreviewAsset != null)
				PreviewAsset.DrawFrame(manager, Matrix.Identity, Mutation.Halo.Rendering.PrometheusRenderLayer.lightmap_indirect);

			manager.Camera = realCamera;
			manager.Device.ImmediateContext.OutputMerger.SetRenderTargets(depthView, currentTargets);
			manager.Device.ImmediateContext.Rasterizer.SetViewports(currentViewPorts);
			// Disposing releases only the references that GetRenderTargets added; the rebinding
			// above keeps its own references.
			foreach (var target in currentTargets)
				target?.Dispose();
			depthView?.Dispose();
			return true;
		}

		/// <summary>
		/// Each view is disposed before the texture it wraps, and every field is nulled so a
		/// repeated call does nothing.
		/// </summary>
		public void CleanupGraphics(RenderManager manager, Object context = null)
		{
			depthStencilView?.Dispose();
			depthStencilView = null;
			depthStencilTexture?.Dispose();
			depthStencilTexture = null;
			AssetPreviewShaderResourceView?.Dispose();
			AssetPreviewShaderResourceView = null;
			renderTargetView?.Dispose();
			renderTargetView = null;
			AssetPreviewTexture?.Dispose();
			AssetPreviewTexture = null;
		}

		/// <summary>
		/// Always reports visible, so the preview is never culled against the view box.
		/// </summary>
		public Boolean DoClippingTest(RenderManager manager, FastBoundingBox viewBox, Object context = null)
		{
			return true;
		}

		public void DrawObjectPropertiesUI(RenderManager manager, Object context = null)
		{
		}
	}
}
