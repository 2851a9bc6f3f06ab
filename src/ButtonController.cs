using UnityEngine;

public class ButtonController : MonoBehaviour
{
    public TouchController touchPad;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Reading the touches empties the pad's buffer, so a second reader on the same pad would
        // compete with PlayerController for them.
        var touches = touchPad.GetTouchesClone();
        if (touches.Length > 0)
        {
            print("touched");
        }
    }
}
