using GameToolsDotNet.Bitmaps;
using GameToolsDotNet.Bitmaps.Formats;
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.DirectX.Misc;
using GameToolsDotNet.Rendering.Interfaces;
using SharpDX;
using SharpDX.D3DCompiler;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;
using SharpDX.DXGI;
using System;
using System.IO;
using System.Reflection;
using Buffer = SharpDX.Direct3D11.Buffer;

namespace Prometheus.Rendering.DirectX
{
    /// <summary>
    /// This class draws a raining sheet onto the screen. It will
    /// use a sprite from the spritesheet and will scale it randomly.
    /// It will also play with its opacity, it will fade out its
    /// opacity when it's closer to the bottom of the screen.
    /// </summary>
    public partial class RainFallEffect : IRenderable
    {
        /// <summary>
        /// Individual objects of rain drop particles. Once you've initialized
        /// them their purpose is to animate and move with a set direction.
        /// Their position is constantly being altered, over time.
        /// </summary>
        class RainDropInfo
        {
            /// <summary>
            /// This particle's position in 2D space.
            /// </summary>
            public Vector2 Position;

            /// <summary>
            /// This particle's sprite sheet index.
            /// The first sprite is 0, second is 1 and so on...
            /// </summary>
            public int SpriteIndex { get; set; }

            /// <summary>
            /// Particle scale, if it's scale is set to 1 then
            /// it will be back to its original height and width
            /// dimensions that you set in the constructor of this class.
            /// </summary>
            public float Scale { get; set; } = 1.0f;

            /// <summary>
            /// The opacity of the particle, it will
            /// start at 1, then will start fading towards 0 when reaching the bottom
            /// of the screen.
            /// 
            /// This one starts at 0 so the particle is free to be spawned as a new drop.
            /// </summary>
            public float Opacity { get; set; }

            public float FallSpeed { get; set; }
        }

        /// <summary>
        /// A structure to hold the vertex
        /// information for this rainfall.
        /// </summary>
        struct RainDropVertex
        {
            /// <summary>
            /// Position of the vertex, in 2D space.
            /// </summary>
            public Vector2 Position;

            /// <summary>
            /// Texture coordinates of this vertex. Basically used
            /// to point to the right texture sample.
            /// </summary>
            public Vector2 Texcoord;

            /// <summary>
            /// Opacity to give to this vertex.
            /// </summary>
            public float Opacity;

            // Maintain alignment!!
            public float _pad;
        }

        /// <summary>
        /// A structure to hold the layout of our shader
        /// constants.
        /// </summary>
        struct ShaderConstants
        {
            // DON'T FORGET THIS CONSTANT!
            public const int kSizeOf = 16;

            /// <summary>
            /// Model-View-Projection matrix.
            /// </summary>
            public float[] mvp;
        }

        /// <summary>
        /// Width of each rain particle.
        /// </summary>
        public int SpriteWidth { get; private set; }

        /// <summary>
        /// Height of each rain particle.
        /// </summary>
        public int SpriteHeight { get; private set; }

        /// <summary>
        /// Total count of individual sprites in the animation.
        /// </summary>
        public int SpriteCount { get; private set; }

        /// <summary>
        /// Falling speed of the rain particles.
        /// </summary>
        public float RainSpeed { get; set; } = 20f;

        /// <summary>
        /// Falling speed variation of the particles. This is computed into the falling
        /// speed variable to give it some randomness.
        /// </summary>
        public float RainSpeedVariation { get; set; } = 5f;

        /// <summary>
        /// Minimum amount of rain particles which gets created every timer tick (look at the RainDropIntervalTime variable)..
        /// </summary>
        public int RainDensityLow { get; set; } = 3;

        /// <summary>
        /// Upper bound (exclusive) of rain particles which gets created every timer tick (look at the RainDropIntervalTime variable)..
        /// </summary>
        public int RainDensityHigh { get; set; } = 5;

        /// <summary>
        /// Time interval, in seconds, between each particle creation.
        /// 
        /// Set to 0.8 by default so replace with whatever value you feel is best.
        /// </summary>
        public float RainDropIntervalTime { get; set; } = 0.8f;

