using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void StartShowsTheHomeMenuWithMusic()
    {
        string shown = Run("show");
        Assert.Contains("panel: HomeMenu", shown);
        Assert.Contains("playing: bgSound", shown);
        Assert.Contains("muted: false", shown);
    }
}
