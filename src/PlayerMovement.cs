/*
 * Drives two boxers as a pair, keeping them facing each other at a target gap (distance) along the
 * line between them and orbiting them around their midpoint. Update runs the whole loop each
 * frame. It samples each fighter's animator MovingCurve as a speed multiplier, runs the big
 * backward step and its follow-up, corrects the gap, and blocks punching through InputScript when
 * the gap is off. Once two players are in the ring, it also picks a random step or turn every 1.25
 * s. The public action methods only set flags that Update reads, so they take effect on the next
 * frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    [Header("Player")]
    public GameObject Player1GO;
    public GameObject Player2GO;
    public Animator Player1Anim;
    public Animator Player2Anim;
    public Transform Player1;
    public Transform Player2;

    [Header("Ring")]
    public List<int> RingPositions = new List<int>();

    [Header("Movement")]
    public float distance;
    /// <summary>
    /// Scale for straight-line steps, in units per second before the MovingCurve multiplier.
    /// </summary>
    public float speed;
    /// <summary>
    /// Degrees per second, before MovingCurve, that each fighter turns around the midpoint during a
    /// turn.
    /// </summary>
    public float speedAroundMovement;
    public bool TurnAroundRight;
    public bool TurnAroundLeft;
    public bool NoMovementBool;
    Vector3 targetDir;
    float angleDifPlayer1, angleDifPlayer2;
    Vector3 LeftOrRightP1, LeftOrRightP2;
    public float AngleBufferZone;
    public float distanceToPlayers;

    [Header("Boxing")]
    public bool Player1AttackerBool;
    public bool Player2AttackerBool;
    public int player1pos;
    public int player2pos;
    Vector3 dirPlayer1;
    Vector3 dirPlayer2;
    /// <summary>
    /// Sets the gap from a fixed base, so repeated calls do not add up; for example, 0.1 gives 1.37
    /// + 0.2 = 1.57.
    /// </summary>
    public void DistanceFunc(float distanceValue)
    {
        distance = 1.37f;
        distance = distance + (distanceValue * 2);
    }
    float movingCurvePlayer1;
    float movingCurvePlayer2;

    public bool Player1MovementBool;
    public bool Player2MovementBool;

    public bool BigStepBackwardPlayer1; 
    public bool EndStepBackwardPalyer1;

    public float AngleYoffset;
    public float distancePlayer1Mid;
    public float distancePlayer2Mid;

    /// <summary>
    /// Clears both walk flags so a turn and a walk never run in the same frame, then marks both
    /// fighters as turning; orbiting happens in Update.
    /// </summary>
    public void Turnleft()
    {
        Player1MovementBool = false;
        Player2MovementBool = false;
        TurnAroundLeft = true;
        TurnAroundRight = false;
        Player1TurnBool = true;
        Player2TurnBool = true;
    }
    public void TurnRight()
    {
        Player1MovementBool = false;
        Player2MovementBool = false;
        TurnAroundLeft = false;
        TurnAroundRight = true;
        Player1TurnBool = true;
        Player2TurnBool = true;

        // Unlike Turnleft, this also sets a "TurnRight" bool directly on Player1's own Animator.
        Player1.gameObject.GetComponent<Animator>().SetBool("TurnRight", true);
    }
    public void SendTurnTest()
    {
        Player1.gameObject.GetComponent<Animator>().SetBool("TurnRight", true);
    }
    /// <summary>
    /// Sets the pair to walk in Player1's direction; Update passes these flags to
    /// PlayerMovementForward.
    /// </summary>
    public void PlayerForward()
    {
        TurnAroundRight = false;
        TurnAroundLeft = false;
        Player1MovementBool = true;
        Player2MovementBool = false;
    }
    public void PlayerBackward()
    {
        TurnAroundRight = false;
        TurnAroundLeft = false;
        Player1MovementBool = false;
        Player2MovementBool = true;
    }

    /// <summary>
    /// Clears every walk and turn flag and every step animation; Update calls it before each random
    /// pick, so an old action never carries over.
    /// </summary>
    public void StopMovement()
    {
        TurnAroundLeft = false;
        TurnAroundRight = false;
        Player1MovementBool = false;
        Player2MovementBool = false;

        Player1Anim.SetBool("StepBackward", false);
        Player2Anim.SetBool("StepBackward", false);
        Player1Anim.SetBool("StepForward", false);
        Player2Anim.SetBool("StepForward", false);

        Player2Anim.SetBool("StepLeft", false);
        Player1Anim.SetBool("StepLeft", false);
        Player2Anim.SetBool("StepRight", false);
        Player1Anim.SetBool("StepRight", false);
    }
    [Header("StepBackwards")]
    public bool ToFarAwayBool;
    public bool ToCloseBool;
    /// <summary>
    /// Seconds since the last random pick; reset to 0 each time it passes 1.25.
    /// </summary>
    public float MovementTimer;

    public GameObject MidPositionGO;

    /// <summary>
    /// Seconds spent in the current big backward step; the step ends once this passes 1.25.
    /// </summary>
    public float BackWardTimer;




    Vector3 MiddlePoint;
    Vector3 dirVector;
    public bool Player1TurnBool;
    public bool Player2TurnBool;
    private bool Player1DodgeBool;
    private bool Player2DodgeBool;
    /// <summary>
    /// Moves both fighters by the same amount along the line between them, so the pair shifts as a
    /// unit and the gap stays the same. dirVector points from Player2 to Player1, so the Player1
    /// case moves both toward Player2's side, and the Player2 case the other way. Both cases use
    /// Player1's MovingCurve. If both flags are true, the two moves cancel and only the animator
    /// bools change.
    /// </summary>
    public void PlayerMovementForward(bool Player1Bool, bool Player2Bool)
    {

        if (Player1Bool == true)
        {
            Player1Anim.SetBool("StepBackward", false);
            Player2Anim.SetBool("StepForward", false);
            Player1Anim.SetBool("StepForward", true);
            Player2Anim.SetBool("StepBackward", true);
        }
        if (Player2Bool == true)
        {
            Player1Anim.SetBool("StepForward", false);
            Player2Anim.SetBool("StepBackward", false);
            Player2Anim.SetBool("StepForward", true);
            Player1Anim.SetBool("StepBackward", true);
        }

        if (Player1Bool || Player2Bool)
        {
            if (Player1Bool == true)
            {
                Player1.transform.position -= dirVector * Time.deltaTime * speed * movingCurvePlayer1;
                Player2.transform.position -= dirVector * Time.deltaTime * speed * movingCurvePlayer1;
            }
            if (Player2Bool == true)
            {
                Player2.transform.position += dirVector * Time.deltaTime * speed * movingCurvePlayer1;
                Player1.transform.position += dirVector * Time.deltaTime * speed * movingCurvePlayer1;
            }
        }
    }

    /// <summary>
    /// Closes the gap: Player1 moves against dirVector toward Player2, and Player2 moves along it
    /// toward Player1. It is skipped while a scripted walk is active, so the two moves do not
    /// combine.
    /// </summary>
    public void PlayerMovementInPosForward()
    {
        if (Player1MovementBool == false && Player2MovementBool == false)
        {
          
            Player2Anim.SetBool("StepBackward", false);
            Player1Anim.SetBool("StepBackward", false);
            Player2Anim.SetBool("StepForward", true);
            Player1Anim.SetBool("StepForward", true);
            Player1.transform.position -= dirVector * Time.deltaTime * speed * movingCurvePlayer1;
            Player2.transform.position += dirVector * Time.deltaTime * speed * movingCurvePlayer1;
        }
      
    }
 
    /// <summary>
    /// Mirror of PlayerMovementInPosForward: each fighter steps away from the other to widen the
    /// gap.
    /// </summary>
    public void PlayerMovementInPosBackward()
    {
        if (Player1MovementBool == false && Player2MovementBool == false)
        {
            Player2Anim.SetBool("StepForward", false);
            Player1Anim.SetBool("StepForward", false);
            Player2Anim.SetBool("StepBackward", true);
            Player1Anim.SetBool("StepBackward", true);
            Player1.transform.position += dirVector * Time.deltaTime * speed * movingCurvePlayer1;
            Player2.transform.position -= dirVector * Time.deltaTime * speed * movingCurvePlayer1;
        }
       
    }

    /// <summary>
    /// Cancels a big backward step and its follow-up at once, with no step-forward catch-up by
    /// Player2.
    /// </summary>
    public void ResetStepBackward()
    {
        BigStepBackwardPlayer1 = false;
        BackWardTimer = 0;
        EndStepBackwardPalyer1 = false;
    }

    void Update()
    {

        // A fighter counts as dodging if any of its three dodge bools is set; while it dodges, its
        // MovingCurve sample is frozen below.
        if (Player1.GetComponent<Animator>().GetBool("DodgeBool") || Player1.GetComponent<Animator>().GetBool("DodgeHookBool") || Player1.GetComponent<Animator>().GetBool("DodgeRightHookBool"))
        {
            Player1DodgeBool = true;
        }
        else
        {
            Player1DodgeBool = false;
        }

        if (Player2.GetComponent<Animator>().GetBool("DodgeBool") || Player2.GetComponent<Animator>().GetBool("DodgeHookBool") || Player2.GetComponent<Animator>().GetBool("DodgeRightHookBool"))
        {
            Player2DodgeBool = true;
        }
        else
        {
            Player2DodgeBool = false;
        }



        dirVector = (Player1.position - Player2.position);
        MiddlePoint = Vector3.Lerp(Player1.position, Player2.position, 0.5f);



        // While dodging, the last sampled MovingCurve is kept instead of the animator's current
        // value.
        if (Player1DodgeBool == false )
        {
            movingCurvePlayer1 = Player1Anim.GetFloat("MovingCurve");
        }
        if (Player2DodgeBool == false )
        {
            movingCurvePlayer2 = Player2Anim.GetFloat("MovingCurve");
        }

        // A big backward step cancels Player1's dodge and resamples its curve, so the step is not
        // driven by a frozen value.
        if (Player1DodgeBool == true && BigStepBackwardPlayer1 == true)
        {
            Player1GO.GetComponent<Animator>().SetBool("DodgeBool", false);
            Player1GO.GetComponent<Animator>().SetBool("DodgeHookBool", false);
            Player1GO.GetComponent<Animator>().SetBool("DodgeRightHookBool", false);
            movingCurvePlayer1 =  Player1Anim.GetFloat("MovingCurve"); 
        }
 

        // The direction must be normalized before it is used, so move speed does not grow with the
        // gap.
        dirVector = (Player1.position - Player2.position).normalized;


        distanceToPlayers = Vector3.Distance(Player1.position, Player2.transform.position);
        // Player1 moves away along dirVector at 2.25 times speed while Player2 follows at 0.5
        // times, so the gap opens. It ends after 1.25 s, or once the gap passes 1.95, and then
        // hands over to the follow-up below.
        if (BigStepBackwardPlayer1 == true)
        {
            Player1.position = Player1.position + dirVector * Time.deltaTime * speed * 2.25f * movingCurvePlayer1;
            Player2Anim.SetBool("StepForward", true);
            Player2.position = Player2.position + dirVector * Time.deltaTime * speed * 0.5f * movingCurvePlayer2;

            BackWardTimer  += Time.deltaTime;
            if (BackWardTimer > 1.25f || distanceToPlayers > 1.95f)
            {
                EndStepBackwardPalyer1 = true;
                BigStepBackwardPlayer1 = false;
                BackWardTimer = 0;
            }
        }
        // Follow-up: Player2 drops its block and walks toward Player1 at 1.25 times speed until
        // the gap is within distance + 0.01. Both keep facing each other during this.
        if (EndStepBackwardPalyer1 == true)
        {
            if (distanceToPlayers > distance + 0.01f)
            {
                Player2Anim.SetBool("BlockUp", false);
                Player2Anim.SetBool("BlockDown", false);
                // The look target is shifted 0.05 along world z rather than aimed exactly at the
                // opponent.
                Player1.LookAt(Player2.position - new Vector3(0, 0, 0.05f));
                Player2.LookAt(Player1.position - new Vector3(0, 0, 0.05f));
                Player2Anim.SetBool("StepForward", true);
                dirPlayer2 = Player2.position - Player1.position;
                Player2.position = Player2.position - dirPlayer2.normalized * Time.deltaTime * speed * 1.25f * movingCurvePlayer2;
            }
            else
            {
                EndStepBackwardPalyer1 = false;
            }
        }
        // Punching is blocked when the gap is more than 0.05 off, even during a step backward or
        // an attack, where the block below does not run.
        if (distanceToPlayers > distance + 0.05f)
        {
            Player1.GetComponent<InputScript>().NoPunchingBool = true;
            Player2.GetComponent<InputScript>().NoPunchingBool = true;
        }
        if (distanceToPlayers + 0.05f < distance)
        {
            Player1.GetComponent<InputScript>().NoPunchingBool = true;
            Player2.GetComponent<InputScript>().NoPunchingBool = true;
        }

        // Gap correction, walking and turning run only when no step backward is active and neither
        // fighter is attacking.
        if (BigStepBackwardPlayer1 == false && EndStepBackwardPalyer1 == false && Player1AttackerBool == false && Player2AttackerBool == false)
        {
            Player1.LookAt(Player2.position - new Vector3(0, 0, 0.05f));
            Player2.LookAt(Player1.position - new Vector3(0, 0, 0.05f));
            // For example, with distance 1.57 a gap of 1.65 is above 1.62, so the fighters are too
            // far apart and punching is blocked.
            if (distanceToPlayers > distance + 0.05f)
            {
                ToCloseBool = false;
                ToFarAwayBool = true;
                Player1.GetComponent<InputScript>().NoPunchingBool = true;
                Player2.GetComponent<InputScript>().NoPunchingBool = true;
            }
            else
            {

                ToFarAwayBool = false;
                Player1.GetComponent<InputScript>().NoPunchingBool = false;
                Player2.GetComponent<InputScript>().NoPunchingBool = false;
            }

            if (distanceToPlayers + 0.05f < distance)
            {
                ToFarAwayBool = false;
                ToCloseBool = true;
                Player1.GetComponent<InputScript>().NoPunchingBool = true;
                Player2.GetComponent<InputScript>().NoPunchingBool = true;
            }
            else
            {
                ToCloseBool = false;
                // Uses ToFarAwayBool here so that a gap judged too far above is not allowed to
                // punch again.
                Player1.GetComponent<InputScript>().NoPunchingBool = ToFarAwayBool;
                Player2.GetComponent<InputScript>().NoPunchingBool = ToFarAwayBool;
            }



            if (ToCloseBool == true)
            {
                PlayerMovementInPosBackward();
            }

            // Scripted walks stop only outside the wider ±0.1 band. In the earlier example a gap
            // of 1.65 is below 1.67, so a walk continues while the in-place correction also runs.
            if (distanceToPlayers + 0.1f < distance)
            {
                Player1MovementBool = false;
                Player2MovementBool = false;
            }
            if (distanceToPlayers > distance + 0.1f)
            {
                Player1MovementBool = false;
                Player2MovementBool = false;
            }
            if (ToFarAwayBool == true)
            {

                PlayerMovementInPosForward();
            }



            // Runs every frame in this block; it only moves anything while one of the walk flags
            // is set.
            PlayerMovementForward(Player1MovementBool, Player2MovementBool);


            // Clears step animations only when nothing is walking or correcting, so an active move
            // keeps its animation.
            if (Player1MovementBool == false && Player2MovementBool == false && ToCloseBool== false && ToFarAwayBool == false) 
            {
                Player1Anim.SetBool("StepBackward", false);
                Player2Anim.SetBool("StepBackward", false);
                Player1Anim.SetBool("StepForward", false);
                Player2Anim.SetBool("StepForward", false);
            }

            // Random actions start only once MidPosition reports two players in the ring.
            if (MidPositionGO.GetComponent<MidPosition>().PlayersInTheRing == 2)
            {
                MovementTimer += Time.deltaTime;
                if (MovementTimer > 1.25f)
                {
                    Player1TurnBool = false;
                    Player2TurnBool = false;
                    StopMovement();
                    // Random.Range with integer bounds draws 1 to 7999, and dividing by 1000 and
                    // truncating gives the case number. For example, 3456 gives 3.456, then 3,
                    // which is a left turn. Draws below 1000 give 0, which leaves everything
                    // stopped by StopMovement until the next pick.
                    float DirRan = Random.Range(1, 8000);
                    DirRan = DirRan / 1000;
                    int DirInRingx = (int)DirRan;
                    switch (DirInRingx)
                    {
                        case 1:
                            PlayerForward();
                            break;
                        case 2:
                            PlayerBackward();
                            break;
                        case 3:
                            Turnleft();
                            break;
                        case 4:
                            Turnleft();
                            break;
                        case 5:
                            TurnRight();
                            break;
                        case 6:
                            TurnRight();
                            break;
                        case 7:
                            TurnRight();
                            break;
                        case 8:
                            Turnleft();
                            break;
                        default:
                            break;
                    }
                    MovementTimer = 0;
                }
            }

            // Both fighters turn around the same midpoint by the same angle, so the gap is kept.
            // Vector3.down turns one way and Vector3.up turns the other way, for left turns.
            if (TurnAroundRight == true)
            {
              
                if (Player1TurnBool == true)
                {
                    // Player1's dodge is cancelled before it turns and its curve is resampled, as
                    // in the big step backward.
                    if (Player1DodgeBool == true)
                    {
                        Player1GO.GetComponent<Animator>().SetBool("DodgeBool", false);
                        Player1GO.GetComponent<Animator>().SetBool("DodgeHookBool", false);
                        Player1GO.GetComponent<Animator>().SetBool("DodgeRightHookBool", false);
                        movingCurvePlayer1 = Player1Anim.GetFloat("MovingCurve");
                    }
                    Player1.RotateAround(MiddlePoint, Vector3.down, speedAroundMovement * Time.deltaTime * movingCurvePlayer1);
                    Player1Anim.SetBool("StepRight", true);
                }
                if (Player2TurnBool == true)
                {
                    Player2.RotateAround(MiddlePoint, Vector3.down, speedAroundMovement * Time.deltaTime * movingCurvePlayer2);
                    Player2Anim.SetBool("StepRight", true);
                }
                NoMovementBool = false;
            }
            else
            {
                Player1Anim.SetBool("StepRight", false);
                Player2Anim.SetBool("StepRight", false);
            }
            if (TurnAroundLeft == true)
            {
                if (Player1TurnBool == true)
                {
                    if (Player1DodgeBool == true)
                    {
                        Player1GO.GetComponent<Animator>().SetBool("DodgeBool", false);
                        Player1GO.GetComponent<Animator>().SetBool("DodgeHookBool", false);
                        Player1GO.GetComponent<Animator>().SetBool("DodgeRightHookBool", false);
                        movingCurvePlayer1 = Player1Anim.GetFloat("MovingCurve");
                    }
                    Player1.RotateAround(MiddlePoint, Vector3.up, speedAroundMovement * Time.deltaTime * movingCurvePlayer1);
                    Player1Anim.SetBool("StepLeft", true);
                }
                if (Player2TurnBool == true)
                {
                    Player2.RotateAround(MiddlePoint, Vector3.up, speedAroundMovement * Time.deltaTime * movingCurvePlayer2);
                    Player2Anim.SetBool("StepLeft", true);
                }
                NoMovementBool = false;
            }
            else
            {
                Player1Anim.SetBool("StepLeft", false);
                Player2Anim.SetBool("StepLeft", false);
            }
            // When no turn is active and the gap is below distance, the side-step animations are
            // cleared and NoMovementBool is set.
            if (TurnAroundLeft == false && TurnAroundRight == false && distanceToPlayers < distance)
            {
                Player1Anim.SetBool("StepRight", false);
                Player2Anim.SetBool("StepRight", false);
                Player1Anim.SetBool("StepLeft", false);
                Player2Anim.SetBool("StepLeft", false);
                NoMovementBool = true;
            }

        }


    }
}
