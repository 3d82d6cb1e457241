/*
 * Stand-in for the external tag tool that upgrades and postprocesses HEK tag files. The tag
 * definitions in this build are the only layout, so an upgrade has nothing to change and
 * succeeds; postprocessing needs the external tool itself and reports failure.
 */
using System;

namespace Mutation.HEK.Tool
{
  [Flags]
  public enum HEKTagLoadFlags
  {
    None = 0,
    RepairStringIdCaches = 1 << 0,
    RemoveInvalidFields = 1 << 1,
    UpgradeDefinitionsToLatest = 1 << 2
  }

  public class PromTool
  {
    public static PromTool Instance { get; } = new PromTool();

    public bool UpgradeTagFile(string tagFilePath, HEKTagLoadFlags flags)
    {
      return true;
    }

    public bool PostprocessTagFile(string tagFilePath)
    {
      return false;
    }
  }
}
