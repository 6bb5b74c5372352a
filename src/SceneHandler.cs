/*
 * Toggles the in-game menu on JoystickButton7, loads scenes by build index and quits the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;

public class SceneHandler : MonoBehaviour
{
    public GameObject menuInGame;
    public Button firstSelected;

    public void Load(int sceneID)
    {
        SceneManager.LoadScene(sceneID);
    }
    void Update()
    {
        OpenMenuInGame();
    }

    public void OpenMenuInGame()
    {
        // GetKeyDown is true only on the frame the button goes down, so holding the button toggles
        // the menu once.
        if(Input.GetKeyDown(KeyCode.JoystickButton7))
        {
            if (!menuInGame.activeInHierarchy)
            {
                menuInGame.SetActive(true);
                // Selecting a button when the menu opens gives gamepad navigation a starting
                // point.
                firstSelected.Select();
                print("Opening Menu In-Game");
            }
            else
            {
                menuInGame.SetActive(false);
                print("Closing Menu In-Game");
            }
            
        }
    }

    public void ExitGame()
    {
        Application.Quit();
    }
}
