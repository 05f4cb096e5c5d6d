using System;
using UnityEngine;

[Serializable]
public partial class Globals : MonoBehaviour {
    public Globals() {
    }

    /// <summary>
    /// Static fields get these defaults once, before any Globals use.
    /// </summary>
    static Globals() {
        Power = 200;
        PowerRight = 200;
        // Par is kept as a string, not a number.
        Par = "3";
    }

    public virtual void Main() {
    }
}
