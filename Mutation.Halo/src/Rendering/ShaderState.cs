/*
 * Tracks the shader tag blocks in use and up to four pixel-shader texture views, and defers GPU
 * binding. SetShaderResource marks a slot stale only when its reference changes.
 * BindShaderResources then pushes all four slots in a single call if any slot is stale, and clears
 * every flag.
 */
using GameToolsDotNet.Rendering.DirectX;
using Mutation.HEK.Common;
using Mutation.Halo.TagGroups.Tags;
using SharpDX;
using SharpDX.Direct3D;
using SharpDX.Direct3D11;

namespace Mutation.Halo.Rendering
{
    public class ShaderState
    {
        public shader_block ShaderTag { get; set; } = null;
        public shader_pass_postprocess_definition_new_block ShaderPassPostprocessDefinition { get; set; } = null;
        public shader_pass_postprocess_implementation_new_block ShaderPassImplementation { get; set; } = null;

        private ShaderResourceView[] shaderTextures = new ShaderResourceView[4];
        private bool[] staleTextureResources = new bool[4];

        /// <summary>
        /// Clearing the slots here sets no stale flags, so the device keeps its bound views until a
        /// later SetShaderResource changes a slot.
        /// </summary>
        public void Invalidate()
        {
            ShaderTag = null;
            ShaderPassPostprocessDefinition = null;
            ShaderPassImplementation = null;

            shaderTextures[0] = null;
            shaderTextures[1] = null;
            shaderTextures[2] = null;
            shaderTextures[3] = null;
        }

        /// <summary>
        /// The slot must be 0–3; any other index throws IndexOutOfRangeException.
        /// </summary>
        public void SetShaderResource(int slot, ShaderResourceView resource)
        {
            if (shaderTextures[slot] != resource)
            {
                shaderTextures[slot] = resource;
                staleTextureResources[slot] = true;
            }
        }

        public void BindShaderResources(SharpDX.Direct3D11.Device device)
        {
            bool rebindTextures = false;
            for (int i = 0; i < 4; i++)
            {
                // The flags are ORed together, and the loop never breaks, so every flag is reset.
                rebindTextures = staleTextureResources[i] || rebindTextures;
                staleTextureResources[i] = false;
            }

            if (rebindTextures)
                device.ImmediateContext.PixelShader.SetShaderResources(0, shaderTextures);
        }
    }
}
