/*
 * Fourteen seconds after Start, a coroutine enables the character object and disables the jeep, so
 * one takes the other's place in the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SubmirineCutSceneHandler : MonoBehaviour
{
    public GameObject jeep;
    public GameObject character;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(CutScene());
    }
    IEnumerator CutScene()
    {
        yield return new WaitForSeconds(14f);
        character.SetActive(true);
        jeep.SetActive(false);
    }
}
