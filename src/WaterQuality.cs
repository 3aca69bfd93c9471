/*
 * Water quality levels, valued so that a higher setting compares greater than a lower one.
 */
using UnityEngine;
 
public enum WaterQuality {
    High = 2,
    Medium = 1,
    Low = 0
}
