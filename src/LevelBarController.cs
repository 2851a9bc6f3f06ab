/*
 * Places a capsule-shaped level bar near the top-left of the screen and fills it in steps.
 * SetLevelCount divides the holder height and the capsule span into levelCount − 1 steps. SetLevel
 * grows the capsule cylinder, shows its end spheres, and moves the indicator and number to match.
 */
using UnityEngine;

// Starts before the game controller, whose Start sets the restored level on the bar.
[DefaultExecutionOrder(-1)]
public class LevelBarController : MonoBehaviour
{
    #region Fields

    // Y-props from capsule
    public GameObject HolderBottomSphere;
    public GameObject HolderTopSphere;
    public GameObject HolderCylinder;
    public GameObject Capsule;
    public GameObject CapsuleBottomSphere;
    public GameObject CapsuleTopSphere;
    public GameObject CapsuleCylinder;
    public GameObject levelIndicator;
    public TextMesh levelNumberText;

    Vector3 initialIndicatorPosition;
    int levelCount;
    float levelStepSize;
    int currentLevel;
    float capsuleStepSize;
    const int initialLevel = 0;

    #endregion

    #region Methods

    void Start()
    {
        currentLevel = initialLevel;
        InitializeLevelBar();
        AdjustLevelBarPosition();
        // The position is recorded after the bar is moved, so level offsets start from where the
        // bar was placed.
        initialIndicatorPosition = levelIndicator.transform.position;
    }

    private void AdjustLevelBarPosition()
    {
        // Adapted from https://answers.unity.com/questions/1134310/set-an-objects-position-with-torespect-to-screen.html

        const float topMarginPct = 0.08f;
        const float leftMarginPct = 0.08f;

        // Margins are 8% of the screen size in pixels, for example 80 px on a screen 1000 px tall.
        var horizontalMargin = (int)(Screen.width * leftMarginPct);
        var verticalMargin = (int)(Screen.height * topMarginPct);

        var barCapsulePosition = Camera.main.WorldToScreenPoint(CapsuleTopSphere.transform.position);
        var levelBarPosition = Camera.main.WorldToScreenPoint(transform.position);

        levelBarPosition.x = horizontalMargin;
        // Shifts the bar so the capsule's top sphere sits verticalMargin below the top of the
        // screen. With height 1000, margin 80 and the sphere at screen y 850, the bar moves up 70
        // px.
        levelBarPosition.y = levelBarPosition.y + (Screen.height - verticalMargin - barCapsulePosition.y);

        // The z from WorldToScreenPoint is kept, so the bar stays at the same depth from the
        // camera.
        var newWorldPosition = Camera.main.ScreenToWorldPoint(levelBarPosition);

        transform.position = newWorldPosition;
    }

    public void SetLevelCount(int count)
    {
        levelCount = count;
        // Both step sizes divide by levelCount − 1 steps, for example 10 steps for a levelCount of
        // 11.
        capsuleStepSize = HolderCylinder.transform.localScale.y / (levelCount - 1);
        levelStepSize = (CapsuleTopSphere.transform.position.y - CapsuleBottomSphere.transform.position.y) / (levelCount - 1);
    }

    public void SetLevel(int level)
    {
        // Levels at or above levelCount are ignored.
        if (level < levelCount)
        {
            if (level == 0) { InitializeLevelBar(); }
            else
            {
                var capsuleScale = CapsuleCylinder.transform.localScale;
                var capsuleLocalPosition = CapsuleCylinder.transform.localPosition;

                // currentLevel is assigned only in Start, so this branch enables the parts on
                // every nonzero level.
                if (currentLevel == 0)
                {
                    CapsuleCylinder.SetActive(true);
                    CapsuleBottomSphere.SetActive(true);
                }

                // The cylinder's y scale and local y both grow by one capsuleStepSize per level.
                CapsuleCylinder.transform.localScale = new Vector3(capsuleScale.x, capsuleStepSize * level, capsuleScale.z);
                CapsuleCylinder.transform.localPosition = new Vector3(capsuleLocalPosition.x, capsuleStepSize * level, capsuleLocalPosition.z);

                if (level == (levelCount - 1))
                {
                    CapsuleTopSphere.SetActive(true);
                }
            }

            levelNumberText.text = level.ToString();
            levelIndicator.transform.position = new Vector3(
                initialIndicatorPosition.x, 
                initialIndicatorPosition.y + (levelStepSize * level), 
                initialIndicatorPosition.z);
        }
    }

    private void InitializeLevelBar()
    {
        CapsuleTopSphere.SetActive(false);
        CapsuleCylinder.SetActive(false);
        CapsuleBottomSphere.SetActive(false);
        levelNumberText.text = initialLevel.ToString();
    }

    #endregion
}
