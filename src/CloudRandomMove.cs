/*
 * Moves this GameObject through a repeating chain of linear iTween moves to random x,y points
 * within the min/max bounds. Start begins the chain, and each move's onComplete calls
 * changePositon by its string name, which starts the next move.
 */
using UnityEngine;

public class CloudRandomMove : MonoBehaviour
{
    public float maxHeight, maxWidth , minHeight, minWidth;
    /// <summary>
    /// Seconds that each single move lasts, whatever the distance covered.
    /// </summary>
    public float time;
    // Start is called before the first frame update
    void Start()
    {

        iTween.MoveTo(gameObject, iTween. Hash ("x", GetRandomNumber(minWidth,maxWidth),
        "y",GetRandomNumber(minHeight,maxHeight),
        "time",time,
        "onComplete","changePositon",
        "onCompleteTarget",gameObject,
        "easeType",iTween.EaseType.linear));
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Renaming this method breaks the chain, because the onComplete string must match it.
    /// </summary>
    void changePositon(){
        iTween.MoveTo(gameObject, iTween. Hash ("x", GetRandomNumber(minWidth,maxWidth),
        "y",GetRandomNumber(minHeight,maxHeight),
        "time",time,
        "onComplete","changePositon",
        "onCompleteTarget",gameObject,
        "easeType",iTween.EaseType.linear));
    }

    public float GetRandomNumber (float minimum, float maximum) {
        return Random.Range(minimum, maximum);
      }
    /// <summary>
    /// Starts a fresh move, which also resumes the chain.
    /// </summary>
    public void StartAgainMovement () {
        iTween.MoveTo(gameObject, iTween. Hash ("x", GetRandomNumber(minWidth,maxWidth),
        "y",GetRandomNumber(minHeight,maxHeight),
        "time",time,
        "onComplete","changePositon",
        "onCompleteTarget",gameObject,
        "easeType",iTween.EaseType.linear));
    }
}
