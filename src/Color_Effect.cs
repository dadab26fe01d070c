/*
 * Every second, gives this object's UI Image a random opaque colour, with the coroutine starting
 * itself again each time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Color_Effect : MonoBehaviour
{
    void Start()
    {

        StartCoroutine(Change_Colour());
    }

    void Update()
    {
    }

    IEnumerator Change_Colour()
    {
        yield return new WaitForSeconds(1);
        // Random.Range on ints excludes the upper bound, so each channel is 0 to 255 divided by
        // 255.
        gameObject.GetComponent<Image>().color = new Color(UnityEngine.Random.Range(0, 256) / 255.0f, UnityEngine.Random.Range(0, 256) / 255.0f, UnityEngine.Random.Range(0, 256) / 255.0f);
        StartCoroutine(Change_Colour());
    }
}
