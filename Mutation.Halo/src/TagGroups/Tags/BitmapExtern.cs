/*
 * Bitmap sources numbered implicitly from 0 to 27. Removing any member, including the unusedN
 * entries, renumbers every later one; for example, lightmap is 11 only while all the members
 * before it remain.
 */
namespace Mutation.Halo.TagGroups.Tags;

public enum BitmapExtern : byte
{
	none,
	global_vector_normalization,
	unused,
	global_target_texaccum,
	unused1,
	global_target_framebuffer,
	global_target_z,
	unused2,
	global_target_shadow,
	light_falloff,
	light_gel,
	lightmap,
	unused3,
	global_shadow_buffer,
	global_gradient_separate,
	global_gradient_product,
	hud_bitmap,
	global_active_camo,
	global_texture_camera,
	global_water_reflection,
	global_water_refraction,
	global_aux1,
	global_aux2,
	global_particle_distortion,
	global_convolution1,
	global_convolution2,
	shader_active_camo_bump,
	first_person_scope
}
