using UnityEngine;

public class AccelerometerInput : MonoBehaviour {

    public bool isHorizontal;	// set it to true if horizontal movement of object is required

    public float minX;			// min position of game object along X-axis
    public float maxX;			// max position of game object along X-axis
    public bool isVertical;		// set it to true if vertical movement is required

    public float minY;			// min position of game object along Y-axis
    public float maxY;			// max position of game object along Y-axis

    public float speed;			// object movement speed
    void Update () {

        if (isHorizontal) {				// if horizonatal input is required
            
            // Inside (minX, maxX), tilt moves the object. Below minX it drifts right at 0.5
            // units/s; at or above maxX, and exactly at minX, it drifts left.
            if (gameObject.transform.position.x > minX && gameObject.transform.position.x < maxX) {
					
                transform.Translate (Input.acceleration.x * Time.deltaTime*speed, 0, 0, Space.World);
			
            }
            
            else if (gameObject.transform.position.x < minX) {
                
                transform.Translate (0.5f*Time.deltaTime, 0, 0, Space.World);

            }
			
            else {

                transform.Translate (-0.5f*Time.deltaTime, 0*Time.deltaTime, 0, Space.World);

            }

        }

        if (isVertical) {				// if vertical input is required
			
            if (gameObject.transform.position.y > minY && Input.acceleration.y <= 0) {
				
                // Moves in local space without deltaTime or speed, once a frame: down only above
                // minY, up only below maxY.
                transform.Translate (0, Input.acceleration.y, -Input.acceleration.z);
				
            }
			
            else if (gameObject.transform.position.y < maxY && Input.acceleration.y >= 0) {
				
                transform.Translate (0, Input.acceleration.y, -Input.acceleration.z);
				
            }

        }

    }

}
