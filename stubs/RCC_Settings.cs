// Stand-in for RCC_Settings, the settings asset of the car-controller package the scripts came with:
// the five flags they read and set, at the asset's usual values.
public class RCC_Settings
{
    public static RCC_Settings Instance { get; internal set; } = new RCC_Settings();

    public bool runEngineAtAwake = true;
    public bool autoReverse = true;
    public bool useAutomaticGear = true;
    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}