        /// <summary>
        /// If set to true the particles will use a different, random sprite, for each particle.
        /// It will chose the sprite index from 0 to the total sprite count.
        /// </summary>
        public bool RandomSpriteSelection { get; set; } = false;

        private DirectDrawSurface spriteImage        = null;  // spritesheet
        private Texture2D spriteSheetTexture         = null;  // spritesheet
        private ShaderResourceView spriteSheetView   = null;  // spritesheet
        private SamplerState samplerState            = null;  // spritesheet
        private RasterizerState rasterState          = null;
        private Buffer vertexBuffer                  = null;
        private Buffer indexBuffer                   = null;
        private VertexShader vertexShader            = null;
        private PixelShader pixelShader              = null;
        private InputLayout inputLayout              = null;
        private ShaderConstants shaderConstants      = new ShaderConstants();
        private Buffer shaderConstantsBuffer         = null;
        private Vector2 spriteSheetCellDimensions;
        private Random rng                           = new Random();  // rng stands for random number generator
        private Vector2 texcoordCellSize;
        private RainDropInfo[] rainDrops;
        private int spriteStartingIndex;
        private RainDropVertex[] vertices;
        private DateTime lastDropTime;

        public RainFallEffect(DirectDrawSurface spriteImage, int cellWidth, int cellHeight, int spriteCount)
        {
            this.SpriteWidth = cellWidth;
            this.SpriteHeight = cellHeight;
            this.SpriteCount = spriteCount;

            // our sprite sheet, this is what we will draw on top of the background
            this.spriteImage = spriteImage;

            spriteSheetCellDimensions = new Vector2(this.spriteImage.Width / SpriteWidth, this.spriteImage.Height / SpriteHeight);

            // compute texcoord size for cells in the sprite sheet
            this.texcoordCellSize = new Vector2(1.0f / spriteSheetCellDimensions.X, 1.0f / spriteSheetCellDimensions.Y);

            // random starting index for the rain particle, it will be incremented on each rain drop creation
            spriteStartingIndex = rng.Next(this.SpriteCount);
        }

