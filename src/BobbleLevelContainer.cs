using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unlimited mode walks levelDates in order, up to the last one.
/// </summary>
public class BobbleLevelContainer : MonoBehaviour {

    [HideInInspector]
    public List<BobbleLevelDate> levelDates = new List<BobbleLevelDate>();
    [HideInInspector]
    public BobbleTextureContainer textureContainer;
}
