using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void StartLoadsSceneZeroAndRunsFrames()
        {
            using (var run = new GameRun())
            {
                Assert.Equal("Login", run.Run("scene").Split('\n')[0].Trim());
                int before = UnityEngine.Time.frameCount;
                run.Run("frames 3");
                Assert.Equal(before + 3, UnityEngine.Time.frameCount);
            }
        }
    }
}
