/*
 * Runs one round. On load it gathers the tagged players and objects, numbers the players, picks
 * one wolf at random, assigns gamepads and starts each player's vibration cue. The countdown waits
 * until startPhase is cleared, which JoystickVibration does when a cue ends, then ticks once per
 * second and declares a pig win at zero. GameOver accepts only its first call, shows the winner
 * text, totals the objects' charges and loads sceneToLoadAtEnd three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public float timerDuration = 120f;
    public bool startPhase = true;
    public TextMeshProUGUI timerText;
    public Image timerBar;
    public int maxNumObjectives;
    public int numObjectivesCompleted;
    public TextMeshProUGUI gameOverTextContainer;
    public string pigsWinText;
    public string wolfWinsText;
    public List<GameObject> players;
    public List<GameObject> playersAlive;
    public List<PlayerInteraction> playerInteractions;
    public List<PlayerController> playerControllers;
    public List<JoystickVibration> joystickVibrations;
    public List<GameObject> objects;
    public List<FixableObject> objectScripts;

    [SerializeField] GameObject pigWinFeedback;

    public string sceneToLoadAtEnd;

    bool gameIsOver;

    void Awake()
    {
        if (pigWinFeedback != null)
        {
            pigWinFeedback.SetActive(false);
        }
        // Order matters: roles and joysticks index the filled lists and read the IDs set there,
        // and the vibration cue reads each player's role, so roles must be assigned before
        // AssignJoysticks runs.
        FillLists();
        AssignPlayerRoles();
        AssignJoysticks();
        StartCoroutine(Timer());
    }

    void FillLists()
    {
        players.AddRange(GameObject.FindGameObjectsWithTag("Player"));
        // Each component list is filled in step with players, so index i refers to the same player
        // in every list; the lists must start empty for that to hold.
        for (int i = 0; i < players.Count; i++)
        {
            playerInteractions.Add(players[i].GetComponent<PlayerInteraction>());
            playerControllers.Add(players[i].GetComponent<PlayerController>());
            joystickVibrations.Add(players[i].GetComponent<JoystickVibration>());
            playersAlive.Add(players[i]);
            // IDs count up from 1 in the order the tag search returned the players, which gives
            // names such as Player_01.
            int playerID = 1 + i;
            playerInteractions[i].playerID = playerID;
            players[i].name = "Player_0" + playerID;            
        }

        objects.AddRange(GameObject.FindGameObjectsWithTag("Object"));
        for (int i = 0; i < objects.Count; i++)
        {
            objectScripts.Add(objects[i].GetComponent<FixableObject>());
        }
    }

    void AssignPlayerRoles()
    {
        // Random.Range with integers excludes its upper bound, so the wolf index is one of 0 to
        // players.Count - 1.
        int wolfIndex = Random.Range(0, players.Count);
        for (int i = 0; i < players.Count; i++)
        {
            if (i != wolfIndex)
            {
                playerInteractions[i].actualRole = PlayerInteraction.Role.Pig;
            }
            else
            {
                playerInteractions[i].actualRole = PlayerInteraction.Role.Wolf;
            }
        }
    }

    void AssignJoysticks()
    {
        for (int i = 0; i < players.Count; i++)
        {
            var joy = joystickVibrations[i];
            // Only IDs 1 to 4 map to a gamepad; any other ID keeps its inspector value but still
            // vibrates.
            switch (playerInteractions[i].playerID)
            {
                case 1:
                    joy.joystickID = XInputDotNetPure.PlayerIndex.One;
                    break;
                case 2:
                    joy.joystickID = XInputDotNetPure.PlayerIndex.Two;
                    break;
                case 3:
                    joy.joystickID = XInputDotNetPure.PlayerIndex.Three;
                    break;
                case 4:
                    joy.joystickID = XInputDotNetPure.PlayerIndex.Four;
                    break;
                default:
                    break;
            }

            joy.Vibrate();
        }
    }

    void Update()
    {
        // Pressing the keyboard A key ends the round as a pig win.
        if (Input.GetKeyDown(KeyCode.A))
        {
            GameOver(true);
        }
    }

    IEnumerator Timer()
    {
        timerText.text = "";
        timerBar.gameObject.SetActive(false);

        yield return new WaitUntil(() => startPhase == false);

        float timeToShow = timerDuration;
        timerText.text = "TIME: " + timeToShow;
        timerBar.gameObject.SetActive(true);
        // The bar shows the fraction of time remaining: with 120 seconds it starts full and reads
        // 0.75 after 30 ticks.
        timerBar.fillAmount = (1f / timerDuration) * timeToShow;
        while (timeToShow > 0)
        {
            // WaitForSeconds follows Time.timeScale, so the countdown slows or stops along with
            // it.
            yield return new WaitForSeconds(1);
            timeToShow--;
            timerText.text = "TIME: " + timeToShow;
            timerBar.fillAmount = (1f / timerDuration) * timeToShow;
            yield return null;
        }

        GameOver(true);
    }

    public void GameOver(bool pigsWin)
    {
        // The first result stands until the scene loads again.
        if (gameIsOver)
        {
            return;
        }
        gameIsOver = true;
        gameOverTextContainer.gameObject.SetActive(true);

        // Adds every object's charges once per round.
        for (int i = 0; i < objectScripts.Count; i++)
        {
            numObjectivesCompleted += objectScripts[i].actualCharges;
        }

        if (pigsWin)
        {            
            gameOverTextContainer.text = pigsWinText;
            if (pigWinFeedback != null)
            {
                pigWinFeedback.SetActive(true);
            }
        }
        else
        {            
            gameOverTextContainer.text = wolfWinsText;
        }

        StartCoroutine(startAgain());
        PauseGame();
    }

    void PauseGame()
    {
        if (Time.timeScale != 0)
        {
            print("PAUSING GAME ON END");
        }
    }

    void ResumeGame()
    {
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }
    }

    IEnumerator startAgain()
    {
        // Three seconds of scaled time pass before the reload, which leaves the result on screen.
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene(sceneToLoadAtEnd);
    }
}
