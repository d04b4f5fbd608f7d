/*
 * Drives a spinning ball that starts in a random direction, keeps a constant speed and damages
 * enemies it hits. Start registers the ball in Cs_Main's Ball_List and picks a color tint from its
 * position there. Each hit on an Enemy lowers the parent EnemyManager's HP and shifts the enemy
 * sprite's color by that tint.
 */
using UnityEngine;

public class Cs_Ball : MonoBehaviour
{
    public Rigidbody2D rigidbody2d;

    public Transform   tfImage;

    int index;

    public long lgDamage;

    bool blLR;

    Color colorTint;

    // Use this for initialization
    void Start () {
        float xRandom = UnityEngine.Random.Range(-1f, 1f);
        float yRandom = UnityEngine.Random.Range(-1f, 1f);

        // Normalizing makes the push equal flSpeed whatever the random values, e.g. (0.5, 0.5)
        // becomes about (0.707, 0.707).
        Vector2 direction = new Vector2(xRandom, yRandom).normalized;
        rigidbody2d.AddForce(direction * UIManager.instance.flSpeed);

        if (UnityEngine.Random.Range(0, 2) == 0)        blLR = true;
        else                                            blLR = false;


        Cs_Main.instance.Ball_List.Add(this.gameObject);
        // The list position picks the tint; positions past 5 match no case and keep the all-zero
        // default, so those balls don't recolor enemies.
        index = Cs_Main.instance.Ball_List.IndexOf(this.gameObject);

        switch (index)
        {
            case 0:
                colorTint = new Color(0.1f, -0.05f, -0.05f, 0f);

                break;

            case 1:
                colorTint = new Color(-0.05f, 0.1f, -0.05f, 0f);

                break;

            case 2:
                colorTint = new Color(-0.05f, -0.05f, 0.1f, 0f);

                break;
            case 3:
                colorTint = new Color(0.05f, 0.05f, -0.1f, 0f);

                break;

            case 4:
                colorTint = new Color(0.05f, -0.1f, 0.05f, 0f);

                break;

            case 5:
                colorTint = new Color(-0.1f, 0.05f, 0.05f, 0f);

                break;
        }
    }

    void Update()
    {
        // Turns 5 degrees per frame, so the visible spin rate follows the frame rate.
        if (blLR)       tfImage.Rotate(0f, 0f, -5f);       //회전
        else            tfImage.Rotate(0f, 0f, 5f);        //회전
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
       // Resets speed to flSpeed after every bounce, so collisions never speed the ball up or slow
       // it down.
       rigidbody2d.velocity = rigidbody2d.velocity.normalized * UIManager.instance.flSpeed;

        if(collision.gameObject.tag == "Enemy")
        {
            // The product is truncated to long, e.g. lgDamage 10 with flDamage 1.5 deals 15, and
            // 1.25 would give 12.
            collision.gameObject.transform.parent.GetComponent<EnemyManager>().Minus_HP((long)(lgDamage * UIManager.instance.flDamage));
            // The tint adds up with each hit: a ball at position 0 adds 0.1 red and takes 0.05
            // from green and blue every time.
            collision.gameObject.GetComponent<UISprite>().color = collision.gameObject.GetComponent<UISprite>().color + colorTint;

        }
        if(collision.gameObject.tag == "Ball")
        {
            SoundManager.instance.Sound_Crash();
        }


    }
}
