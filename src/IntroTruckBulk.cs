/*
 * Moves one truck through the loading queue kept by its parent IntroTruckOrder. It reserves the
 * highest free wait slot, drives there, and hops forward one slot whenever the slot ahead can be
 * reserved, releasing the one it left. At slot 0 it collects packs through the parent's pack and
 * start handshakes and shows the count on its Text mesh. Once started it drives off, frees slot 0,
 * pays its pack count to introSkript on the main camera, and destroys itself.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Truck driven by its state value: 0 paint, 10 claim a slot, 15/20 drive to the slot
/// and move up the queue, 30 wait or load, 40 leave and pay, 50 drive off and destroy.
/// </summary>
public class IntroTruckBulk : MonoBehaviour
{
    private int state;
    private int slot;
    /// <summary>
    /// SmoothDamp velocity carried between frames and shared by all driving states.
    /// </summary>
    Vector3 velo = Vector3.zero;
    private float targetxPos;
    /// <summary>
    /// Stays false until the truck has reached its first slot; until then there is no earlier slot
    /// to release.
    /// </summary>
    bool init = false;
    /// <summary>
    /// Packs loaded so far; this is also the amount paid out on leaving.
    /// </summary>
    private int PaketeTruck;
    /// <summary>
    /// Ensures slot+1 is released only once per slot reached.
    /// </summary>
    private bool alreadyFreedLast = false;

    void Start()
    {
        // Hides the twelve load models; state 30 reveals child 0 and then child n/5 as packs
        // arrive.
        for (int i = 0; i < 12; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }

        transform.Find("Text").rotation = Quaternion.Euler(SolidLevelInfo.info.Textausrichtung);
    }


    void Update()
    {
        // Only x is steered; y and z hold the lane.
        Vector3 targetPos = new Vector3(0, -0.0012f, -0.282f);

        float[] backwardstarget = { 14, 8.87f, -15.5f, -1.17f };

        switch (state)
        {
            case 0:
                    foreach (Material mat in gameObject.GetComponent<MeshRenderer>().materials)
                    {
                    if (mat.name.Contains("Lack"))
                        { mat.SetColor("_Color", new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value)); }
                        
                    }
                    state = 10;
                    break;
            case 10:
                // Returns one above the highest occupied slot: 0 when all are free, 3 when slot 2
                // is the highest taken.
                slot = GetComponentInParent<IntroTruckOrder>().gethighestUnused();
                GetComponentInParent<IntroTruckOrder>().reserveUnused(slot);
                alreadyFreedLast = false;
                targetxPos = GetComponentInParent<IntroTruckOrder>().getPositionValue(slot);
                state = 15;
                break;
            case 15:
                // Re-reads the x coordinate because slot may have changed.
                targetxPos = GetComponentInParent<IntroTruckOrder>().getPositionValue(slot);
                state = 20;
                break;
            case 20:
                {
                    targetPos.x = targetxPos;

                    // Compares absolute values, so a position and a target on opposite sides of
                    // zero would look closer than they are.
                    if (Mathf.Abs(Mathf.Abs(transform.localPosition.x) - Mathf.Abs(targetxPos)) < 1f)
                    {
                        if (!alreadyFreedLast)
                        {
                            // Within 1 unit of the new slot, the truck releases the slot it came
                            // from so a follower can claim it.
                            if (init)
                            {
                                GetComponentInParent<IntroTruckOrder>().freePosition(slot + 1);
                                alreadyFreedLast = true;
                                Debug.Log("freed");
                            }
                            // Tries to move ahead at once; resetting alreadyFreedLast lets the
                            // current slot be freed on the next approach.
                            if (slot > 0 && GetComponentInParent<IntroTruckOrder>().reserveUnused(slot-1))
                            {
                                state = 15;
                                alreadyFreedLast = false;
                                init = true;
                                slot--;
                            }
                        }
                    }

                    if (Mathf.Abs(Mathf.Abs(transform.localPosition.x) - Mathf.Abs(targetxPos)) < 0.1f)
                    {
                        if (!init)
                        {
                             init = true;
                        }
                        
                        // Within 0.1 of the target the truck stops, and state 30 either loads at
                        // slot 0 or waits for the slot ahead.
                        state = 30;
                    }
                    else
                    {
                        transform.localPosition = Vector3.SmoothDamp(transform.localPosition, targetPos, ref velo, 1, 3f);
                    }
                }
                break;
            case 30:
                if (slot == 0)
                {
                    // Sent every frame with the current count, so the parent auto-starts the truck
                    // once the count reaches 10.
                    GetComponentInParent<IntroTruckOrder>().setInLoadPosition(true, PaketeTruck);
                    // load() consumes at most one pending pack per call.
                    if (GetComponentInParent<IntroTruckOrder>().load())
                    {
                        PaketeTruck += 1;
                        transform.Find("Text").GetComponent<TextMesh>().text = "" + PaketeTruck;
                        if (PaketeTruck > 0) { transform.GetChild(0).gameObject.SetActive(true); }
                        // The 5th pack shows child 1 and the 10th shows child 2.
                        if (PaketeTruck % 5 == 0) { transform.GetChild(PaketeTruck / 5).gameObject.SetActive(true); }
                    }
                   
                    // start() is a one-shot flag; clearing the load position stops the parent from
                    // accepting more packs.
                    if (GetComponentInParent<IntroTruckOrder>().start())
                    {
                        GetComponentInParent<IntroTruckOrder>().setInLoadPosition(false, 0);
                        state = 40;
                    }
                }
                else
                {
                    // A waiting truck advances as soon as the slot ahead is free.
                    if (GetComponentInParent<IntroTruckOrder>().reserveUnused(slot-1))
                    {
                        state = 15;
                        alreadyFreedLast = false;
                        slot--;
                    }
                }
                break;
            // Runs after state 40. Once x reaches 8.87 the state becomes 1, which the default case
            // ignores, and Destroy takes effect after this frame.
            case 50:

                targetPos.x = backwardstarget[0];
                if (transform.localPosition.x >= backwardstarget[1])
                {
                    state = 1;
                    Destroy(gameObject);
                }
                transform.localPosition = Vector3.SmoothDamp(transform.localPosition, targetPos, ref velo, 1, 3f);
                break;
            case 40:
                targetPos.x = backwardstarget[0];
                // At x 4.1 the truck has cleared the loading spot, so slot 0 is freed for the next
                // truck and the payout happens once.
                if (transform.localPosition.x >= 4.1f)
                {
                    transform.Find("Text").gameObject.SetActive(false);
                    GetComponentInParent<IntroTruckOrder>().freePosition(0);
                    Camera.main.GetComponent<introSkript>().addmoney(PaketeTruck);
                    state = 50;
                }
                transform.localPosition = Vector3.SmoothDamp(transform.localPosition, targetPos, ref velo, 1, 3f);
                break;
            default:
                break;

        }
        
       
      
    }
}
