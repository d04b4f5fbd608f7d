using System.Collections;
using UnityEngine;

/// <summary>
/// Singleton that holds the ball speed, the damage and gold rates and the player's gold, and runs the
/// buffs that raise a rate for flBuffTime seconds.
/// </summary>
public class UIManager : MonoBehaviour {

    public static UIManager instance;

    public float flSpeed    = 300f;
    public float flDamage   = 1f;
    public float flGold     = 1f;
    public long  lgGold;
    public float flBuffTime = 30f;

    void Awake() {
        instance = this;
    }

    public IEnumerator CrtGold()   { flGold   *= 2f;   yield return new WaitForSeconds(flBuffTime); flGold   /= 2f; }
    public IEnumerator CrtSpeed()  { flSpeed  *= 2f;   yield return new WaitForSeconds(flBuffTime); flSpeed  /= 2f; }
    public IEnumerator CrtDamage() { flDamage *= 1.5f; yield return new WaitForSeconds(flBuffTime); flDamage /= 1.5f; }
}
