using UnityEngine;

/// <summary>
/// All player inputs are sent from this class. All other RCC scripts are taking values from this class. Inputs are sending from Keyboard, touch buttons, gamepad, steering wheel..
/// </summary>
[System.Serializable]
public class Inputs {

    [HideInInspector] public float xAxis;		// Steer input.
    [HideInInspector] public float yAxis;		// Throttle (W) and brake/reverse (S) input.
    [HideInInspector] public float direction = 0f;	// If gasInput > 0 direction = 1 (-1 when reverse is set), if gasInput == 0 direction = 0

    public bool reverse = false;			// If true, throttle input sets the direction to backwards.

    [HideInInspector] public float gasInput = 0f;		// Return 0 - 1 (0 = no input, 1 = throttle), This one is filtered.
    [HideInInspector] public float brakeInput = 0f;		// Return 0 - 1 (0 = no input, 1 = brake), This one is filtered.

    [HideInInspector] public float steerInput = 0f;		// Steer input.
    [HideInInspector] public float clutchInput = 0f;		// Clutch input.
    [HideInInspector] public float boostInput = 1f;		// Boost input. This one is using for TURBO.
    [HideInInspector] public float handbrakeInput = 0f;	// Handbrake input.
    public float fuelInput = 1f;		// fuelTank Input. If value is zero, engine isn't working.
    [HideInInspector] public bool cutGas = false;
    [HideInInspector] public float idleInput = 0f;          // if true, RPM goes do nominal idle RPM.
    public bool engineRunning = false;  // if true, the engine is runnning.
    public bool canControl = true;				// If true, player can control racing car.


    /// <summary>
    /// Method copied from RCC_Settings.
    /// </summary>
    RCC_Settings RCCSettings { get { return RCC_Settings.Instance; } }

    /// <summary>
    /// method copied from RCC_Settings.
    /// </summary>
    public bool runEngineAtAwake { get { return RCCSettings.runEngineAtAwake; } }

    /// <summary>
    /// //method copied from RCC_Settings->autoReverse.
    /// </summary>
    public bool autoReverse { get { return RCCSettings.autoReverse; } }

    /// <summary>
    /// method copied from RCC_Settings->useAutomaticGear.
    /// </summary>
    public bool automaticGear { get { return RCCSettings.useAutomaticGear; } }

    public bool semiAutomaticGear = false;		// If true, gear doesn't change without user input.
    bool canGoReverseNow = false;				// If true, racing car is slow enough to go backwards. 
    public bool changingGear = false; 			// If true, transmission is changing gear.

    public bool automaticClutch = true;			// If true, the clutch is handled automatically.

    bool engineStarting = false;				// Engine starting sounds will be played.

    /// <summary>
    /// Direction follows gas only: 1 forward, -1 when reverse is set, 0 at zero gas; negative gas
    /// leaves it unchanged.
    /// </summary>
    public void Main(CarController controller)
    {
        if (reverse == false)
        {
            if (gasInput > 0)
                direction = 1;
            else if (gasInput == 0)
                direction = 0;
        }
        else
        {
            if (gasInput > 0)
                direction = -1;
            else if (gasInput == 0)
                direction = 0;
            Debug.Log(direction);
        }
    }
    internal float _gasInput
    {
        get
        {
            // At or below a quarter of fuelInput, throttle is cut regardless of pedals.
            if (this.fuelInput <= 0.25f)
            {
                return 0f;
            }
            // Manual or semi-automatic: throttle is the gas pedal, zeroed while changing gear or
            // when cutGas is set.
            if (!this.automaticGear || this.semiAutomaticGear)
            {
                if (!this.changingGear && !this.cutGas)
                {
                    return Mathf.Clamp01(this.gasInput);
                }
                return 0f;
            }
            else
            {
                if (!this.changingGear && !this.cutGas)
                {
                    // Automatic: unless moving forward, the brake pedal becomes throttle, matching
                    // the swap in _brakeInput.
                    if (this.direction == 1f)
                    {
                        return Mathf.Clamp01(this.gasInput);
                    }
                    return Mathf.Clamp01(this.brakeInput);
                }
                return 0f;
            }
        }
        // Writes the raw field; fuel, gear and direction filtering applies only when read.
        set
        {
            this.gasInput = value;
        }
    }
    internal float _brakeInput
    {
        get
        {
            // Manual or semi-automatic: brake is the brake pedal, unaffected by cutGas.
            if (!this.automaticGear || this.semiAutomaticGear)
            {
                return Mathf.Clamp01(this.brakeInput);
            }
            if (!this.cutGas)
            {
                // Automatic: unless direction is 1, gas acts as brake; cutGas zeroes braking too.
                if (this.direction == 1f)
                {
                    return Mathf.Clamp01(this.brakeInput);
                }
                return Mathf.Clamp01(this.gasInput);
            }
            return 0f;
        }
        set
        {
            this.brakeInput = value;
        }
    }
}
