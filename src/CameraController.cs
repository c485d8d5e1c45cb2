/*
 * Moves the camera over the ground so that a clicked point ends up inside the area it shows. On
 * Start it casts rays from the camera through four corner markers to find the ground points seen
 * at the view's corners, stores the starting camera position as the reference center, and destroys
 * the markers. Each click shifts the camera by how far the point lies past those edges, measured
 * from the current position. A coroutine then glides there in 0.2 seconds, clamped to the
 * DownLeft/UpperRight box, and a newer click cancels the glide of an older one.
 */
using UnityEngine;
using System.Collections;

public class CameraController : MonoBehaviour {

	public LayerMask HitMask;

    [HideInInspector]
    public bool CanMove = false;

	public Vector3 UpperRight;
	public Vector3 DownLeft;

	/// <summary>
	/// Ground points under the view corners, taken once in SetCornersValue; the click logic uses
	/// them only relative to _CameraCenter, so they give the visible area's extent around the
	/// camera.
	/// </summary>
	private Vector3 _CornerUpLeft;
	private Vector3 _CornerUpRight;
	private Vector3 _CornerDownLeft;
	private Vector3 _CornerDownRight;

	private Vector3 _CameraCenter;

    /// <summary>
    /// Incremented on each click; a running MoveToPosition stops as soon as this no longer matches
    /// the count it was started with.
    /// </summary>
    private int _ClicksCount = 0;

	// Use this for initialization
	void Start () {

		SetCornersValue();

        if (InputHandler.instance != null){
            InputHandler.instance.RegisterCamera(this);
        }
	}

    public void RecivedClickOnObject( Vector3 position ){

        _ClicksCount++;

        float xOffset = 0;
        float zOffset = 0;

        // Edge = current x plus the corner's distance from the start center. Example: center x 0,
        // corner x 10 and camera x 5 give an edge at 15, so a click at 18 yields xOffset 3. When
        // both checks on one side pass, the later one's value is kept.
        if (position.x  >  transform.position.x + (_CornerUpRight.x - _CameraCenter.x))
            xOffset = Mathf.Abs(position.x  - ( transform.position.x + (_CornerUpRight.x - _CameraCenter.x))); 

        if (position.x  >   transform.position.x + (_CornerDownRight.x - _CameraCenter.x))
            xOffset = Mathf.Abs(position.x  - ( transform.position.x + (_CornerDownRight.x - _CameraCenter.x)));

        if (position.x < transform.position.x - (_CameraCenter.x- _CornerUpLeft.x ))
            xOffset = -Mathf.Abs(position.x - (transform.position.x - (_CameraCenter.x - _CornerUpLeft.x)));

        if (position.x < transform.position.x - (_CameraCenter.x - _CornerDownLeft.x))
            xOffset = -Mathf.Abs(position.x - (transform.position.x - (_CameraCenter.x - _CornerDownLeft.x)));


        if (position.z > transform.position.z + (_CornerUpLeft.z - _CameraCenter.z))
            zOffset = Mathf.Abs(position.z - (transform.position.z + (_CornerUpLeft.z - _CameraCenter.z)));

        if (position.z < transform.position.z + (_CornerDownLeft.z - _CameraCenter.z) )
            zOffset = -Mathf.Abs(position.z - (transform.position.z + (_CornerDownLeft.z - _CameraCenter.z)));


        Vector3 offset = new Vector3( xOffset, 0, zOffset);
        StartCoroutine(MoveToPosition(transform.position + offset, _ClicksCount));
    }

    IEnumerator MoveToPosition(Vector3 position, int clickCount){

        // wait this frame, hence the previous items are
        // all resolved before this click-event
        yield return null;

        float time = (0.2f);
        float startTime = Time.time;
        float normalize = 0;

        Vector3 startPosition = transform.position;
        // normalize reaches 1 after 0.2 seconds, and Vector3.Lerp clamps it, so the last step
        // lands on the target unless a newer click has changed _ClicksCount.
        while (normalize < 1 && clickCount == _ClicksCount){

            normalize = ((Time.time - startTime) / time);
            Vector3 camPos = Vector3.Lerp( startPosition, position, normalize);
            transform.position = CheckBounds(camPos);     
           
            yield return null;
        }
    }

	Vector3 CheckBounds(Vector3 position){

		// Only x and z are clamped; y passes through unchanged.
		position.x = position.x < DownLeft.x ? DownLeft.x : position.x;
		position.x = position.x > UpperRight.x ? UpperRight.x : position.x;

		position.z = position.z < DownLeft.z ? DownLeft.z : position.z;
		position.z = position.z > UpperRight.z ? UpperRight.z : position.z;

        return position;
	}

    void SetCornersValue(){

        Transform parent = transform.GetComponentInChildren<Canvas>().transform.Find("CronersParent");

        _CornerUpLeft       = GroundPosition( parent.Find("CornerLeftUp") );
        _CornerUpRight      = GroundPosition( parent.Find("CornerRightUp") );
        _CornerDownLeft     = GroundPosition( parent.Find("CornerLeftDown") );
        _CornerDownRight    = GroundPosition( parent.Find("CornerRightDown") );

        _CameraCenter = transform.position;

        Destroy(parent.gameObject);
    }

    Vector3 GroundPosition(Transform tran){

        // The ray runs from the camera through the marker; if it hits nothing in HitMask, the
        // error is logged and Vector3.zero is used as that corner.
        Ray ray = new Ray(transform.position, (tran.position - transform.position));
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit, float.PositiveInfinity, HitMask, QueryTriggerInteraction.Collide))
            return hit.point;

        Debug.LogError("Ground is to small or camera is not at correct position");
        return Vector3.zero;
    }
}
