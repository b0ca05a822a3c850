using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's hand on the stand-in: runs frames, moves each body by its velocity, presses keys, delivers
/// contacts and prints each scene it enters.
/// </summary>
public static class Host
{
    public const float FrameTime = 0.05f;

    // Where the scenes entered are printed; null prints nothing.
    public static TextWriter Screen;

    public static void Begin(string scene)
    {
        Engine.Begin(scene);
        Announce();
    }

    public static void Run(int frames = 1)
    {
        for (int i = 0; i < frames; i++)
        {
            string scene = Engine.activeScene;
            Engine.Frame(FrameTime);
            foreach (Rigidbody2D body in Engine.Objects().Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.transform.position = body.transform.position + (Vector3)(body.velocity * FrameTime);
            }
            if (Engine.activeScene != scene)
            {
                Announce();
            }
        }
    }

    public static void RunSeconds(float seconds)
    {
        Run((int)System.Math.Ceiling(seconds / FrameTime - 0.001f));
    }

    // Down for one frame, then released.
    public static void Tap(KeyCode key)
    {
        Input.Press(key);
        Run();
        Input.Release(key);
    }

    // A contact as the physics would report it: the message on the object touched, with the other's collider.
    public static void Touch(GameObject touched, GameObject other, string message = "OnTriggerEnter2D")
    {
        touched.SendMessage(message, other.GetComponent<Collider2D>(), SendMessageOptions.DontRequireReceiver);
    }

    // F pressed while the player stays in the door.
    public static void PressF(GameObject door)
    {
        Input.Press(KeyCode.F);
        Touch(door, GameObject.Find("Player"), "OnTriggerStay2D");
        Run();
        Input.Release(KeyCode.F);
    }

    // A collision as the physics would report it.
    public static void Collide(GameObject touched, GameObject other)
    {
        touched.SendMessage("OnCollisionEnter2D", new Collision2D(other), SendMessageOptions.DontRequireReceiver);
    }

    public static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static void Say(string line)
    {
        Screen?.WriteLine(line);
    }

    static void Announce()
    {
        Say("== " + Engine.activeScene + " ==");
    }
}
