/*
 * Gives every test class a freshly launched game. The constructor points PlayerPrefs at a new
 * temporary file, registers the scenes and launches, and Dispose deletes the file. Launch puts the
 * scripts' static fields back to the values captured at class load, boots the host and runs one
 * frame. The helpers act only through Host, and each input step is followed by a frame. Parallel
 * runs are off because Host, PlayerPrefs and the static fields are shared by all tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test launches the game as the example does, with its own PlayerPrefs file and the scripts'
/// static state as at a fresh launch.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Host.PrefsFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        Scenes.Register();
        Launch();
    }

    public void Dispose()
    {
        File.Delete(Host.PrefsFile);
    }

    /// <summary>
    /// This is read once, when this class is first used and before any Launch, from every static
    /// field of the game's assembly that is neither const nor readonly. Compiler-generated types,
    /// such as lambda holders, are skipped. Reference-typed fields get back the same object, not a
    /// copy of its state.
    /// </summary>
    static readonly (FieldInfo field, object value)[] launchState = typeof(GameManager).Assembly.GetTypes()
        .Where(t => !t.IsDefined(typeof(CompilerGeneratedAttribute)))
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

    protected static void Launch()
    {
        foreach (var (field, value) in launchState)
        {
            field.SetValue(null, value);
        }
        Host.Boot();
        Host.Frame();
    }

    protected static T Find<T>()
    {
        return Host.Components.OfType<T>().First();
    }

    protected static void Tap(object script, string handler, params object[] args)
    {
        Assert.True(Host.Send(script, handler, args));
        Host.Frame();
    }

    /// <summary>
    /// A contact the physics reports: the script's message with the collider of the object tagged tag.
    /// </summary>
    protected static void Touch<T>(string message, string tag)
    {
        Collider other = GameObject.FindGameObjectWithTag(tag).GetComponent<Collider>();
        // OnCollision messages get a Collision that wraps the collider; trigger messages get the
        // collider itself.
        Tap(Find<T>(), message, message.StartsWith("OnCollision") ? new Collision { collider = other } : other);
    }

    protected static void Swipe(float deltaX)
    {
        // The pointer is pressed at x 0 in one frame and released at deltaX in the next, so a
        // script sees a press, then a release the given distance away.
        Input.mousePosition = new Vector3(0, 0, 0);
        Input.mouseHeld = true;
        Host.Frame();
        Input.mousePosition = new Vector3(deltaX, 0, 0);
        Input.mouseHeld = false;
        Host.Frame();
    }

    protected static void PlayLevel(int number)
    {
        Tap(Find<Sprites>(), "SelectLevel", number);
    }

    protected static GameObject Truck
    {
        get { return GameObject.FindGameObjectWithTag("Vehicle"); }
    }

    protected static string Scene
    {
        get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
    }
}
