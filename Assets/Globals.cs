/*
 * Keeps game-wide scores, power and par as public static fields, so every script shares one copy
 * without needing an instance.
 */
using System;
using UnityEngine;

[Serializable]
public partial class Globals : MonoBehaviour {
    public static int Power;
    public static int PowerRight;
    public static int PowerSet;
    public static int PowerSetRight;
    public static int Player1Score;
    public static int Player2Score;
    public static int RunningScore;
    public static int HolePassed;
    public static int MoveMan;
    public static int Out;
    public static int ChangeFollow;
    public static string Par;

    public Globals() {
    }

    /// <summary>
    /// Runs once before the class is first used; all other static fields keep their default of
    /// zero, and Par would otherwise be null.
    /// </summary>
    static Globals() {
        Power = 200;
        PowerRight = 200;
        Par = "3";
    }

    public virtual void Main() {
    }
}
