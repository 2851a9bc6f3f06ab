/*
 * Checks how the score drives the level bar and the egg's crack. One level comes per 100000
 * points, and the level is capped at maxLevel 10 and never drops. Each level adds a fixed step to
 * the capsule's y scale and to the indicator's height. The top sphere shows only at the last
 * level. The tests also check that the empty bar starts pinned near the top-left of the screen.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void LevelsFillTheBarAndCrackTheEgg()
    {
        var bar = scene.levelBar;
        var start = bar.CapsuleBottomSphere.transform.position.y;
        // The holder's y scale of 1.5 divided by 10 levels gives a fill step of 0.15 per level.
        var capsuleStep = bar.HolderCylinder.transform.localScale.y / scene.game.maxLevel;
        // The capsule's height span divided into 10 steps. At build time this is 3 / 10 = 0.3 a
        // level.
        var levelStep = (bar.CapsuleTopSphere.transform.position.y - bar.CapsuleBottomSphere.transform.position.y) / scene.game.maxLevel;
        var crack = scene.player.egg.GetComponent<MeshRenderer>().materials[scene.player.crackMaterialIndex];
        void AssertLevel(int level)
        {
            Assert.Equal(level.ToString(), bar.levelNumberText.text);
            Assert.True(bar.CapsuleCylinder.activeSelf && bar.CapsuleBottomSphere.activeSelf);
            Assert.Equal(capsuleStep * level, bar.CapsuleCylinder.transform.localScale.y, 0.001f);
            Assert.Equal(start + levelStep * level, bar.levelIndicator.transform.position.y, 0.001f);
            Assert.Equal(level == scene.game.maxLevel, bar.CapsuleTopSphere.activeSelf);
        }

        scene.game.IncrementScore(100000);
        AssertLevel(1);
        scene.game.IncrementScore(200000);
        AssertLevel(3);
        scene.Run("tap 540 900");
        // At level 3 of 10, the crack material's alpha is expected to be 0.3.
        Assert.Equal(0.3f, crack.color.a, 0.001f);

        scene.game.IncrementScore(700000);
        AssertLevel(10);
        scene.game.IncrementScore(100000); // past maxScore
        AssertLevel(10);
    }

    [Fact]
    public void TheLevelNeverFalls()
    {
        scene.game.IncrementScore(300000);
        // Taking away 200000 leaves the level at 3.
        scene.game.IncrementScore(-200000);

        Assert.Equal(3, scene.game.GetLevel());
        Assert.Equal("3", scene.levelBar.levelNumberText.text);
    }

    [Fact]
    public void TheBarStartsEmptyPinnedNearTheTopLeft()
    {
        var bar = scene.levelBar;
        Assert.False(bar.CapsuleTopSphere.activeSelf || bar.CapsuleCylinder.activeSelf || bar.CapsuleBottomSphere.activeSelf);
        Assert.Equal("0", bar.levelNumberText.text);
        // These are 92% of 1920 (1766.4 px) and 8% of 1080 (86.4 px), each within 1 px.
        Assert.Equal(Screen.height * 0.92f, Camera.main.WorldToScreenPoint(bar.CapsuleTopSphere.transform.position).y, 1f);
        Assert.Equal(Screen.width * 0.08f, Camera.main.WorldToScreenPoint(bar.transform.position).x, 1f);
    }
}
