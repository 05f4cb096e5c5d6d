// Stand-in for the Unity engine, which is the host and is not rebuilt: the values and components the
// scripts call, each doing its plain work (no physics simulation, no rendering, no sound).
namespace UnityEngine {
    public struct Vector2 {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3 {
        public float x, y, z;
        public static Vector3 forward => new Vector3(0, 0, 1);
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + -b;
        public static Vector3 operator -(Vector3 a) => a * -1;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    /// <summary>Only the z rotation the 2D scripts need, kept as Euler angles.</summary>
    public struct Quaternion {
        public Vector3 eulerAngles;
    }

    public static class Mathf {
        public static float Abs(float f) => Math.Abs(f);

        /// <summary>A critically damped spring toward target over Time.deltaTime; the velocity is kept by ref.</summary>
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime) {
            float w = 2 / smoothTime, t = Time.deltaTime, x = current - target;
            float k = (currentVelocity + w * x) * t, fade = (float)Math.Exp(-w * t);
            currentVelocity = (currentVelocity - w * k) * fade;
            return target + (x + k) * fade;
        }
    }

    public static class Screen {
        public static int width = 800, height = 480;
    }

    /// <summary>An orthographic camera.</summary>
    public class Camera : Behaviour {
        public float orthographicSize = 5;
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 p) {
            float unit = 2 * orthographicSize / Screen.height;
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }
    }

    /// <summary>Holds a velocity; the host reports where bodies come to rest.</summary>
    public class Rigidbody2D : Component {
        public Vector2 velocity;
        public float gravityScale = 1;

        public void AddRelativeForce(Vector2 force) {
            double a = transform.rotation.eulerAngles.z * Math.PI / 180;
            velocity.x += (float)(force.x * Math.Cos(a) - force.y * Math.Sin(a));
            velocity.y += (float)(force.x * Math.Sin(a) + force.y * Math.Cos(a));
        }
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }

    public class Collision2D {
        public GameObject gameObject;
    }

    public class Animator : Behaviour {
        public string state;
        public void Play(string stateName) { state = stateName; Console.WriteLine("animation " + stateName); }
    }

    public class AudioSource : Behaviour {
        public bool isPlaying;
        public void Play() { isPlaying = true; Console.WriteLine("sound on " + gameObject.name); }
    }
}

namespace UnityEngine.UI {
    public class Text : Behaviour {
        public string text;
    }
}
