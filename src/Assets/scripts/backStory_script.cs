/*
 * Steps a text label through a fixed backstory, one line per call to veranderText (wired to a UI
 * button, for example). After the last line it loads the singleplayer scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class backStory_script : MonoBehaviour
{
    public Text text;
    private int progress = 1;

    public void veranderText()
    {
        // progress starts at 1 and is raised before the switch, so the first call shows the case 2
        // line and the eighth call reaches case 9 and loads the scene; later values match no case
        // and change nothing.
        progress++;

        switch (progress)
        {
            case 1: text.text = "Once there was a boy named Jack";
                break;
            case 2: text.text = "He and his friends were looking for some adventure";
                break;
            case 3: text.text = "So, one day, they decided to visit some old dungeon maze";
                break;
            case 4: text.text = "One of Jacks friends challenged him to enter the dungeon";
                break;
            case 5: text.text = "Jack accepted this challenge";
                break;
            case 6: text.text = "However, Jack did not know that these dungeons were haunted";
                break;
            case 7: text.text = "RUN JACK...";
                break;
            case 8: text.text = "RUN!!!";
                break;
            case 9: SceneManager.LoadScene("singleplayer");
                break;
        }
    }
    
}
