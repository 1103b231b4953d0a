/*
 * Shows a fixed list of story lines one at a time and advances on each left mouse press. After the
 * last line it loads the Surgery scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryScript : MonoBehaviour
{
    public Text storyText;
    int curTextIndex;
    string[] storyTexts;

    // Use this for initialization
    void Start()
    {
        storyTexts = new string[] {
            "Welcome to Montgomery Hills Sanatorium, the number one healing center in America to fix your disturbed.",
            "Here we offer non-invasive electro-therapy treatments for an myriad of illnesses. It's a simple, painless procedure that gets results fast.",
            "The gentle stimulation to the patient's brain returns their brainwaves patterns similar to those unafflicted.",
            "Jabbering, unruliness and expression of a female's opinions are just a few of the diseases we treat here.",
            "Our methods are so effective, you can see changes in behavior in as little as one session. So why not bring your family burden in for a visit, it might just change your life."
        };
        // Shows the first line at once, so the index is already 1 after Start and the first click
        // shows the second line.
        NextText();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            NextText();
        }
    }

    void NextText()
    {
        // An index equal to the array length means every line has been shown. The click after the
        // last line therefore loads the scene instead of showing text.
        if (curTextIndex >= storyTexts.Length)
        {
            Application.LoadLevel("Surgery");
        }
        else
        {
            storyText.text = storyTexts[curTextIndex];
            ++curTextIndex;
        }
    }
}