        /// <summary>
        /// Boiler plate initialization code here - no need to alter this unless you wish to go in your own
        /// direction.
        /// </summary>
        /// <param name="manager">A reference to the current render manager.</param>
        /// <param name="args">Extra arguments that you can pass through to help with rendering.</param>
        public bool InitializeGraphics(RenderManager manager, params object[] args)
        {
            // the max amount of particles to render.
            const int particleCount = 100;

            // create 'emitters'
            rainDrops = new RainDropInfo[particleCount];

            for (int i = 0; i < rainDrops.Length; i++)
                rainDrops[i] = new RainDropInfo();

            // index data for the rain drop quads
            var indices = new ushort[particleCount * 6];

            // Fill the Index Buffer
            // this was once the quad rendering but we
            // need it to render our particles more efficiently
            for (int i = 0; i < particleCount; ++i)
            {
                for (int j = 0; j < 6; ++j)
                {
                    indices[i * 6 + 0] = (ushort)(i * 4 + 0);
                    indices[i * 6 + 1] = (ushort)(i * 4 + 1);
                    indices[i * 6 + 2] = (ushort)(i * 4 + 2);
                    indices[i * 6 + 3] = (ushort)(i * 4 + 0);
                    indices[i * 6 + 4] = (ushort)(i * 4 + 2);
                    indices[i * 6 + 5] = (ushort)(i * 4 + 3);
                }
            }

            // setup our empty, blank vertex buffer for updating later within
            // our drawframe method, this is like a buffer and we'll update it
            // with new information to help render our particles on the screen.
            this.vertices = new RainDropVertex[particleCount * 4];

            this.vertexBuffer = SharpDX.Direct3D11.Buffer.Create<RainDropVertex>(
                    manager.Device,
                    BindFlags.VertexBuffer,
                    this.vertices
                    );

            this.indexBuffer = SharpDX.Direct3D11.Buffer.Create<ushort>(
                    manager.Device,
                    BindFlags.IndexBuffer,
                    indices
                    );

            // sprite sheet stuffz
            var ddsDesc = new Texture2DDescription();

            ddsDesc.Width = this.spriteImage.Width;
            ddsDesc.Height = this.spriteImage.Height;
            ddsDesc.MipLevels = this.spriteImage.MipMapCount;
            ddsDesc.ArraySize = 1;
            ddsDesc.Format = this.spriteImage.Format;
            ddsDesc.Usage = ResourceUsage.Default;
            ddsDesc.BindFlags = BindFlags.ShaderResource;
            ddsDesc.SampleDescription.Count = 1;

            this.spriteSheetTexture = new Texture2D(manager.Device, ddsDesc);

            int pitch;
            int slicePitch;

            DirectDrawSurface.CalculateMipMapPitch(
                this.spriteImage.Width,
                this.spriteImage.Height,
                0,
                this.spriteImage.Format,
                out pitch,
                out slicePitch);

            // here we copy the sprite sheet image contents into
            // our texture space on the graphics hardware.
            manager.Device.ImmediateContext.UpdateSubresource(this.spriteImage.PixelBuffer,
                         this.spriteSheetTexture,
                         0,
                         pitch);

            // once it's in there we then create a shader resource view
            // which we will need to render with.
            this.spriteSheetView = new ShaderResourceView(manager.Device, this.spriteSheetTexture);

            // sampler state for texel sampling
            var samplerDescription = new SamplerStateDescription
            {
                Filter = Filter.MinMagMipLinear,
                AddressU = TextureAddressMode.Wrap,
                AddressV = TextureAddressMode.Wrap,
                AddressW = TextureAddressMode.Wrap,
                MipLodBias = 0,
                ComparisonFunction = Comparison.Always,
                MinimumLod = 0,
                MaximumLod = 0
            };

            this.samplerState = new SamplerState(manager.Device, samplerDescription);

            // rasterizer state
            var rasterDesc = new RasterizerStateDescription()
            {
                FillMode = FillMode.Solid,
                CullMode = CullMode.None,
                IsScissorEnabled = true,
                IsDepthClipEnabled = true,
                DepthBias = 1
            };

            this.rasterState = new RasterizerState(manager.Device, rasterDesc);

            // Load up our shader file, compile our shader, create our shader.
            string directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            var vsCompileResult = ShaderBytecode.CompileFromFile(
                directory + "\\Shaders\\RainDrop.fx", "VS", "vs_4_0");

            this.vertexShader = new VertexShader(manager.Device,
                                                 vsCompileResult.Bytecode,
                                                 null);

            var psCompileResult = ShaderBytecode.CompileFromFile(
                directory + "\\Shaders\\RainDrop.fx", "PS", "ps_4_0");

            this.pixelShader = new PixelShader(manager.Device,
                                               psCompileResult.Bytecode,
                                               null);

            // Create the vertex layout and input shader constatants buffer
            // so that our Graphics pipeline can pass the vertices to the shaders
            // and access any constants readily.
            this.inputLayout = new InputLayout(manager.Device, vsCompileResult.Bytecode, new[]
                {
                    new InputElement("POSITION", 0, Format.R32G32_Float, 0, 0),
                    new InputElement("TEXCOORD", 0, Format.R32G32_Float, 8, 0),
                    new InputElement("COLOR", 0, Format.R32G32_Float, 16, 0)
                });

            this.shaderConstants.mvp = new float[16];

            this.shaderConstantsBuffer = SharpDX.Direct3D11.Buffer.Create<float>(manager.Device,
                                                                                 BindFlags.ConstantBuffer,
                                                                                 this.shaderConstants.mvp);
            return true;
        }

