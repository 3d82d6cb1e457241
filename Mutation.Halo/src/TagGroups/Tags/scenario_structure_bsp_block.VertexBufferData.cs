/*
 * Submits everything a structure BSP draws for one render layer. Cluster parts come first, then
 * instanced geometry parts, then decorators cell by cell, all read from renderInfo. Each cluster,
 * instance and decal cell entry pairs a key with a part list at Value.Value, and every index pair
 * is handed to a per-part draw method. The lightmap is passed through unchanged to the cluster and
 * instance draws.
 */
using GameToolsDotNet.Rendering.DirectX;
using GameToolsDotNet.Rendering.Interfaces;
using Mutation.Halo.Cache;
using Mutation.Halo.Rendering;
using Mutation.Halo.TagGroups.Attributes;
using Mutation.Halo.TagGroups.Code.Rendering;
using Mutation.Halo.TagGroups.FieldTypes;
using Mutation.Halo.TagGroups.Serialization;
using Mutation.HEK;
using System.Drawing.Imaging;
using System.Windows.Forms;
using static ImGuiNET.ImGuiNative;

namespace Mutation.Halo.TagGroups.Tags
{
    public partial class scenario_structure_bsp_block : TagInstance, IRawDataOwner, IRenderable
    {
        /// <summary>
        /// The loop order fixes the submission order for the layer: all cluster parts, then all
        /// instance parts, then decorators.
        /// </summary>
        public void CollectVertexBufferData(
            PrometheusRenderer _renderer,
            PrometheusRenderLayer layer,
            scenario_structure_lightmap_block lightmap)
        {
            // Every part of every cluster is drawn; a cluster with an empty part list contributes
            // nothing.
            for (var clusterIndex = 0; clusterIndex < renderInfo.Clusters.Count; clusterIndex++)
                for (var partIndex = 0; partIndex < renderInfo.Clusters[clusterIndex].Value.Value.Count; partIndex++)
                    DrawCluster(_renderer, layer, clusterIndex, partIndex, lightmap);

            // Instanced geometry is walked like the clusters, one draw call per instance and part
            // index pair.
            for (var instanceIndex = 0; instanceIndex < renderInfo.InstanceGeometryInstances.Count; instanceIndex++)
                for (var partIndex = 0;
                    partIndex < renderInfo.InstanceGeometryInstances[instanceIndex].Value.Value.Count;
                    partIndex++)
                    DrawInstanceGeometryDefinition(_renderer, layer, instanceIndex, partIndex, lightmap);

            // For each cell, the set loop below submits all sprite decorators first, and only then
            // are the cell's model decorators drawn, one per set in the same list.
            for (var cellIndex = 0; cellIndex < renderInfo.DecalCells.Count; cellIndex++)
            {
                // A set can produce a world sprite draw, a parallel sprite draw, both, or neither,
                // depending on which of its two render info lists is non-empty.
                for (var setIndex = 0; setIndex < renderInfo.DecalCells[cellIndex].Value.Value.Count; setIndex++)
                {
                    // The set and the cell's key group block are passed together so the sprite
                    // draw gets both the group data and the per-set data.
                    var decoratorSet = renderInfo.DecalCells[cellIndex].Value.Value[setIndex];
                    var groupBlock = renderInfo.DecalCells[cellIndex].Key;

                    // world decorators
                    if (decoratorSet.RenderInfoPlanes.Count > 0)
                        DrawDecoratorSprite(
                            _renderer,
                            PrometheusRenderer.PrometheusRenderLayerToShaderPassLayer[layer],
                            GeometryClassification.World,
                            groupBlock,
                            decoratorSet);

                    // parallel decorators
                    if (decoratorSet.RenderInfoAlpha.Count > 0)
                        DrawDecoratorSprite(
                            _renderer,
                            PrometheusRenderer.PrometheusRenderLayerToShaderPassLayer[layer],
                            GeometryClassification.Parallel,
                            groupBlock,
                            decoratorSet);
                }

                // cell model decorators
                for (var decoratorIndex = 0;
                    decoratorIndex < renderInfo.DecalCells[cellIndex].Value.Value.Count;
                    decoratorIndex++)
                    DrawDecoratorModel(
                        _renderer,
                        PrometheusRenderer.PrometheusRenderLayerToShaderPassLayer[layer],
                        cellIndex,
                        renderInfo.DecalCells[cellIndex].Key,
                        renderInfo.DecalCells[cellIndex].Value.Value[decoratorIndex]);
            }
        }
    }
}
