// Stand-ins for the effect packages the scenes hold (radar, snow, rain camera filter): components
// with no members of their own.
using UnityEngine;

public class RadarSystem : MonoBehaviour
{
}

public class SnowFalling : MonoBehaviour
{
}

public class CameraFilterPack_Atmosphere_Rain_Pro_3D : MonoBehaviour
{
}
