/*
 * Lets the user drag the object sideways within Min_X..Max_X, and raises down, move and up events
 * for listeners. The cursor is hidden while the drag lasts.
 */
using UnityEngine;

/// <summary>
/// Unity's OnMouse callbacks need a collider on the object, which this requirement supplies.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Scroller : MonoBehaviour {

	public float Max_X, Min_X;

	public event System.Action ActionDownEvent;
	public event System.Action ActionMoveEvent;
	public event System.Action ActionUpEvent;

	private bool isSoapPress = false;

	public static Vector2 setPosOnUP;

	private Vector3 screenPoint;
	private Vector3 offset;

	void OnMouseDown()
	{                  
		// screenPoint is not assigned here, so its z is 0. Keeping the offset stops the object
		// from jumping to the pointer.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		Cursor.visible = false;
		Debug.Log ("tpuchDown");
		if (ActionDownEvent != null) {
			ActionDownEvent ();
		}
	}

	void OnMouseDrag()
	{
		Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
		Vector3 pos =Camera.main.ScreenToWorldPoint (curScreenPoint) + offset;
		// Positions outside the range are skipped, not clamped, so a fast drag can stop short of a
		// limit. The Vector2 keeps y but sets z to 0.
		if (pos.x >= Min_X && pos.x <= Max_X) {
			Debug.Log ("movig");
			transform.position = new Vector2 (pos.x, transform.position.y);
		}
		if (ActionMoveEvent != null) {
			ActionMoveEvent ();
		}
	}

	void OnMouseUp()
	{
		Debug.Log ("tpuch Up");
		Cursor.visible = true;
		if (ActionUpEvent != null) {
			ActionUpEvent ();
		}
	}

}
