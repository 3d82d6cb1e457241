/*
 * Lists the viewer's input actions, render layers, render problems and render resource states,
 * each numbered implicitly from zero in declaration order.
 */
namespace Mutation.Halo.Rendering;

public enum InputAction
{
	MoveForward,
	MoveBackward,
	StrafeLeft,
	StrafeRight,
	MoveUp,
	MoveDown,
	CamSpeedIncrease,
	CamSpeedDecrease,

	/// <summary>
	/// Equals 8, the number of actions above it, so it can size per-action arrays; it must stay
	/// last.
	/// </summary>
	InputAction_Max
}

public enum PrometheusRenderLayer
{
	logic_updates,
	texaccum,
	lightmap_indirect,
	sh_prt,
	water_edge_blend,
	self_illumination,
	environment_map,
	shadow_generate,
	shadow_apply,
	diffuse,
	specular,
	light_albedo,
	overlay,
	transparent,
	fog,
	bloom,
	active_camo,
	active_camo_stencil_modulate,
	decal,
	hologram,
	water,
	miscellaneous,
	debug_geometry,

	// The names the object and spawn draw code checks before it queues its models: models queue their
	// draws in the logic update layer (model_block.DoLogicUpdates), so each is that layer.
	Opaque = logic_updates,
	Main = logic_updates,
	Solid = logic_updates,
	Generic = logic_updates,
	Invisibles = logic_updates,
	None = logic_updates
}

public enum RenderIssueType
{
	None,
	ResourceInitializationFailed,
	ShaderDrawFrameFailed,
}

public enum RenderState
{
	Uninitialized,
	InitializationQueued,
	InitializationStarted,
	Initialized,
	Error,
}
