/*
 * Counts hits from other players as votes and stuns the player while a vote window runs. Each new
 * hitting collider restarts the window without resetting the count. When the window ends, the
 * player is either eliminated or freed with the votes cleared. Elimination removes the player from
 * GameManager's alive list, ends the round if the wolf was removed or two players remain, and
 * destroys the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerGettingHit : MonoBehaviour
{
    public List<GameObject> gameObjects = new List<GameObject>();
    [SerializeField] float timeGetHit = 5;
    int vote = 0;
    GameManager gameManager;
    [SerializeField] PlayerMovement playerMovement;
    [SerializeField] PlayerInteraction playerInteraction;
    [SerializeField] GameObject stunEffect;
    [SerializeField] GameObject oneVoteFeedback;
    [SerializeField] GameObject twoVoteFeedback;
    [SerializeField] GameObject kickedVoteFeedback;

    // Start is called before the first frame update
    void Start()
    {
        if(playerMovement == null)
        {
            playerMovement = GetComponent<PlayerMovement>();
        }
        gameManager = FindObjectOfType<GameManager>();
        if (playerInteraction == null)
        {
            playerInteraction = GetComponent<PlayerInteraction>();
        }

        if(stunEffect != null)
        {
            stunEffect.SetActive(false);
        }
        if(oneVoteFeedback != null)
        {
            oneVoteFeedback.SetActive(false);
        }
        if (twoVoteFeedback != null)
        {
            twoVoteFeedback.SetActive(false);
        }
        if (kickedVoteFeedback != null)
        {
            kickedVoteFeedback.SetActive(false);
        }
    }

    /// <summary>
    /// Each hitting collider counts one vote per stun window; repeated hits from the same source
    /// are ignored. A new hit restarts the window, so an earlier hit's end cannot clear later votes.
    /// </summary>
    public void OnGetHit(GameObject origin)
    {
        if (gameObjects.Contains(origin) == false)
        {
            gameObjects.Add(origin);
            // Stopping the earlier window also skips its feedback cleanup, so the one-vote marker
            // can stay on while the two-vote marker shows.
            StopAllCoroutines();
            StartCoroutine(OnGetHitCoroutine());
        }
    }

    IEnumerator OnGetHitCoroutine()
    {
        if (stunEffect != null)
        {
            stunEffect.SetActive(true);
        }
        playerMovement.stun = true;
        vote++;
        if (vote == 1 && oneVoteFeedback != null)
        {
            oneVoteFeedback.SetActive(true);
        }
        if (vote == 2 && twoVoteFeedback != null)
        {
            twoVoteFeedback.SetActive(true);
        }
        // A kick needs votes from all alive players but one: with 4 alive that is 3 votes, with 3
        // alive it is 2 votes, and with 2 alive no count qualifies.
        if (vote >= gameManager.playersAlive.Count - 1 && gameManager.playersAlive.Count != 2 && kickedVoteFeedback != null)
        {
            kickedVoteFeedback.SetActive(true);
        }
        yield return new WaitForSeconds(timeGetHit);

        // The alive count is read again after the wait, so eliminations made in the meantime
        // change the threshold.
        if (vote >= gameManager.playersAlive.Count - 1 && gameManager.playersAlive.Count != 2)
        {
            Eliminated();
        }
        else
        {
            if (stunEffect != null)
            {
                stunEffect.SetActive(false);
            }
            playerMovement.stun = false;
            vote = 0;
            gameObjects.Clear();
        }

        if (oneVoteFeedback != null)
        {
            oneVoteFeedback.SetActive(false);
        }
        if (twoVoteFeedback != null)
        {
            twoVoteFeedback.SetActive(false);
        }
        if (kickedVoteFeedback != null)
        {
            kickedVoteFeedback.SetActive(false);
        }
    }

    void Eliminated()
    {
        gameManager.playersAlive.Remove(gameObject);
        if(playerInteraction.actualRole == PlayerInteraction.Role.Wolf)
        {            
            gameManager.GameOver(true);
        }
        else
        {
            // A pig's removal that leaves two players ends the round as a wolf win; with more
            // players left, the round goes on.
            if (gameManager.playersAlive.Count == 2)
            {
                gameManager.GameOver(false);
            }
        }

        // Destroy takes effect at the end of the frame, so the feedback cleanup after Eliminated
        // still runs.
        Destroy(gameObject);
    }
}
