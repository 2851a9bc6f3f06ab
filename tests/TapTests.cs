using System.Linq;
using UnityEngine;
using Xunit;

public class TapTests : SceneTest
{
    [Fact]
    public void TwoTapsInOneFrameScoreTwiceAndPlayOneSound()
    {
        scene.Run("tap 200 900 880 900");

        Assert.Equal((2 * scene.player.playerHitScore).ToString(), scene.game.scoreText.text);
        Assert.Equal(2, Engine.scene.Count(o => o.name == "PointSphere(Clone)"));
        Assert.Equal(1, scene.player.GetComponent<AudioSource>().playCount);
    }
}
