/*
 * Watches for the end of a run, shows the result panel, and handles the sound, quit and new-run
 * buttons. Each frame it looks for a Boss among objects tagged Enemy until it finds one, then
 * checks the boss's health and the character's health. Victory is checked first, so if both reach
 * zero in the same frame the run counts as won. Ending sets a flag so the check runs only once.
 * After three seconds it freezes time, shows the panel, and disables player movement and every
 * Boss script.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public GameObject panelWin;
    public GameObject panelLose;
    private Boss boss;
    private Character character;
    private bool isGameOver = false;
    public AudioSource audioSource; // Tu AudioSource
    public GameObject soundButton;   // El botón sonido (con TMP)
    private bool isMuted;
    private TextMeshProUGUI buttonText;
    void Start()
    {
        character = Character.Instance;
        buttonText = soundButton.GetComponentInChildren<TextMeshProUGUI>();

        if (character == null)
        {
            return;
        }
    }
    void Update()
    {
        // FindGameObjectsWithTag returns only active objects, so the search repeats every frame
        // until the boss has been activated.
        if (boss == null)
        {
            GameObject[] enemigosConTag = GameObject.FindGameObjectsWithTag("Enemy");
            foreach (GameObject objeto in enemigosConTag)
            {
                Boss scriptEnObjeto = objeto.GetComponent<Boss>();
                if (scriptEnObjeto != null)
                {
                    boss = scriptEnObjeto;
                    break;
                }
            }
        }

        if (!isGameOver && character != null)
        {
            CheckGameState();
        }
    }
    void CheckGameState()
    {
        if (boss != null && boss.health <= 0)
        {
            EndGame(true);
        }
        else if (character.stats[StatsEnum.Health] <= 0)
        {
            EndGame(false);
        }
    }

    void EndGame(bool isVictory)
    {
        isGameOver = true;
        StartCoroutine(EndGameCoroutine(isVictory));
    }

    IEnumerator EndGameCoroutine(bool isVictory)
    {
        // This runs in scaled time, so the three seconds pass before timeScale is set to zero.
        yield return new WaitForSeconds(3f);
        Time.timeScale = 0f;


        if (isVictory)
        {
            panelWin.SetActive(true);
        }
        else
        {
            panelLose.SetActive(true);
        }

        DisableMovement();
    }

    void DisableMovement()
    {
        GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
        if (playerObject != null)
        {
            Movement playerMovement = playerObject.GetComponent<Movement>();
            if (playerMovement != null)
            {
                playerMovement.enabled = false;
            }
        }
        GameObject[] enemigosConTag = GameObject.FindGameObjectsWithTag("Enemy");

        foreach (GameObject objeto in enemigosConTag)
        {
            Boss scriptEnObjeto = objeto.GetComponent<Boss>();
            if (scriptEnObjeto != null)
            {
                scriptEnObjeto.enabled = false;
            }
        }
    }

     public void ToggleSound()
    {
        isMuted = !isMuted;
        audioSource.mute = isMuted;

        if (buttonText != null)
        {
            // The label shows the current state: "Mute" while muted, otherwise "Sonido".
            buttonText.text = isMuted ? "Mute" : "Sonido";
        }
    }


    public void ExitGame()
    {
        Application.Quit();

        Application.Quit();

    }

      public void NewRun()
    {
        // The end of a game froze time, and only the character selection activates a hero.
        Time.timeScale = 1f;
        SceneManager.LoadScene("CharacterSelection");
    }
}
