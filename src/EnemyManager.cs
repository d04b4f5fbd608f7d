using UnityEngine;

/// <summary>
/// Enemy that loses HP to ball hits and, when it falls, pays its gold times the gold rate.
/// </summary>
public class EnemyManager : MonoBehaviour {

    public long lgHP;
    public long lgGold;

    public void Minus_HP(long lgDamage) {
        lgHP -= lgDamage;

        if (lgHP <= 0) {
            UIManager.instance.lgGold += (long)(lgGold * UIManager.instance.flGold);
            gameObject.SetActive(false);
        }
    }
}
