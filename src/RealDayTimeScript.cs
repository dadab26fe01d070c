/*
 * Controls sky and sun lighting. Awake keeps the object alive across scene loads and starts
 * LightCycle, which repeats dawn, dusk and night phases for as long as the object lives. Start1
 * instead picks one fixed look from the device clock's current hour.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Timers;

public class RealDayTimeScript : MonoBehaviour
{
	public Material DaySkyBox;
	public Material EveningSkyBox;
	public Material NightSkyBoxSkyBox;
	public Light Sun;

	void Awake(){
		DontDestroyOnLoad (gameObject);
		StartCoroutine(LightCycle());
	}

	void Start1()
	{

		// Each block tests one hour range. For example, hour 18 fails the first test (it is not 17
		// or less) and matches the second, so the evening look is applied.
		if (DateTime.Now.Hour > 6)
		{
			if (DateTime.Now.Hour <= 17)
			{
				
				print("Din");
				RenderSettings.skybox = DaySkyBox;
				RenderSettings.sun = Sun;
				Sun.color = new Color(1f, 1f, 1f,1);
				RenderSettings.ambientSkyColor = Color.grey;
			}
		}
		if (DateTime.Now.Hour > 17)
		{
			if (DateTime.Now.Hour <= 19)
			{
				print("Shaam");
				RenderSettings.skybox = EveningSkyBox;
				RenderSettings.sun = Sun;
				Sun.color = new Color(0.4f, 0.4f, 0.4f,1f);
				RenderSettings.ambientSkyColor = Color.grey;
			}
		}
		if (DateTime.Now.Hour > 19)
		{
			if (DateTime.Now.Hour <= 24)
			{
				print("Raat");
				RenderSettings.skybox = NightSkyBoxSkyBox;
				RenderSettings.sun = Sun;
				Sun.color = new Color(0.2f, 0.2f, 0.2f, 1f);
				RenderSettings.ambientSkyColor = Color.black;
			}
		}
		if (DateTime.Now.Hour > 0)
		{
			if (DateTime.Now.Hour <= 6)
			{
				print("Raat");
				RenderSettings.skybox = NightSkyBoxSkyBox;
				RenderSettings.sun = Sun;
				Sun.color = new Color(0.2f, 0.2f, 0.2f, 1f);
				RenderSettings.ambientSkyColor = Color.black;
			}
		}
	}


	IEnumerator LightCycle()
	{
		yield return new WaitForSeconds(5);

			print("Din");

				
				RenderSettings.sun = Sun;
				float dawnLight = 0.2f;
                
                // Brightens the sun by 0.01 each second, starting from 0.2. The day skybox appears
                // once brightness passes 0.7, and the loop stops near 1, after about 80 steps.
                for (;;)
                {
                    yield return new WaitForSeconds(1);
                    Sun.color = new Color(dawnLight, dawnLight, dawnLight, 1f);
                    dawnLight += 0.01f;




                    if (dawnLight > 0.7f)
                    {
                        RenderSettings.skybox = DaySkyBox;
                        RenderSettings.ambientSkyColor = Color.grey;
                    }

                if (dawnLight >= 1)
                    {
                        break;
                    }
                }
		yield return new WaitForSeconds(5);

			print("Shaam");

			

				RenderSettings.sun = Sun;
				float duskLight = 1f;
				// Dims the sun from 1 by 0.01 each second. The evening skybox appears below 0.5,
				// and the loop stops at 0.4, after about 60 steps.
				while(true){
				yield return new WaitForSeconds(1);
				Sun.color = new Color(duskLight,duskLight,duskLight,1f);
				duskLight -=0.01f;
			
				if(duskLight < 0.5f){
				RenderSettings.skybox = EveningSkyBox;
					RenderSettings.ambientSkyColor = Color.grey;
			}
			
				if(duskLight <= 0.4f){
					break;
				}
				}
			
		yield return new WaitForSeconds(5);
		print("Raat");
			
				
				RenderSettings.sun = Sun;
				// The first night step sets 0.5, a little brighter than the last dusk value. The
				// night skybox appears below 0.3, and the loop stops at 0.2.
				float nightLight = 0.5f;
				while(true){
				yield return new WaitForSeconds(1);
				Sun.color = new Color(nightLight,nightLight,nightLight,1f);
				nightLight -=0.01f;
			
				if(nightLight < 0.3f){
				RenderSettings.ambientSkyColor = Color.gray;
				RenderSettings.skybox = NightSkyBoxSkyBox;
			}
				if (nightLight <= 0.2)
                    {
						break;
					}
				}
			
		// Starts a fresh cycle and lets this coroutine end, so the phases repeat with the same
		// timing.
		StartCoroutine(LightCycle ());
		}
}
