/*
 * Sets up a scene by hand and runs it without an engine loop. StartMain adds the managers,
 * BuildEnemy and StartBall make an enemy and two balls, and SendMessage calls stand in for the
 * engine's Update and collision callbacks. StartMain must run first, because the other helpers and
 * Tap rely on the singletons its components set in Awake. The run spins the balls, makes them
 * collide and buys all three buffs. It then hits the enemy until it falls and moves the clock on
 * by the buff time.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: lays out the scene, plays the engine's and NGUI's part and prints what follows.
/// </summary>
public static class Program {

    public static void Main() {
        StartMain("rwd", "int");
        GameObject body = BuildEnemy(100, 50);
        EnemyManager enemy = body.transform.parent.GetComponent<EnemyManager>();
        Cs_Ball[] balls = { StartBall(15), StartBall(15) };
        foreach (Cs_Ball ball in balls) {
            ball.gameObject.SendMessage("Update");
            Vector2 velocity = ball.rigidbody2d.velocity;
            Console.WriteLine($"ball: velocity ({velocity.x:0}, {velocity.y:0}), speed {velocity.magnitude:0}, spin {ball.tfImage.eulerAngles.z}");
        }
        Hit(balls[0], balls[1].gameObject);

        foreach (string stButton in new[] { "Btn_Buff_Gold", "Btn_Buff_Speed", "Btn_Buff_Damage" }) Tap(stButton);
        PrintRates();
        // Ends only once Minus_HP sets the enemy object inactive, which it does when HP reaches
        // zero or below.
        while (enemy.gameObject.activeSelf) {
            Hit(balls[0], body);
            Color color = body.GetComponent<UISprite>().color;
            Console.WriteLine($"enemy: HP {enemy.lgHP}, colour ({color.r:0.##}, {color.g:0.##}, {color.b:0.##})");
        }
        // Pay is lgGold times the gold rate, cut to a whole number: with the gold buff active, 50
        // × 2 gives 100.
        Console.WriteLine("enemy fell, paying " + UIManager.instance.lgGold + " gold");
        // Moving the clock on by exactly the buff time wakes each buff's wait, so the second print
        // shows the base rates again.
        MonoBehaviour.Tick(UIManager.instance.flBuffTime);
        PrintRates();
    }

    static void PrintRates() {
        UIManager ui = UIManager.instance;
        Console.WriteLine($"speed {ui.flSpeed}, damage {ui.flDamage}, gold rate {ui.flGold}, gold {ui.lgGold}");
    }

    public static void StartMain(string stRwd, string stInt) {
        GameObject main = new GameObject("Main");
        main.AddComponent<Cs_Main>();
        main.AddComponent<UIManager>();
        main.AddComponent<SoundManager>().asCrash = new GameObject("crash").AddComponent<AudioSource>();
        AdManager ads = main.AddComponent<AdManager>();
        ads.stId_And_App = "app"; ads.stId_And_Ban = "ban"; ads.stId_And_Int = stInt; ads.stId_And_Rwd = stRwd;
        // Start is sent only after every component is added, so each one can use the singletons
        // the others set in Awake.
        main.SendMessage("Start");
    }

    public static GameObject BuildEnemy(long lgHP, long lgGold) {
        EnemyManager enemy = new GameObject("Enemy").AddComponent<EnemyManager>();
        enemy.lgHP = lgHP;
        enemy.lgGold = lgGold;
        GameObject body = new GameObject("Body") { tag = "Enemy" };
        body.transform.parent = enemy.gameObject.transform;
        body.AddComponent<UISprite>();
        return body;
    }

    public static Cs_Ball StartBall(long lgDamage) {
        GameObject goBall = new GameObject("Ball") { tag = "Ball" };
        Cs_Ball ball = goBall.AddComponent<Cs_Ball>();
        ball.rigidbody2d = goBall.AddComponent<Rigidbody2D>();
        ball.tfImage = new GameObject("Image").transform;
        ball.tfImage.parent = goBall.transform;
        ball.lgDamage = lgDamage;
        goBall.SendMessage("Start");
        return ball;
    }

    public static void Hit(Cs_Ball ball, GameObject other) {
        ball.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other });
    }

    public static void Tap(string stButton) {
        // The button object carries the button's name, which tells the reward handler which buff
        // to grant.
        UIButton.current = new GameObject(stButton).AddComponent<UIButton>();
        AdManager.instance.ShowRewardviewAd();
    }
}
