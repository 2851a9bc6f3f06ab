/*
 * Checks the level-up button's ad reward through the example scene. A finished ad adds a bonus
 * that shrinks as the score rises, from 50000 at a score of 0 down to nothing at 900000. A skipped
 * or failed ad adds nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests : SceneTest
{
    [Theory]
    [InlineData(0, 50000)]
    [InlineData(500000, 20000)]
    [InlineData(800000, 5000)]
    [InlineData(900000, 0)]
    public void AFinishedAdPaysTheBonusOfTheScoresTier(int score, int bonus)
    {
        scene.game.IncrementScore(score);
        scene.Run("button");

        Assert.Equal((score + bonus).ToString(), scene.game.scoreText.text);
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void ASkippedOrFailedAdPaysNothing(ShowResult result)
    {
        Advertisement.result = result;
        scene.Run("button");

        Assert.Equal("0", scene.game.scoreText.text);
    }

    [Fact]
    public void APressBeforeTheAdsAreInitialisedPaysNothing()
    {
        Engine.Reset();
        scene = GameScene.Build();
        // This press comes before the first frame, so before any Start has run. Only the press
        // after the frame adds the 50000.
        scene.game.LevelUpButtonClicked();
        Engine.Frame();
        scene.Run("button");

        Assert.Equal("50000", scene.game.scoreText.text);
    }
}
