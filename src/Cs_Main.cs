using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton of the game scene that lists the balls in play.
/// </summary>
public class Cs_Main : MonoBehaviour {

    public static Cs_Main instance;

    public List<GameObject> Ball_List = new List<GameObject>();

    void Awake() {
        instance = this;
    }
}
