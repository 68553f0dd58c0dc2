// Stand-in for the car-controller package's settings asset: only the two steering flags that the
// scripts set.
public class RCC_Settings
{
    static RCC_Settings instance;
    public static RCC_Settings Instance{get{if (instance == null) instance = new RCC_Settings(); return instance;}}

    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
}
