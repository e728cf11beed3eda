/*
 * Two-state setting, with Off as value 0 and On as 1.
 */
using UnityEngine;

public enum ReviewState
{
    Off,
    On,
}
