using UnityEngine;

public class Speed_Check_Counter : MonoBehaviour
{
    private bool complete = false;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	    // The level counts as complete once every child checkpoint has been removed.
	    if (gameObject.transform.childCount <= 0)
	    {
	        Level_Complete();
	    }
	}

    public void Level_Complete()
    {
        // Update keeps calling this method, so the flag makes sure completion runs only once.
        if (!complete)
        {
            // GamePlay and Task2 must both exist in the scene.
            FindObjectOfType<GamePlay>().gamestop = true;
            FindObjectOfType<Task2>().Task_Finish();
            complete = true;
        }
    }
}
