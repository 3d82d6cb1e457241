/*
 * Element blocks that definitions list but whose elements no code reads or writes. They are kept
 * without fields; a list of them loads and saves empty.
 */
using Mutation.Halo.TagGroups.Attributes;

namespace Mutation.Halo.TagGroups.Tags
{
  /// <summary>
  /// Like every class in this file, it has no fields and the same definition arguments, with zeros
  /// where the sized blocks in other files carry nonzero numbers; giving one of these classes
  /// fields means its definition has to describe that new layout.
  /// </summary>
  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class button_widget_reference_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class character_general_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class character_variants_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class cs_point_set_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class flight_reference_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class g_default_variant_settings_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class g_scenario_editor_folder_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class game_engine_status_response_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class global_error_report_categories_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class global_hud_multitexture_overlay_definition
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class global_ui_multiplayer_level_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class hud_waypoint_arrow_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class lighting_variables_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class pills_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class shader_template_parameter_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class sound_response_definition_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class special_movement_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class structure_bsp_sound_environment_palette_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class ui_model_scene_reference_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class unit_camera_track_block
  {
  }

  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class unit_hud_reference_block
  {
  }

  /// <summary>
  /// The last of the fieldless blocks; a new block of this kind would use the same definition
  /// arguments as the others here.
  /// </summary>
  [TagBlockDefinition(0, 0, 0, 0, 4, 65535)]
  public class user_hint_point_block
  {
  }
}
