/*
 * Swings the player's hit collider: OnHit, called from PlayerController, switches the collider on
 * for 0.1 seconds unless the player is stunned or still cooling down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerHitingScript : MonoBehaviour
{
    public GameObject playerHitingCollider;
    public float hittingDelay = 2;

    PlayerMovement playerMovement;

    public AudioSource audioHit;

    float whenCanHitAgain;

    public AudioClip clipHit;
    public AudioClip clipAir;

    [SerializeField] ParticleSystem hitEffect;

    // Start is called before the first frame update
    void Start()
    {
        // The collider starts switched off, so it touches nothing until a swing.
        playerHitingCollider.SetActive(false);
        // Setting myPlayer lets the collider ignore its own player.
        playerHitingCollider.GetComponent<PlayerHitingCollider>().myPlayer = gameObject;
        playerMovement = GetComponent<PlayerMovement>();

        if(hitEffect != null)
        {
            hitEffect.Stop();
        }
    }

    // Update is called once per frame
    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.X))
        {
            audioHit.clip = clipHit;
        }
    }

    public void OnHit()
    {
        if (playerMovement.stun == false && Time.time >= whenCanHitAgain)
        {
            StartCoroutine(OnHitCoroutine());
        }
    }

    IEnumerator OnHitCoroutine()
    {        
        if (hitEffect != null)
        {
            hitEffect.Play();
        }

        // The cooldown starts with the swing: with hittingDelay 2, a swing at 5 seconds allows the
        // next one at 7.
        whenCanHitAgain = Time.time + hittingDelay;
        playerHitingCollider.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        playerHitingCollider.SetActive(false);
    }
}