        /// <summary>
        /// This is the per-frame drawing method... it spawns, animates and draws the rain drops.
        /// </summary>
        /// <param name="manager">A reference to the current render manager.</param>
        /// <param name="args">Extra arguments that you can pass through to help with rendering.</param>
        public bool DrawFrame(RenderManager manager, params object[] args)
        {
            // 'half' the width and height of a sprite cell.
            float halfWidth = this.SpriteWidth / 2;
            float halfHeight = this.SpriteHeight / 2;

            // the maximum amount of height that the rainfall is allowed
            // to rain - if this height is exceeded we'll set the opacity
            // to a low level so the drops fade out.
            float maxRainHeight = manager.ViewSize.Height - (this.SpriteHeight * 2);

            // this next statement checks to see if it's time to draw a new raindrop
            // and no sooner...
            int raindropsToDraw = 0;
            var timeSinceLastDrop = (DateTime.Now - lastDropTime);
            if (timeSinceLastDrop.TotalSeconds > this.RainDropIntervalTime)
            {
                // set last drop time to the new time
                lastDropTime = DateTime.Now;

                // and decide the amount of drops to draw this time round
                raindropsToDraw = rng.Next(RainDensityLow, RainDensityHigh);
            }

            // lets sort out our vertices... we've got some randomness in there
            // so lets stop the amount of drops being rendered in one purely
            // random go from getting too high.
            for (int i = 0; i < rainDrops.Length; i++)
            {
                // if the opacity is zero then we obviously want to get a new sprite ready for
                // animating and drawing...
                if (rainDrops[i].Opacity <= 0)
                {
                    // but first, lets lets see if we're allowed to draw a new drop, based on
                    // the amount of drops still to spawn right now.
                    if (raindropsToDraw > 0)
                    {
                        // setup position so it's random based on horizontal only
                        rainDrops[i].Position = new Vector2(RandomUtil.NextFloat(rng, halfWidth, manager.ViewSize.Width - (this.SpriteWidth / 2)),
                                                             -this.SpriteHeight);

                        // do we want a random sprite
                        if (RandomSpriteSelection)
                        {
                            // use random number from total sprite count
                            rainDrops[i].SpriteIndex = rng.Next(this.SpriteCount);
                        }
                        // or will the next sprite in sequence do...
                        else
                        {
                            // uses a non-random starting sprite but continues to increment each time,
                            // resetting it when the spritecount is reached
                            rainDrops[i].SpriteIndex = (++this.spriteStartingIndex) % this.SpriteCount;
                        }

                        // setup the remaining variables in our rain drop info class - single number variables.
                        rainDrops[i].Scale = RandomUtil.NextFloat(rng, 0.8f, 1.3f);
                        rainDrops[i].Opacity = 1.0f;
                        rainDrops[i].FallSpeed = RandomUtil.NextFloat(rng, this.RainSpeed - this.RainSpeedVariation, this.RainSpeed + this.RainSpeedVariation);

                        // grab the texcoords so that when we animate we pick the chosen sprite
                        // from our spritesheet.
                        Vector2 texcoords = new Vector2(texcoordCellSize.X * (rainDrops[i].SpriteIndex % spriteSheetCellDimensions.X),
                                                        texcoordCellSize.Y * (int)(rainDrops[i].SpriteIndex / spriteSheetCellDimensions.X));

                        vertices[i * 4 + 0].Texcoord = texcoords + new Vector2(0, texcoordCellSize.Y);
                        vertices[i * 4 + 1].Texcoord = texcoords;
                        vertices[i * 4 + 2].Texcoord = texcoords + new Vector2(texcoordCellSize.X, 0);
                        vertices[i * 4 + 3].Texcoord = texcoords + new Vector2(texcoordCellSize.X, texcoordCellSize.Y);

                        raindropsToDraw--;
                    }
                }

                // move the drop down the screen, scaled by the time delta of this frame.
                rainDrops[i].Position.Y += manager.RenderTime.TimeDelta * rainDrops[i].FallSpeed;

                // if the drop gets near the bottom of the screen then slowly reduce it's opacity from 1.0 (most visible) to 0.0 (completely transparent)
                if (rainDrops[i].Position.Y > maxRainHeight)
                {
                    // uses this calculation and dont touch it as it works.
                    rainDrops[i].Opacity = (manager.ViewSize.Height - rainDrops[i].Position.Y) / (SpriteHeight * 2);
                }

                // setup the vertices, we have 4 vertices for each rain drop because we're creating a vertex quad made
                // of two triangles for our particle.
                vertices[i * 4 + 0].Position = rainDrops[i].Position + new Vector2(-halfWidth, halfHeight);
                vertices[i * 4 + 0].Opacity = rainDrops[i].Opacity;

                vertices[i * 4 + 1].Position = rainDrops[i].Position + new Vector2(-halfWidth, -halfHeight);
                vertices[i * 4 + 1].Opacity = rainDrops[i].Opacity;

                vertices[i * 4 + 2].Position = rainDrops[i].Position + new Vector2(halfWidth, -halfHeight);
                vertices[i * 4 + 2].Opacity = rainDrops[i].Opacity;

                vertices[i * 4 + 3].Position = rainDrops[i].Position + new Vector2(halfWidth, halfHeight);
                vertices[i * 4 + 3].Opacity = rainDrops[i].Opacity;
            }

            // update our vertex buffer with the vertices we have just modified above.
            manager.Device.ImmediateContext.UpdateSubresource(this.vertices, this.vertexBuffer);

            // update the view/projection matrix - this we are going to
            // use the entire display.
            Matrix mvp;

            float viewWidth     = manager.ViewSize.Width;
            float viewHeight    = manager.ViewSize.Height;

            // create orthographic matrix with origin at top-left
            Matrix.OrthoOffCenterRH(0, viewWidth, viewHeight, 0, 1.0f, -1.0f, out mvp);

            manager.Device.ImmediateContext
                        .UpdateSubresource(mvp.ToArray(), this.shaderConstantsBuffer);

            // set the viewport as the entire display/screen size - as our rainfall
            // covers the whole view.
            manager.Device.ImmediateContext.Rasterizer.SetViewport(0, 0, manager.ViewSize.Width, viewHeight);

            // set the required input layout as we'll be using per-vertex opacity, vertex position and vertex uvs (texcoords)
            manager.Device.ImmediateContext.InputAssembler.InputLayout = this.inputLayout;

            // our primitive render type is triangle-list
            manager.Device.ImmediateContext.InputAssembler.PrimitiveTopology = PrimitiveTopology.TriangleList;

            // and we need to configure the input assembler to wire ourselves up to the various buffers we are going to use.
            manager.Device.ImmediateContext.InputAssembler.SetVertexBuffers(0, new VertexBufferBinding(vertexBuffer, Utilities.SizeOf<RainDropVertex>(), 0));
            manager.Device.ImmediateContext.InputAssembler.SetIndexBuffer(indexBuffer, Format.R16_UInt, 0);

            // set our primary vertex and pixel shader for rendering
            manager.Device.ImmediateContext.VertexShader.Set(this.vertexShader);
            manager.Device.ImmediateContext.PixelShader.Set(this.pixelShader);

            // set our vertex constant buffer data to our various shaders...
            manager.Device.ImmediateContext.VertexShader.SetConstantBuffer(0, shaderConstantsBuffer);
            manager.Device.ImmediateContext.PixelShader.SetConstantBuffer(0, shaderConstantsBuffer);

            // set the sampler state to the pixel shader (texel shading)
            manager.Device.ImmediateContext.PixelShader.SetSampler(0, this.samplerState);

            // set our transparency blend state...
            manager.Device.ImmediateContext.OutputMerger.SetBlendState(manager.TransparencyBlendState,
                                                                        new SharpDX.Mathematics.Interop.RawColor4(0, 0, 0, 0));

            // we use solid fill mode with NO backface culling and scissor support (but no scissor rect is actually being defined...)
            manager.Device.ImmediateContext.Rasterizer.State = this.rasterState;

            // set our sprite sheet texture to the pixel shader for sampling.
            manager.Device.ImmediateContext.PixelShader.SetShaderResource(0, this.spriteSheetView);

            // draw the raindrops
            // time to fire out the drawcall.
            manager.Device.ImmediateContext.DrawIndexed(rainDrops.Length * 6, 0, 0);

            return true;
        }
    }
}
