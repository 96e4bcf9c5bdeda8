using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Pans the camera in its own x/y plane by drag, zooms its orthographic size by pinch or wheel, and
/// keeps the view over the floor. Past an edge it coasts back ("roll-out").
/// </summary>
public class CameraDragZoom : MonoBehaviour
{
	// config fields
	private static readonly float PanSpeed = 10f;

	private static readonly float ZoomSpeedTouch = 0.01f;
	private static readonly float ZoomSpeedMouse = 0.5f;

	/// <summary>
	/// Min and max orthographicSize. Both input paths clamp to 4..14.
	/// </summary>
	private static readonly float[] ZoomBounds = new float[]{4f, 14f};

	//internals
	private Camera cam;

	private Vector3 panSpeedFrame = Vector3.zero;

	private Vector3 velocity = Vector3.zero;
	private Vector3 lastPanPosition;

	private Vector3 panSpeedFrameStart = Vector3.zero;
	private int panFingerId; // Touch Mode only

	private bool wasZoomingLastFrame; // Touch Mode only
	private Vector2[] lastZoomPositions; // Touch Mode only

	private bool shelfOpend = false;
	private Vector3 floorSize;
	private Vector3 floorPosition;
	private bool rollOut = false;
	private float counter = 0;

	// Use this for initialization
	private void Start()
	{
		// The floor's localScale is treated as its full width and depth. The view is held within
		// half of it either side of the floor position.
		floorSize = GameObject.FindGameObjectWithTag ("environement_floor").transform.localScale;
		floorPosition = GameObject.FindGameObjectWithTag ("environement_floor").transform.position;
	}

	private void Awake()
	{
		// Awake runs before Start, so cam is set before any Update pans or zooms.
		cam = GetComponent<Camera>();
	}

	private void Update()
	{
		// WebGL always takes the mouse path, even on touch screens.
		if (Input.touchSupported && Application.platform != RuntimePlatform.WebGLPlayer)
		{
			// Handle native touch events
			HandleTouch();
		}
		else       
		{
			// Simulate touch events from mouse events
			HandleMouse();
		}
		// Coasting: each frame pans by panSpeedFrame, which SmoothDamp decays toward zero over
		// about 0.2 s. It stops below 0.01 pixels.
		if (rollOut) {
			if (panSpeedFrame.magnitude < 0.01) {
				rollOut = false;
				counter = 0;
			}
			PanCamera (lastPanPosition + panSpeedFrame);
			panSpeedFrame = Vector3.SmoothDamp (panSpeedFrame, Vector3.zero, ref velocity, 0.2f);
		}
	}

	private void HandleTouch()
	{
		switch (Input.touchCount)
		{
		case 1: // Panning
			// After a pinch the remaining finger pans on from where it is now.
			if (wasZoomingLastFrame) lastPanPosition = Input.GetTouch (0).position;
			wasZoomingLastFrame = false;
			// If the touch began, capture its position and its finger ID.
			// Otherwise, if the finger ID of the touch doesn't match, skip it.
			Touch touch = Input.GetTouch (0);
			// A new touch cancels coasting.
			if (touch.phase == TouchPhase.Began) {
				lastPanPosition = touch.position;
				panFingerId = touch.fingerId;
				rollOut = false;
				panSpeedFrame = Vector3.zero;

			} 

			else if (touch.fingerId == panFingerId && touch.phase == TouchPhase.Moved && shelfOpend == false) {
				// Dragging is blocked while a shelf is open. The flag clears when the touch ends.
				PanCamera (touch.position);
				rollOut = false;


			}
			else if (touch.phase == TouchPhase.Ended) {
				shelfOpend = false;
				// The last frame's drag delta, kept by PanCamera, becomes the coasting speed.
				rollOut = true;
				panSpeedFrameStart = panSpeedFrame;
			}

			break;

		case 2: // Zooming
		        // If there are two touches on the device...

			// Store both touches.
			Vector2[] newPositions = new Vector2[]{Input.GetTouch (0).position, Input.GetTouch (1).position};
			// The first two-finger frame only records positions, so an old pair cannot make the
			// zoom jump.
			if (!wasZoomingLastFrame)
			{
				// If the user didn't zoom last frame, don't bother calculating a magnitude delta.
				// Instead, just save the current positions for later use.
				lastZoomPositions = newPositions;
				wasZoomingLastFrame = true;
			}
			else
			{
				// Get the distance between the the new locations of both touches
				float newDistance = Vector2.Distance (newPositions [0], newPositions [1]);

				// Get the distance between the old locations of both touches.
				float oldDistance = Vector2.Distance (lastZoomPositions [0], lastZoomPositions [1]);

				// Compare the new distance with the old distance to know if the touches moved appart ot closer together, than now because of that
				// increase or decrease the zoom of the camera
				float offset = newDistance - oldDistance;

				// Spreading the fingers shrinks the size and zooms in. Fingers 100 pixels further
				// apart give 100 × 0.01 = 1 unit smaller.
				ZoomCamera (offset, ZoomSpeedTouch);

				lastZoomPositions = newPositions;
			}
			break;

		default:
			// Any other finger count ends the pinch, so the next one starts fresh.
			wasZoomingLastFrame = false;
			break;
		}
	}

