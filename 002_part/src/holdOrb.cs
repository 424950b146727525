/*
 * Data on a hold note's head: its trail segments, and whether a tap has activated it.
 */
using UnityEngine;

public class holdOrb : MonoBehaviour
{

    public GameObject[] myTrails;
    public bool imActivated = false;
}
