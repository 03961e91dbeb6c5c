/*
 * Drives a four-wheel WheelCollider car each frame. The front wheels steer from device tilt, take
 * engine torque and brake. The rear wheels brake when the vertical axis is not positive, and
 * touching a GUI texture applies a hard front brake. Update reads the body velocity into Speed,
 * derives engine RPM from the front wheels and calls ShiftGears to pick a gear. It then sets
 * torque, brakes and engine pitch. Steer and moshe are static, so all instances share them; Start
 * zeroes both.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Vehicle/CarControl")]
public class MycarControl : MonoBehaviour
{
    public WheelCollider Wheel_FL;
    public WheelCollider Wheel_FR;
    public WheelCollider Wheel_RL;
    public WheelCollider Wheel_RR;

    /// <summary>
    /// Indexed by CurrentGear, so CurrentGear must stay within its length.
    /// </summary>
    public float[] GearRatio;
    public int CurrentGear;

    public float EngineTorque;
    public float MaxEngineRPM;
    public float MinEngineRPM;
    private float EngineRPM;

    public float SteerAngle;

    private float motorInput;
    public bool controlsEnabled;

    public Transform COM;

    public float Speed;
    public float maxSpeed;
    public GameObject size1;
    public GameObject StartHiddenObject;
    public GUITexture tormoz;
    [System.NonSerialized]
    public static float Steer;
    [System.NonSerialized]
    public static float moshe;
    public float speed;

    /// <summary>
    /// Any values serialized on the component replace these defaults.
    /// </summary>
    public MycarControl()
    {
        EngineTorque = 600f;
        MaxEngineRPM = 3000f;
        MinEngineRPM = 1000f;
        SteerAngle = 10;
        maxSpeed = 150;
        speed = 10f;
    }

    public virtual void Start()
    {
        StartHiddenObject.active = false;
        gameObject.tag = "Iam";
        // Overrides any inspector or constructor value, so the torque cutoff is 18 km/h.
        maxSpeed = 18;
        Time.timeScale = 1;
        Steer = 0;
        moshe = 0;
        // COM's local position is scaled per axis by the car's local scale, e.g. z 0.5 at scale 2
        // gives 1.
        rigidbody.centerOfMass = new Vector3(COM.localPosition.x * transform.localScale.x, COM.localPosition.y * transform.localScale.y, COM.localPosition.z * transform.localScale.z);
    }

    public virtual void Update()
    {
        tormoz.guiTexture.color = Color.grey;
        Wheel_FL.brakeTorque = 0;
        Wheel_FR.brakeTorque = 0;
        rigidbody.mass = 1650;
        Steer = Input.acceleration.x * 1.5f;
        // These checks use last frame's Speed; between 0.5 and 1, size1 keeps its previous state.
        if (!(Speed > 0.5f))
            size1.active = true;
        if (!(Speed < 1))
            size1.active = false;
        // Metres per second times 3.6 gives km/h.
        Speed = rigidbody.velocity.magnitude * 3.6f;
        // Drag grows with speed, e.g. 20 m/s gives 0.2.
        rigidbody.drag = rigidbody.velocity.magnitude / 100;
        // E.g. front wheels at 500 and 700 rpm with ratio 3 give 1800.
        EngineRPM = (Wheel_FL.rpm + Wheel_FR.rpm) / 2 * GearRatio[CurrentGear];
        ShiftGears();
        motorInput = Input.GetAxis("Vertical");
        // Pitch runs from 1 at rest up to the cap of 2 at MaxEngineRPM or above.
        audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1f;
        if (!(audio.pitch <= 2f))
            audio.pitch = 2f;
        if (controlsEnabled)
        {
            Wheel_FL.steerAngle = SteerAngle * Steer;
            Wheel_FR.steerAngle = SteerAngle * Steer;
            // Above maxSpeed the front wheels coast. Otherwise torque is divided by the gear ratio
            // and scaled by moshe, so it stays zero while moshe is zero.
            if (!(Speed <= maxSpeed))
            {
                Wheel_FL.motorTorque = 0;
                Wheel_FR.motorTorque = 0;
            }
            else
            {
                Wheel_FL.motorTorque = EngineTorque / GearRatio[CurrentGear] * moshe;
                Wheel_FR.motorTorque = EngineTorque / GearRatio[CurrentGear] * moshe;
            }
            if (Input.GetButton("Jump"))
            {
                Wheel_FL.brakeTorque = 100;
                Wheel_FR.brakeTorque = 100;
            }
            if (Input.GetButtonUp("Jump"))
            {
                Wheel_FL.brakeTorque = 0;
                Wheel_FR.brakeTorque = 0;
            }
        }
        // The rear wheels keep a light brake while the vertical axis is zero or negative, and
        // release it only when it is positive.
        if (!(motorInput > 0))
        {
            Wheel_RL.brakeTorque = 30;
            Wheel_RR.brakeTorque = 30;
        }
        else if (!(motorInput < 0))
        {
            Wheel_RL.brakeTorque = 0;
            Wheel_RR.brakeTorque = 0;
        }
        if (Input.touches.Length <= 0)
            return;
        // A touch on tormoz turns it green, drops mass to 50 and sets a 350 front brake; the top
        // of the next Update resets all three.
        for (int i = 0; i < Input.touchCount; i++)
            if (tormoz.guiTexture.HitTest(Input.GetTouch(i).position))
            {
                tormoz.guiTexture.color = Color.green;
                rigidbody.mass = 50;
                Wheel_FL.brakeTorque = 350;
                Wheel_FR.brakeTorque = 350;
            }
    }

    public virtual void ShiftGears()
    {
        int newGear;
        // Takes the lowest gear whose ratio times Wheel_FL rpm is below MaxEngineRPM, or keeps the
        // gear if none qualifies. E.g. ratios {4,2,1} at 800 rpm give 3200, then 1600, so gear 1.
        if (EngineRPM >= MaxEngineRPM)
        {
            newGear = CurrentGear;
            for (int i = 0; i < GearRatio.Length; i++)
            {
                if (Wheel_FL.rpm * GearRatio[i] < MaxEngineRPM)
                {
                    newGear = i;
                    break;
                }
            }
            CurrentGear = newGear;
        }
        // This uses the EngineRPM read before the call and takes the highest gear whose product
        // exceeds MinEngineRPM.
        if (EngineRPM <= MinEngineRPM)
        {
            newGear = CurrentGear;
            for (int j = GearRatio.Length - 1; j >= 0; j--)
            {
                if (Wheel_FL.rpm * GearRatio[j] > MinEngineRPM)
                {
                    newGear = j;
                    break;
                }
            }
            CurrentGear = newGear;
        }
    }
}
