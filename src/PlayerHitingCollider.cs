using UnityEngine;

public class PlayerHitingCollider : MonoBehaviour
{
    [HideInInspector]
    public Interactable interactable;

    PlayerMovement playerMovement;

    GameObject target;

    [HideInInspector]
    public GameObject myPlayer;

    void OnTriggerEnter(Collider other)
    {
        var playerScript = transform.parent.GetComponent<PlayerHitingScript>();
        var audioP = playerScript.audioHit;

        // Hits on your own player are ignored and play nothing. Other tagged objects play the miss
        // sound.
        if (other.CompareTag("Player") && other.gameObject != myPlayer)
        {
            other.GetComponent<PlayerGettingHit>().OnGetHit(gameObject);
            audioP.clip = playerScript.clipHit;
            audioP.Play();
        }
        else if (other.tag != "Player")
        {
            audioP.clip = playerScript.clipAir;
            audioP.Play();
        }
    }
}
