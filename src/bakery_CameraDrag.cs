using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Drag pans the camera along world x only; scroll or pinch changes the orthographic size.
/// </summary>
public class bakery_CameraDrag : MonoBehaviour {
	
	
	///////////////////////////////////////////Variables//////////////////////////////////////////
	
	
	private static readonly float PanSpeed = 10f;									// Speed of the camera when being panned
	private static readonly float ZoomSpeedTouch = 0.05f;							// Speed of the camera going back and forth
	private static readonly float ZoomSpeedMouse = 0.5f;							// Speed of the camera going back and forth

	private static readonly float[] BoundsX = new float[]{-2f, 20f};				// Horizontal limits of the camera
	private static readonly float[] BoundsZ = new float[]{-34f, -30f};				// Vertical limits of the camera
	private static readonly float[] ZoomBounds = new float[]{4f, 14f};				// Back and forth limits of the camera

	private Camera cam;										// Caches the camera object so we don't keep calling Camera.main
	
	private Vector3 lastPanPosition;						// Position of the cursor in the previous frame
	private int panFingerId;								// Touch mode only, finger used for panning

	private bool wasZoomingLastFrame;						// Touch mode only, whether or not the player was zooming
	private Vector2[] lastZoomPositions;					// Touch mode only, positions of the zoom fingers in the last frame
	

	
	
	/////////////////////////////////Runtime Methods//////////////////////////////////////////////
	
	void Awake() {
		cam = GetComponent<Camera>();
	}
	
	void Update() {
		// WebGL always uses mouse handling, even where touch is reported.
		if (Input.touchSupported && Application.platform != RuntimePlatform.WebGLPlayer) { // Allow WebGL mouse mode on Windows Phone
			HandleTouch();
		}
		else {
			HandleMouse();
		}
	}
	
	
	
	
	/////////////////////////////////Algorithms//////////////////////////////////////////////
	
	void HandleTouch() {
		switch (Input.touchCount) {
				
			case 1: // Panning
				// After a pinch the remaining finger pans on from where it is now.
				if (wasZoomingLastFrame) lastPanPosition = Input.GetTouch(0).position;
				wasZoomingLastFrame = false;

				// If the touch phase just started, track it.
				// If it is moving, Pan the cam

				Touch touch = Input.GetTouch(0);
				// Began only records the start point. Moves from other fingers are ignored, so the
				// pan does not jump.
				if (touch.phase == TouchPhase.Began) {
					lastPanPosition = touch.position;
					panFingerId = touch.fingerId;
				}
				else if (touch.fingerId == panFingerId && touch.phase == TouchPhase.Moved) {
					PanCamera(touch.position);
				}
				break;
			
			case 2: // Zooming
				Vector2[] newPositions = new Vector2[] { Input.GetTouch(0).position, Input.GetTouch(1).position };
				if (!wasZoomingLastFrame) {
					lastZoomPositions = newPositions;
					wasZoomingLastFrame = true;
				} else {
					// Zoom based on the distance between the new positions compared to the 
					// distance between the previous positions.
					float newDistance = Vector2.Distance(newPositions[0], newPositions[1]);
					float oldDistance = Vector2.Distance(lastZoomPositions[0], lastZoomPositions[1]);
					float offset = newDistance - oldDistance;

					ZoomCamera(offset, ZoomSpeedTouch);

					lastZoomPositions = newPositions;
				}
				break;
			
			default: 
				// Resetting this makes the next pinch start from fresh positions.
				wasZoomingLastFrame = false;
				break;
		}
	}
	
	void HandleMouse() {

		// On mouse down, capture it's position.
		// Otherwise, if the mouse is still down, pan the camera.
		if (Input.GetMouseButtonDown(0)) {
			// The press frame only records the position, so the first drag frame does not jump.
			lastPanPosition = Input.mousePosition;
		}
		else if (Input.GetMouseButton(0)) {
			PanCamera(Input.mousePosition);
		}
		
		// Check for scrolling to zoom the camera
		float scroll = Input.GetAxis("Mouse ScrollWheel");
		ZoomCamera(scroll, ZoomSpeedMouse);
	}

	void PanCamera(Vector3 newPanPosition) {
		// Determine how much to move the camera
		Vector3 offset = cam.ScreenToViewportPoint(lastPanPosition - newPanPosition);


		//Begrenzung
		Plane[] Bereichsebenen = new[]
		{
			new Plane(new Vector3(0, 0, 1), new Vector3(0, 0, 0)),
		};

		var BereichsGrenzen = new Vector3(10, 1, 1);




		
		// Finds where the screen centre hits the plane z = 0. Panning further out is blocked past
		// x = ±5 (half of 10), while panning back in is still allowed.
		Ray rayhelper = cam.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0));
		float enter;
		Bereichsebenen[0].Raycast(rayhelper, out enter);

		Vector3 testPunkt = rayhelper.GetPoint(enter);

		
		if ((testPunkt.x > BereichsGrenzen.x/2) && (offset.x > 0))
		{
			offset.x = 0;
		}

		if ((testPunkt.x < -BereichsGrenzen.x / 2) && (offset.x < 0))
		{
			offset.x = 0;
		}

		// Vertical offset is always zeroed, so panning is horizontal only.
		if (offset.y > 0)
		{
			offset.y=  0;
		}

		if (offset.y < 0)
		{
			offset.y = 0;
		}
		
		
		// Perform the movement
		Vector3 move = new Vector3(offset.x * PanSpeed, 0, 0);
		// Space.World keeps the camera's rotation from tilting the move.
		transform.Translate(move, Space.World);

		moveCamera();
		
		// Cache the position
		lastPanPosition = newPanPosition;
	}
	
	void ZoomCamera(float offset, float speed) {
		// Idle frames with zero scroll return early.
		if (offset == 0) {
			return;
		}
		
		// A positive offset shrinks the size, which zooms in. Example: size 10, scroll 0.1 × 0.5
		// gives 9.95, clamped to 4..14.
		cam.orthographicSize = Mathf.Clamp(cam.orthographicSize - (offset * speed), ZoomBounds[0], ZoomBounds[1]);

		moveCamera();
	}
	
	void moveCamera() {

		Vector3 pos = transform.position;

		transform.position = pos;
	}
}
