/*
 * Reads the gamepad that matches the player's ID on each physics step and turns its input into
 * movement, interaction, hitting and detonation calls.
 */
using UnityEngine;
using XInputDotNetPure;

public class PlayerController : MonoBehaviour
{
    private PlayerMovement pMovement;
    private PlayerInteraction playerInteraction;
    private bool isCanceled;
    private PlayerHitingScript playerHitingScript;

    GamePadState state;
    GamePadState prevState;

    // Start is called before the first frame update
    void Start()
    {
        pMovement = GetComponent<PlayerMovement>();
        playerInteraction = GetComponent<PlayerInteraction>();
        isCanceled = true;
        playerHitingScript = GetComponent<PlayerHitingScript>();
    }

    void FixedUpdate()
    {
        // Keeping the previous state lets the checks below act only on the step where a button
        // goes from released to pressed.
        prevState = state;

        // An ID outside 1 to 4 leaves state unchanged from the last step.
        if (playerInteraction.playerID == 1)
        {
            state = GamePad.GetState(PlayerIndex.One);
        }
        else if (playerInteraction.playerID == 2)
        {
            state = GamePad.GetState(PlayerIndex.Two);
        }
        else if (playerInteraction.playerID == 3)
        {
            state = GamePad.GetState(PlayerIndex.Three);
        }
        else if (playerInteraction.playerID == 4)
        {
            state = GamePad.GetState(PlayerIndex.Four);
        }

        if (state.ThumbSticks.Left.X != 0 || state.ThumbSticks.Left.Y != 0) 
        {
            pMovement.Move(state.ThumbSticks.Left.X, state.ThumbSticks.Left.Y);       
        }
        else
        {
            pMovement.StopMoving();
        }

        if(prevState.Buttons.X == ButtonState.Released)
        {            
            if (state.Buttons.X == ButtonState.Pressed)
            {
                isCanceled = false;
                // On the press step, both OnBeginInteraction and OnInteracting run, with the begin
                // call first.
                playerInteraction.OnBeginInteraction();
            }
        }       

        if (state.Buttons.X == ButtonState.Pressed)
        {
            playerInteraction.OnInteracting();
        }        
        else if (isCanceled == false)
        {
            isCanceled = true;
            playerInteraction.OnCancelInteraction();
        }

        if(prevState.Buttons.B == ButtonState.Released)
        {
            if(state.Buttons.B == ButtonState.Pressed)
            {
                playerHitingScript.OnHit();                            
            }
        }

        if (prevState.Buttons.A == ButtonState.Released)
        {
            if (state.Buttons.A == ButtonState.Pressed)
            {
                // Every role can press A, but only a wolf's sabotaged list ever gets entries, so
                // for pigs this call does nothing.
                playerInteraction.Detonate();
            }
        }
    }
}
