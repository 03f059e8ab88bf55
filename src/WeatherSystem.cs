/*
 * At start, picks one weather preset at random and applies its skybox and its sky, equator and
 * ground ambient colors to the scene's render settings. Only the Rainy type enables every rain
 * camera effect and plays the rain sound. Any other type disables all rain effects.
 */
using UnityEngine;

public class WeatherSystem : MonoBehaviour
{
    public CameraFilterPack_Atmosphere_Rain_Pro_3D[] Rain;
    [SerializeField]
    public Weather[] weathers;
    public AudioSource rainsound;

    [System.Serializable]
    public class Weather
    {
        public WeatherType weatherType;
        public Material skybox;
        public Color skyGradient;
        public Color equatorGradient;
        public Color groundGradient;
    }

    public enum WeatherType
    {
        Sunny,
        Cloudy,
        Night,
        Rainy,
        ThickClouds
    }

    public void Start()
    {
        // The integer form of Random.Range excludes the upper bound, giving an index from 0 to
        // Length-1, so weathers must hold at least one entry.
        int random = Random.Range(0, weathers.Length);

        RenderSettings.skybox = weathers[random].skybox;
        RenderSettings.ambientSkyColor = weathers[random].skyGradient;
        RenderSettings.ambientEquatorColor = weathers[random].equatorGradient;
        RenderSettings.ambientGroundColor = weathers[random].groundGradient;
        if (weathers[random].weatherType == WeatherType.Rainy)
        {
            for (int i = 0; i < Rain.Length; i++)
            {
                Rain[i].enabled = true;
            }
            // The rain sound is started only here, never stopped, since this runs once at start.
            rainsound.Play();
        }
        else
        {
            for (int i = 0; i < Rain.Length; i++)
            {
				
                Rain[i].enabled = false;
            }
        }
    }
}
