/*
 * Checks the save file under the persistent data path. OnApplicationPause(true) or
 * OnApplicationFocus(false) writes the score as JSON, and the next start reads it back. The tests
 * also check that a score of 0 writes no file. The game starts at 0 when the file is missing or
 * unreadable, or when running in the editor.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StorageTests : SceneTest
{
    [Theory]
    [InlineData("OnApplicationPause", true)]
    [InlineData("OnApplicationFocus", false)]
    public void LeavingTheForegroundSavesTheScoreForTheNextStart(string message, bool value)
    {
        scene.game.IncrementScore(200000);
        scene.Run("tap 540 900");
        Engine.Send(message, value);

        // 200000 plus the 1000 from the tap on the egg gives 201000.
        Assert.Equal("{\"score\":201000}", File.ReadAllText(saveFile));
        Restart();
        Assert.Equal("201000", scene.game.scoreText.text);
        Assert.Equal("2", scene.levelBar.levelNumberText.text);
        Assert.True(scene.levelBar.CapsuleCylinder.activeSelf);
    }

    [Fact]
    public void AScoreRestoredPastTheLastLevelFillsTheBar()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(saveFile));
        // 1100000 is past maxScore, yet the restored bar should still show the last level.
        File.WriteAllText(saveFile, "{\"score\":1100000}");
        Restart();

        Assert.Equal(scene.game.maxLevel.ToString(), scene.levelBar.levelNumberText.text);
        Assert.True(scene.levelBar.CapsuleTopSphere.activeSelf);
    }

    [Fact]
    public void AScoreOfZeroIsNotWritten()
    {
        scene.game.IncrementScore(0);
        Engine.Send("OnApplicationPause", true);

        Assert.False(File.Exists(saveFile));
    }

    [Theory]
    [InlineData(null, false)]
    [InlineData("not json", false)]
    [InlineData("{\"score\":300000}", true)]
    public void StartsAtZeroWithoutAReadableSaveOrInTheEditor(string saved, bool editor)
    {
        if (saved != null)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(saveFile));
            File.WriteAllText(saveFile, saved);
        }
        // In the editor, even a valid save of 300000 is ignored.
        Application.isEditor = editor;
        Restart();

        Assert.Equal("0", scene.game.scoreText.text);
    }
}
