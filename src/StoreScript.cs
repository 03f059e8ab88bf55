/*
 * Declares an empty MonoBehaviour named StoreScript with no fields or methods.
 */
using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;

public class StoreScript : MonoBehaviour
{
    
}
