/*
 * Switches the camera between the objects in selectAnimal and follows the chosen one. Each frame,
 * Update activates only the entry at count and makes it the target. LateUpdate then moves and
 * turns the camera toward a spot above and behind that target.
 */
using UnityEngine;

public class SmoothCam : MonoBehaviour
{
    public Transform target;
    public float distance;
    public float height;
    public float positionDamping;
    public float rotationDamping;
	public int a=0;
	
	
    public int speed;
    public int rotationSpeed;

    public int count = 0;

    public GameObject[] selectAnimal;
    // Use this for initialization
    void Start()
    {
    }
   void Update()
    {
        TargetChange();
    }
    public void LateUpdate()
    {
        ensureReferencesAreIntact();

        // The goal is height along the target's up and distance back along its forward. The camera
        // looks from its current position, not from the goal.
        Vector3 wantedPosition = target.position + target.up * height - target.forward * distance;
        Quaternion wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);

        // Moves at most positionDamping times speed units per second. For example, damping 2,
        // speed 10 and deltaTime 0.02 give 0.4 units in that frame.
        transform.position = Vector3.MoveTowards(transform.position, wantedPosition, positionDamping * Time.deltaTime * speed);
        transform.rotation = Quaternion.RotateTowards(transform.rotation, wantedRotation, rotationDamping * Time.deltaTime * rotationSpeed);
    }
    void ensureReferencesAreIntact()
    {
        if (target == null)
        {
            Debug.LogError("No target is set in the SmoothFollow Script attached to " + name);
            // Disabling stops later frames, but this LateUpdate call still goes on to the lines
            // that use target.
            enabled = false;
        }
    }

    public void RightArrow()
    {
        // count wraps over 0 to 9, so selectAnimal needs at least ten entries.
        if (count < 9)
        {
            count++;
        }
        else
        {
            count = 0;
        }
    }

    public void LeftArrow()
    {
        if (count == 0)
        {
            count = 9;
        }
        else
        {
            count--;
        }
    }

    public void TargetChange()
    {
        for (int i = 0; i <selectAnimal.Length; i++)
        {
            if (i == count)
            {
                selectAnimal[count].SetActive(true);
            }
            else
            {
                selectAnimal[i].SetActive(false);
            }
        }
        // An empty array makes selectAnimal[count] throw here.
        target = selectAnimal[count].transform;
    }

   
}
