using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelTimer_System : MonoBehaviour
{

    public GameObject directionalLight;
    public float directionalLight_Rotation_TimingLevel;
    public float dividingFactor;
    public float factor_ForIntensity;
    public bool limitTill_now;
    public bool toggle_sunlight;
    void Awake ()
    {
 
    }
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        if (limitTill_now)
        {
            // Brightens while the light's pitch is under 90 degrees, then dims after the toggle
            // flips.
            if (directionalLight.transform.eulerAngles.x < 90f && !toggle_sunlight)
            {
                // factor_ForIntensity is the change per second.
                directionalLight.GetComponent<Light>().intensity += factor_ForIntensity * Time.deltaTime;

            }
            else
            {
                directionalLight.GetComponent<Light>().intensity -= factor_ForIntensity * Time.deltaTime;
            }
            // Rotates Time.deltaTime / dividingFactor degrees per second; e.g. with 10 it turns
            // 0.1 degrees each second.
            directionalLight.transform.Rotate(Time.deltaTime / dividingFactor, 0, 0);
            // eulerAngles.x folds back below 90 once the pitch passes it, so within this frame's
            // step of 90 counts as reaching it.
            if (directionalLight.transform.eulerAngles.x >= 90f - Time.deltaTime / dividingFactor)
            {
                toggle_sunlight = true;
            }

        }
    }
    public void callDay_lightSystem()
    {
        StartCoroutine(levelTiming_System());
    }

    IEnumerator levelTiming_System()
    {
        // Waits the set delay after the objective is dismissed before the light starts moving.
        yield return new WaitForSeconds(directionalLight_Rotation_TimingLevel);
        limitTill_now = true;

    }
}
