/*
 * Twenty-two vertex input names numbered 0 to 21 in declaration order, ending with va_skip;
 * reordering them changes every later value.
 */
namespace Mutation.Halo.Geometry
{
	public enum VertexInputRegisterAlias
	{
		va_position,
		va_node_indices,
		va_node_weights,
		va_texcoord,
		va_normal,
		va_binormal,
		va_tangent,
		va_anisotropic_binormal,
		va_incident_radiosity,
		va_secondary_texcoord,
		va_isq_secondary_position,
		va_isq_secondary_node_indices,
		va_isq_secondary_node_weights,
		va_isq_select,
		va_color,
		va_tint_factor,
		va_dsq_plane,
		va_billboard_offset,
		va_billboard_axis,
		va_pca_cluster_id,
		va_pca_weights,
		va_skip
	}
}
