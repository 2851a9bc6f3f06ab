/*
 * Holds the score and derives the level from it. Start restores the saved score and sizes the
 * level bar. Touches and finished rewarded ads call IncrementScore, which refreshes the text and
 * the bar and hands a new record to StorageController to save later.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
    #region Fields

    public AdsManager adsManager;
    public LevelBarController levelBarController;
    public StorageController dataStore;
    public Text scoreText;

    public int maxLevel;
    public int maxScore;
    public bool testAds;

    int level = 0;
    int score;
    int levelScoreCount;

    #endregion

    #region Methods

    // Start is called before the first frame update
    void Start()
    {
        // Levels run from 0 to maxLevel, so the bar gets one more slot than maxLevel.
        var levelCount = maxLevel + 1;

        score = GetScore();
        // Points per level: maxScore 1000000 and maxLevel 10 give 100000, so a score of 250000 is
        // level 2.
        levelScoreCount = maxScore / maxLevel;
        levelBarController.SetLevelCount(levelCount);

        UpdateScore();
        UpdateLevel();

        adsManager.Initialize("YOUR_GAME_ID", testAds);
    }

    public void LevelUpButtonClicked()
    {
        // The increment is fixed when the button is clicked, before the ad plays.
        var increment = GetVideoScoreIncrement();

        adsManager.ShowRewardedAd(() => IncrementScore(increment));
    }

    private int GetVideoScoreIncrement()
    {
        if (score < 500 * 1000)
        {
            return 50 * 1000;
        }
        else if (score < 800 * 1000)
        {
            return 20 * 1000;
        }
        else if (score < 900 * 1000)
        {
            return 5 * 1000;
        }
        else { return 0; }
    }

    public void IncrementScore(int points)
    {
        score += points;
        UpdateScore();
        UpdateLevel();

        dataStore.SetData(new Data { score = score });
    }

    private void UpdateScore()
    {
        scoreText.text = score.ToString();
    }
    
    private void UpdateLevel()
    {
        var nextLevel = score / levelScoreCount;
        // The level only rises; a lower score leaves it unchanged.
        if (nextLevel > level)
        {
            level = nextLevel;
            // Levels past maxLevel show as maxLevel, so a restored score past it fills the bar.
            levelBarController.SetLevel(Mathf.Min(level, maxLevel));
        }
    }

    public int GetLevel()
    {
        return level;
    }

    private int GetScore()
    {
        // In the editor, saved data is not read, so play starts from score 0.
        if (!Application.isEditor)
        {
            var data = dataStore.GetData();
            return data.score;
        }

        return 0;
    }

    #endregion
}
