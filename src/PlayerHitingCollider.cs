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
        var player = transform.parent;
        var playerScript = player.GetComponent<PlayerHitingScript>();
        var audioP = playerScript.audioHit;
        var clipHit = playerScript.clipHit;
        var clipAir = playerScript.clipAir;

        // Hits on your own player are ignored and play nothing. Other tagged objects play the miss
        // sound.
        if (other.CompareTag("Player") && other.gameObject != myPlayer)
        {
            var otherp = other.GetComponent<PlayerGettingHit>();
            otherp.OnGetHit(this.gameObject);
            audioP.clip = clipHit;
            audioP.Play();
        }
        else if (other.tag != "Player")
        {
            audioP.clip = clipAir;
            audioP.Play();
        }
    }
}
