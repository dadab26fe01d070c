/*
 * Every frame, activates this object's first child, so as earlier children are removed, the next
 * one in order appears.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Exploder;
using Exploder.Utils;

public class Check_Points : MonoBehaviour
{
    void Start()
    {
    
    }

    void Update()
    {
        if(gameObject.transform.childCount>0)
        {
            

            gameObject.transform.GetChild(0).gameObject.SetActive(true);

        }else
        {

        }
    }


}
