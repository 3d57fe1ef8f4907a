/*
 * Sits on one bet button whose index is NumberClickRight. Holding the left button places a bet
 * through BidingConfiguration.bidingButton every quarter second. A right click cancels that
 * button's stake, unless bets have already been sent or the take state is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class RightClickSystem : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerUpHandler
{

    private bool isLeftButtonHeld;
    private IEnumerator holdCoroutine;

    public int NumberClickRight;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            isLeftButtonHeld = true;
            holdCoroutine = LeftButtonHoldCoroutine();
            // The first bet is placed at once and then repeats every 0.25 s until release; each
            // call still passes through all of bidingButton's checks.
            StartCoroutine(holdCoroutine);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            isLeftButtonHeld = false;
            // Stops the stored coroutine instance started on the matching press.
            StopCoroutine(holdCoroutine);
        }
    }

    private IEnumerator LeftButtonHoldCoroutine()
    {
        while (isLeftButtonHeld)
        {
            print("Right button is being held");
            BidingConfiguration.instance.bidingButton(NumberClickRight);
            yield return new WaitForSeconds(.25f);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Right)
        {
            if (!TimeManager.instance.SendPlayerBidingDetails)
            {
                if (BidingConfiguration.instance.isTakeActive)
                {
                    return;
                }

                print("Right button clicked");
                BidingConfiguration.instance.CancelFromRight(NumberClickRight);
            }
        }
    }
}
