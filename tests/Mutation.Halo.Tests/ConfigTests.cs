using System.IO;
using GameToolsDotNet.Input;
using Mutation.Halo.Cache.Map;
using Mutation.Halo.Rendering;
using Prometheus;
using Xunit;

namespace Mutation.Halo.Tests
{
  public class ConfigTests
  {
    [Fact]
    public void SavedSettingsAreWhatTheNextStartReads()
    {
      Config config = Config.Instance();
      ResourceMapPaths oldPaths = config.XboxMapPaths;
      config.TagDirectories.Add("/tags/first");
      config.XboxMapPaths = new ResourceMapPaths { MainMenuPath = "/maps/mainmenu.map", MultiplayerSharedPath = "/maps/shared.map", SingleplayerSharedPath = "/maps/single_player_shared.map" };
      try
      {
        Assert.True(config.SaveToFile());
        Config read = Config.LoadFromFile(Config.FileName);

        Assert.Equal(config.TagDirectories, read.TagDirectories);
        Assert.Equal("/maps/mainmenu.map", read.XboxMapPaths.MainMenuPath);
        Assert.Equal("/maps/shared.map", read.XboxMapPaths.MultiplayerSharedPath);
        Assert.Equal("/maps/single_player_shared.map", read.XboxMapPaths.SingleplayerSharedPath);
        Assert.Equal((int)InputAction.InputAction_Max, read.KeyBindings.Length);
        Assert.Equal(VkKeyCode.R, read.KeyBindings[(int)InputAction.MoveUp].KeyCode);
        Assert.Equal((MouseButton)(-1), read.KeyBindings[(int)InputAction.MoveUp].MouseButton);
      }
      finally
      {
        config.TagDirectories.Remove("/tags/first");
        config.XboxMapPaths = oldPaths;
        File.Delete(Config.FileName);
      }
    }
  }
}
