/*
 * Drives the player car each frame from flags shared on Controller: turbo sets the engine pitch
 * and a squared-speed cap, front-wheel motor torque holds that cap, and a braking ramp with a
 * rotation reset runs while crashed, collecting a passenger or after time runs out. Pickup
 * handlers play a rising four-step chime, spawn an effect and a floating message at the car, and
 * add to moneyPitchCount so that Update can reset the chime once pickups stop. Crash runs as a
 * coroutine that marks Controller.crashed once and, a second later, spawns the score table guarded
 * by GamePlayController.scoreTable. TimesUp sets Controller.timesUp, which Update then reads.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Player : MonoBehaviour
{
    [NonSerialized]
    public static int crashedTimes = 1;
    public WheelCollider FrontLeftWheel;
    public WheelCollider FrontRightWheel;
    public WheelCollider BackLeftWheel;
    public WheelCollider BackRightWheel;
    public float speed = 200;
    public int acceleration = 200;
    public AudioClip crash;
    public AudioClip ouch;
    /// <summary>
    /// Index 1 to 4 of the next chime clip; each pickup plays the current clip and then steps the
    /// index up, capping at 4.
    /// </summary>
    public int moneyAddPitch = 1;
    /// <summary>
    /// Decaying counter: each pickup adds 10 and Update removes 30 per second, resetting
    /// moneyAddPitch to 1 on the frame the counter drops below 1.
    /// </summary>
    public float moneyPitchCount = 1;
    public AudioClip moneyAdd01;
    public AudioClip moneyAdd02;
    public AudioClip moneyAdd03;
    public AudioClip moneyAdd04;
    public AudioClip timesSound;
    public AudioClip carSkid;
    public GameObject scoreTable;
    public GameObject timeController;
    public AudioClip magnetSound;
    public GameObject moneyEffect;
    public GameObject messageMoneySmall;
    public GameObject messageMoneyMedium;
    public GameObject messageMoneyBig;
    public GameObject messageTimeAdd30;
    public GameObject messageTimesUp;
    public GameObject playerObject;
    public GameObject cameraPoint;
    public float zPositionWhenCrashed = 1f;

    /// <summary>
    /// Looks up scene objects by name; GameObject.Find returns null if none matches, and Crash
    /// later sends a message through cameraPoint.
    /// </summary>
    public virtual void Start()
    {
        transform.name = "Player";
        playerObject = GameObject.Find("PlayerObject");
        cameraPoint = GameObject.Find("CameraPoint");
    }

    public virtual void Update()
    {
        // Engine pitch climbs 0.3 per second under turbo; the test runs before the add, so the
        // pitch can pass 1.6 by one frame's step before it stops.
        if (Controller.turbo && !Controller.gettingPassenger && !Controller.crashed && !Controller.timesUp)
        {
            if (!(GetComponent<AudioSource>().pitch > 1.6f))
            {
                GetComponent<AudioSource>().pitch = GetComponent<AudioSource>().pitch + 0.3f * Time.deltaTime;
            }
        }
        // Without turbo the pitch sinks back toward 1 the same way and the cap drops to 100; with
        // turbo the cap is 400 unless crashed, in which case the last cap is kept.
        if (!Controller.turbo)
        {
            if (!(GetComponent<AudioSource>().pitch < 1))
            {
                GetComponent<AudioSource>().pitch = GetComponent<AudioSource>().pitch - 0.3f * Time.deltaTime;
            }
            Controller.maxSpeed = 100;
        }
        else if (!Controller.crashed)
        {
            Controller.maxSpeed = 400;
        }
        // sqrMagnitude is squared speed, so the caps of 100 and 400 match 10 and 20 units per
        // second.
        speed = GetComponent<Rigidbody>().velocity.sqrMagnitude;
        if (!Controller.crashed)
        {
            // Controller.speed freezes at its last value once crashed.
            Controller.speed = speed;
        }
        // Only the front wheels are driven: above the cap they get -200 torque to slow down,
        // otherwise +200 unless crashed.
        if (speed > Controller.maxSpeed)
        {
            FrontLeftWheel.motorTorque = -200;
            FrontRightWheel.motorTorque = -200;
        }
        else if (!Controller.crashed)
        {
            FrontLeftWheel.motorTorque = 200;
            FrontRightWheel.motorTorque = 200;
        }
        // The condition reduces to gettingPassenger or crashed. Each wheel's brake torque ramps up
        // 800 per second until it reaches 40000, which takes 50 seconds from zero, and drive
        // torque is cut. The rotation's quaternion x, y and z components are zeroed one at a time,
        // each written back before the next is read.
        if (Controller.gettingPassenger && !Controller.crashed || Controller.crashed)
        {
            if (!(BackLeftWheel.brakeTorque >= 40000))
            {
                BackLeftWheel.brakeTorque = BackLeftWheel.brakeTorque + 800 * Time.deltaTime;
            }
            if (!(BackRightWheel.brakeTorque >= 40000))
            {
                BackRightWheel.brakeTorque = BackRightWheel.brakeTorque + 800 * Time.deltaTime;
            }
            if (!(FrontLeftWheel.brakeTorque >= 40000))
            {
                FrontLeftWheel.brakeTorque = FrontLeftWheel.brakeTorque + 800 * Time.deltaTime;
            }
            if (!(FrontRightWheel.brakeTorque >= 40000))
            {
                FrontRightWheel.brakeTorque = FrontRightWheel.brakeTorque + 800 * Time.deltaTime;
            }
            FrontLeftWheel.motorTorque = 0;
            FrontRightWheel.motorTorque = 0;
            Quaternion rotationX = transform.rotation;
            rotationX.x = 0;
            transform.rotation = rotationX;
            Quaternion rotationY = transform.rotation;
            rotationY.y = 0;
            transform.rotation = rotationY;
            Quaternion rotationZ = transform.rotation;
            rotationZ.z = 0;
            transform.rotation = rotationZ;
        }
        else if (!Controller.timesUp)
        {
            BackLeftWheel.brakeTorque = 0;
            BackRightWheel.brakeTorque = 0;
            FrontLeftWheel.brakeTorque = 0;
            FrontRightWheel.brakeTorque = 0;
        }
        // Runs the same ramp separately for time-up; when crashed and time-up hold together both
        // blocks add, so the brakes rise 1600 per second.
        if (Controller.timesUp)
        {
            if (!(BackLeftWheel.brakeTorque >= 40000))
            {
                BackLeftWheel.brakeTorque = BackLeftWheel.brakeTorque + 800 * Time.deltaTime;
            }
            if (!(BackRightWheel.brakeTorque >= 40000))
            {
                BackRightWheel.brakeTorque = BackRightWheel.brakeTorque + 800 * Time.deltaTime;
            }
            if (!(FrontLeftWheel.brakeTorque >= 40000))
            {
                FrontLeftWheel.brakeTorque = FrontLeftWheel.brakeTorque + 800 * Time.deltaTime;
            }
            if (!(FrontRightWheel.brakeTorque >= 40000))
            {
                FrontRightWheel.brakeTorque = FrontRightWheel.brakeTorque + 800 * Time.deltaTime;
            }
            FrontLeftWheel.motorTorque = 0;
            FrontRightWheel.motorTorque = 0;
            Quaternion rotationX = transform.rotation;
            rotationX.x = 0;
            transform.rotation = rotationX;
            Quaternion rotationY = transform.rotation;
            rotationY.y = 0;
            transform.rotation = rotationY;
            Quaternion rotationZ = transform.rotation;
            rotationZ.z = 0;
            transform.rotation = rotationZ;
        }
        // Runs only while the counter is above 1. Example: one pickup from 1 gives 11, which falls
        // under 1 after about a third of a second and resets the chime; the counter then stays
        // just below 1 until the next pickup adds 10.
        if (!(moneyPitchCount <= 1))
        {
            if (!(moneyPitchCount <= -1))
            {
                moneyPitchCount -= 30 * Time.deltaTime;
            }
            if (!(moneyPitchCount >= 1))
            {
                moneyAddPitch = 1;
            }
        }
    }

    /// <summary>
    /// As an iterator this does nothing unless it is run as a coroutine. The crashed check lets
    /// only the first call act; the score table appears after one second, and only if
    /// GamePlayController.scoreTable is still false, which this then sets to true.
    /// </summary>
    public virtual IEnumerator Crash()
    {
        if (!Controller.crashed)
        {
            Controller.crashed = true;
            audio.PlayOneShot(crash);
            cameraPoint.SendMessage("Crashed", SendMessageOptions.DontRequireReceiver);
            yield return new WaitForSeconds(1);
            // Stops the AudioSource once the crash sound has had one second to play.
            audio.Stop();
            if (!GamePlayController.scoreTable)
            {
                GamePlayController.scoreTable = true;
                GameObject scoreTableInstance = (GameObject)Instantiate(scoreTable);
                scoreTableInstance.SendMessage("Crashed", SendMessageOptions.DontRequireReceiver);
            }
        }

        yield break;
    }

    /// <summary>
    /// The chime is chosen before the step, so successive pickups play clips 01, 02, 03, 04, 04 and
    /// so on until Update resets the index. Medium and Big differ from this method only in which
    /// message prefab they spawn.
    /// </summary>
    public virtual void MoneyAddSmall()
    {
        if (moneyAddPitch == 1)
        {
            audio.PlayOneShot(moneyAdd01);
        }
        if (moneyAddPitch == 2)
        {
            audio.PlayOneShot(moneyAdd02);
        }
        if (moneyAddPitch == 3)
        {
            audio.PlayOneShot(moneyAdd03);
        }
        if (moneyAddPitch == 4)
        {
            audio.PlayOneShot(moneyAdd04);
        }
        if (moneyAddPitch < 4)
        {
            moneyAddPitch++;
        }
        moneyPitchCount += 10;
        // Each axis is copied from the car in turn, placing the effect at the car's position plus
        // 2 on z; the effect is left unparented, so it stays where it spawned.
        GameObject money = (GameObject)Instantiate(moneyEffect);
        GameObject textFloatingInstance;
        Vector3 moneyPosition = money.transform.position;
        moneyPosition.x = transform.position.x;
        money.transform.position = moneyPosition;
        moneyPosition = money.transform.position;
        moneyPosition.y = transform.position.y;
        money.transform.position = moneyPosition;
        moneyPosition = money.transform.position;
        moneyPosition.z = transform.position.z + 2;
        money.transform.position = moneyPosition;
        textFloatingInstance = (GameObject)Instantiate(messageMoneySmall);
        // Parenting the message to the car makes it follow the car; its world position is then set
        // to the car's position plus 2 on z.
        textFloatingInstance.transform.parent = transform;
        Vector3 textPosition = textFloatingInstance.transform.position;
        textPosition.x = transform.position.x;
        textFloatingInstance.transform.position = textPosition;
        textPosition = textFloatingInstance.transform.position;
        textPosition.y = transform.position.y;
        textFloatingInstance.transform.position = textPosition;
        textPosition = textFloatingInstance.transform.position;
        textPosition.z = transform.position.z + 2;
        textFloatingInstance.transform.position = textPosition;
    }

    public virtual void MoneyAddMedium()
    {
        if (moneyAddPitch == 1)
        {
            audio.PlayOneShot(moneyAdd01);
        }
        if (moneyAddPitch == 2)
        {
            audio.PlayOneShot(moneyAdd02);
        }
        if (moneyAddPitch == 3)
        {
            audio.PlayOneShot(moneyAdd03);
        }
        if (moneyAddPitch == 4)
        {
            audio.PlayOneShot(moneyAdd04);
        }
        if (moneyAddPitch < 4)
        {
            moneyAddPitch++;
        }
        moneyPitchCount += 10;
        GameObject money = (GameObject)Instantiate(moneyEffect);
        GameObject textFloatingInstance;
        Vector3 moneyPosition = money.transform.position;
        moneyPosition.x = transform.position.x;
        money.transform.position = moneyPosition;
        moneyPosition = money.transform.position;
        moneyPosition.y = transform.position.y;
        money.transform.position = moneyPosition;
        moneyPosition = money.transform.position;
        moneyPosition.z = transform.position.z + 2;
        money.transform.position = moneyPosition;
        textFloatingInstance = (GameObject)Instantiate(messageMoneyMedium);
        textFloatingInstance.transform.parent = transform;
        Vector3 textPosition = textFloatingInstance.transform.position;
        textPosition.x = transform.position.x;
        textFloatingInstance.transform.position = textPosition;
        textPosition = textFloatingInstance.transform.position;
        textPosition.y = transform.position.y;
        textFloatingInstance.transform.position = textPosition;
        textPosition = textFloatingInstance.transform.position;
        textPosition.z = transform.position.z + 2;
        textFloatingInstance.transform.position = textPosition;
    }

    public virtual void MoneyAddBig()
    {
        if (moneyAddPitch == 1)
        {
            audio.PlayOneShot(moneyAdd01);
        }
        if (moneyAddPitch == 2)
        {
            audio.PlayOneShot(moneyAdd02);
        }
        if (moneyAddPitch == 3)
        {
            audio.PlayOneShot(moneyAdd03);
        }
        if (moneyAddPitch == 4)
        {
            audio.PlayOneShot(moneyAdd04);
        }
        if (moneyAddPitch < 4)
        {
            moneyAddPitch++;
        }
        moneyPitchCount += 10;
        GameObject money = (GameObject)Instantiate(moneyEffect);
        GameObject textFloatingInstance;
        Vector3 moneyPosition = money.transform.position;
        moneyPosition.x = transform.position.x;
        money.transform.position = moneyPosition;
        moneyPosition = money.transform.position;
        moneyPosition.y = transform.position.y;
        money.transform.position = moneyPosition;
        moneyPosition = money.transform.position;
        moneyPosition.z = transform.position.z + 2;
        money.transform.position = moneyPosition;
        textFloatingInstance = (GameObject)Instantiate(messageMoneyBig);
        textFloatingInstance.transform.parent = transform;
        Vector3 textPosition = textFloatingInstance.transform.position;
        textPosition.x = transform.position.x;
        textFloatingInstance.transform.position = textPosition;
        textPosition = textFloatingInstance.transform.position;
        textPosition.y = transform.position.y;
        textFloatingInstance.transform.position = textPosition;
        textPosition = textFloatingInstance.transform.position;
        textPosition.z = transform.position.z + 2;
        textFloatingInstance.transform.position = textPosition;
    }

    /// <summary>
    /// Spawns the same effect at the same offset as the money handlers, with the time message, but
    /// plays timesSound and leaves the chime index and counter alone.
    /// </summary>
    public virtual void AddTime30()
    {
        audio.PlayOneShot(timesSound);
        GameObject money = (GameObject)Instantiate(moneyEffect);
        GameObject textFloatingInstance;
        Vector3 moneyPosition = money.transform.position;
        moneyPosition.x = transform.position.x;
        money.transform.position = moneyPosition;
        moneyPosition = money.transform.position;
        moneyPosition.y = transform.position.y;
        money.transform.position = moneyPosition;
        moneyPosition = money.transform.position;
        moneyPosition.z = transform.position.z + 2;
        money.transform.position = moneyPosition;
        textFloatingInstance = (GameObject)Instantiate(messageTimeAdd30);
        textFloatingInstance.transform.parent = transform;
        Vector3 textPosition = textFloatingInstance.transform.position;
        textPosition.x = transform.position.x;
        textFloatingInstance.transform.position = textPosition;
        textPosition = textFloatingInstance.transform.position;
        textPosition.y = transform.position.y;
        textFloatingInstance.transform.position = textPosition;
        textPosition = textFloatingInstance.transform.position;
        textPosition.z = transform.position.z + 2;
        textFloatingInstance.transform.position = textPosition;
    }

    /// <summary>
    /// Stops the engine audio and plays the skid; the timesUp flag makes Update ramp the brakes.
    /// The message sits exactly at the car's position, with no z offset.
    /// </summary>
    public virtual void TimesUp()
    {
        audio.Stop();
        audio.PlayOneShot(carSkid);
        Controller.timesUp = true;
        GameObject timesUpInstance = (GameObject)Instantiate(messageTimesUp);
        timesUpInstance.transform.parent = transform;
        Vector3 messagePosition = timesUpInstance.transform.position;
        messagePosition.x = transform.position.x;
        timesUpInstance.transform.position = messagePosition;
        messagePosition = timesUpInstance.transform.position;
        messagePosition.y = transform.position.y;
        timesUpInstance.transform.position = messagePosition;
        messagePosition = timesUpInstance.transform.position;
        messagePosition.z = transform.position.z;
        timesUpInstance.transform.position = messagePosition;
    }
}