	private void HandleMouse()
	{
		if (Input.GetMouseButtonDown(0))
		{
			lastPanPosition = Input.mousePosition;
		}
		else if (Input.GetMouseButton(0))
		{
			PanCamera(Input.mousePosition);
		}

		float offset = Input.GetAxis("Mouse ScrollWheel");
		ZoomCamera(offset, ZoomSpeedMouse);
	}

	private void PanCamera(Vector3 newPanPosition)
	{
		// Determine how much to move the camera
		Vector3 offset = cam.ScreenToViewportPoint (lastPanPosition - newPanPosition);

		// Project the viewport corners (0,0), (0,1), (1,0), (1,1) onto the y = 0 plane, relative
		// to the floor centre.
		Plane p = new Plane (new Vector3 (0, 1, 0), new Vector3 (0, 0, 0));
		Vector3[] corner = new Vector3[4];
		Vector3[] v = new Vector3[]{ new Vector3 (0, 0, 0), new Vector3 (0, 1, 0), new Vector3 (1, 0, 0), new Vector3 (1, 1, 0) };

		for (int i = 0; i < 4; i++) {
			Ray r = cam.ViewportPointToRay (v [i]);
			float distance;
			p.Raycast (r, out distance);
			corner [i] = r.GetPoint (distance);
			corner [i] -= floorPosition;
		}
		// If a visible corner is past a floor edge and the move goes further out, that axis is
		// dropped. A fixed 10-pixel kick then starts a roll-out back inside.
		if (corner [3].x > floorSize.x / 2 && offset.x > 0) {
			offset.x = 0;
			rollOut = true;
			panSpeedFrame = new Vector3 ( 10f, 10f, 0f);
		}
		else if(corner[0].x < -floorSize.x / 2 && offset.x < 0){
			offset.x = 0;
			rollOut = true;
			panSpeedFrame = new Vector3 ( -10f, -10f, 0f);
		}

		if (corner [1].z > floorSize.z / 2 && offset.y > 0) {
			offset.y = 0;
			rollOut = true;
			panSpeedFrame = new Vector3 (-10f, 10f, 0 );
		}
		else if (corner [2].z < -floorSize.z / 2 && offset.y < 0) {
			rollOut = true;
			panSpeedFrame = new Vector3 (10f, -10f, 0 );
			offset.y = 0;
		}

		// The same edges are tested against the other screen axis. A later match overwrites the
		// kick set above.
		if (corner [3].x > floorSize.x / 2 && offset.y > 0) {
			offset.y = 0;
			rollOut = true;
			panSpeedFrame = new Vector3 (-10f, 10f, 0 );
		}
		else if(corner[0].x < -floorSize.x / 2 && offset.y < 0){
			offset.y = 0;
			rollOut = true;
			panSpeedFrame = new Vector3 ( -10f, -10f, 0f);
		}

		if (corner [1].z > floorSize.z / 2 && offset.x < 0) {
			offset.x = 0;
			rollOut = true;
			panSpeedFrame = new Vector3 ( -10f, 10f, 0f);
		}
		else if (corner [2].z < -floorSize.z / 2 && offset.x > 0) {
			offset.x = 0;
			rollOut = true;
			panSpeedFrame = new Vector3 ( 10f, -10f, 0f);
		}


		// Calculate the new camera position based on the offset
		Vector3 move = new Vector3 (offset.x * PanSpeed, offset.y * PanSpeed, 0);

		transform.Translate (move, Space.Self);
		// While coasting, keep the decaying speed instead of the drag delta.
		if (rollOut == false) {
			panSpeedFrame = newPanPosition - lastPanPosition;
		}
		// Must update after the delta is taken. Roll-out pans to this plus panSpeedFrame.
		lastPanPosition = newPanPosition;
	}

	private void ZoomCamera(float offset, float speed)
	{
		if (offset == 0)
		{
			return;
		}
		cam.orthographicSize = Mathf.Clamp(cam.orthographicSize - (offset * speed), ZoomBounds[0], ZoomBounds[1]);
	}

	private void moveCamera()
	{
		Vector3 temp = transform.position;
		transform.position = temp;
	}

	public void tapOnShelf()
	{
		shelfOpend = true;
	}

	public void pointerDown(){
		Debug.Log ("pointerDown");
	}
}
