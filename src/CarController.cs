using UnityEngine;

/// <summary>
/// Runs the truck every frame: filters the inputs, sets the engine rpm from the throttle, reads the
/// body's velocity and drives the engine sound. Disabled, it does none of that.
/// </summary>
public class CarController : MonoBehaviour
{
    public Inputs inputs = new Inputs();
    public Engine engine = new Engine();
    public Sound sound = new Sound();
    [HideInInspector] public Vector3 velocity;
    private Rigidbody rb;

    [System.Serializable]
    public class Engine
    {
        public AudioSource sound;
        public float currentRpm;
        public float minRpm = 800f;
        public float maxRpm = 7000f;
        public bool hasTurbine;
        public Turbine turbine = new Turbine();
    }

    [System.Serializable]
    public class Turbine
    {
        public AudioSource sound;
        public float rpm;
        public float maxRpm = 30000f;
    }

    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void Update()
    {
        inputs.Main(this);

        engine.currentRpm = Mathf.Lerp(engine.minRpm, engine.maxRpm, inputs._gasInput);
        engine.turbine.rpm = Mathf.Lerp(0f, engine.turbine.maxRpm, inputs._gasInput);
        velocity = rb.velocity;

        sound.Main(this);
    }
}
