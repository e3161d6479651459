// Stand-in for the car-controller package (RCC_*), written from the scripts' calls: the fields they set and read
// on the car, its wheels, its camera, the touch controls and the shared settings. No vehicle physics: the engine
// can be started and the car righted; the rest holds what it is given.
using System.Collections.Generic;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool engineRunning;
    public float engineRPM;
    public float maxEngineRPM = 7000;
    public float speed;
    public bool semiAutomaticGear;
    public bool repairNow;
    public bool sleepingRigid;
    public AudioClip engineClipOn, engineClipOff, engineClipIdle;
    public Transform FrontLeftWheelTransform, FrontRightWheelTransform, RearLeftWheelTransform, RearRightWheelTransform;
    public RCC_WheelCollider FrontLeftWheelCollider, FrontRightWheelCollider, RearLeftWheelCollider, RearRightWheelCollider;

    public void StartEngine() => engineRunning = true;

    // Rights the car: no roll or pitch, its heading kept.
    public void ResetCar()
    {
        var angles = transform.eulerAngles;
        angles.x = 0;
        angles.z = 0;
        transform.eulerAngles = angles;
    }

    // Nothing to play, tune or drive without the package's sound and physics.
    public void SetAudioClipsofCar() { }
    public void SetBehvaoirAgain() { }
    public void SetWheelAgain() { }
}

public class RCC_WheelCollider : MonoBehaviour
{
    public WheelCollider wheelCollider;
    public float camber;
    public List<ParticleSystem> allWheelParticles = new List<ParticleSystem>();
}

public class RCC_Camera : MonoBehaviour
{
    public RCC_CarControllerV3 playerCar;
}

public class RCC_UIController : MonoBehaviour
{
    public bool pressing;
}

public class RCC_Settings
{
    public enum BehaviorType { Drift, Custom, SemiArcade, Fun }

    public static RCC_Settings instance { get; } = new RCC_Settings();
    public bool useAccelerometerForSteering;
    public bool useSteeringWheelForSteering;
    public BehaviorType behaviorType;
}
