/*
 * Drives a street-view camera. One-finger drags pan it sideways within x limits, and a release
 * lets it coast to a stop. Short taps on raycast-hit objects either fly the camera to a fixed
 * close pose, fly it back to its start pose, or act on a product under the bakery-tagged object.
 * The touchedstate switch in Update runs the fly-in (10, then 20) and the fly-out (40), and sets
 * DragState, which gates dragging and picks PanCamera's limits, plane and speed. Product visuals
 * are rewritten every frame from GameControl's per-level locked flags and costs.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class TouchEventStreet : MonoBehaviour {

	public LayerMask touchInputMask;
	float PanSpeed;
	static readonly float PanSpeedfar = 10f;
	static readonly float PanSpeedclose = 2f;

	Vector3 velocity = Vector3.zero;
	float smoothTime = 0.5f;
	float maxSpeed = 7f;
	Vector3 targetPosition;
	Vector3 velo = Vector3.zero;
	int DragState = 1; // 0 = zoomed out(can't drag), 1 = free drag, 2 = zoomed in

	Vector3 lastPanPosition;
	int panFingerId; // Touch mode only

	bool wasZoomingLastFrame; // Touch mode only
	Vector2[] lastZoomPositions; // Touch mode only


	Plane plane;
	//Define Cam
	Camera cam;

	/// <summary>
	/// Children of the ShopStreet_bakery-tagged object in sibling order; the code pairs produkte[i]
	/// with SceneVars[i] by index, so child order decides which level each product stands for.
	/// </summary>
	List<GameObject> produkte;
	Vector3 shop1far;

	GameObject recipient;

	int touchedstate;
	Vector3 oldcampos;

	float xvelo;

	float oldrotationx;
	float xAngle;

	bool rollOut;
	Vector3 panSpeedFrame;
	Vector3 lastlastpanposition;
	Vector2 touchdown;

	float touchcounter;
	bool touchisdown;

	RaycastHit hit;
	Ray ray;

	public bool reset;

	int fpsmax;
	int fpsmin=100;
	int fps;
	// Use this for initialization
	void Start () {
		cam = GetComponent<Camera>();

		produkte = new List<GameObject>();

		// Close-up camera position that state 20 flies to.
		targetPosition = new Vector3 (-1.21f, 1.56f, -1.3f);
		// The start pose is recorded so that state 40 can fly back to it.
		oldcampos = cam.transform.position;
		oldrotationx = cam.transform.eulerAngles.x;


		shop1far = oldcampos;

		// When a level was opened before (lastopend above -1), the scene starts in state 10 and
		// the camera flies straight back to the close view.
		if (GameControl.control.lastopend > -1) {
			touchedstate = 10;
		}


		for (int j = 0; j < GameObject.FindWithTag ("ShopStreet_bakery").transform.childCount; j++) {
			GameObject child = GameObject.FindWithTag ("ShopStreet_bakery").transform.GetChild (j).gameObject;
			produkte.Add (child);
		}


		// Product visuals are refreshed first; if GameControl reports it is not initialised, scene
		// "z1" is loaded instead.
		updateAllAvaillable ();
		if (!GameControl.control.init) {
			SceneManager.LoadScene ("z1");
		}

	}

	// Update is called once per frame
	void Update () {

		updateAllAvaillable ();


		// Touch panning runs only on touch devices outside WebGL, and not while DragState is 0
		// during the camera animations.
		if (Input.touchSupported && Application.platform != RuntimePlatform.WebGLPlayer && DragState > 0) {
			HandleTouch ();
		}

		// Coasting after a release pans each frame as if the finger moved by panSpeedFrame again,
		// then damps that step toward zero. It ends once the step's magnitude drops below 0.01.
		// The velocity field is shared with the SmoothDamp calls in states 20 and 40.
		if (rollOut && DragState == 1) {
			if (panSpeedFrame.magnitude < 0.01) {
				rollOut = false;
			}
			PanCamera (lastPanPosition + panSpeedFrame);
			panSpeedFrame.y = 0;
			panSpeedFrame = Vector3.SmoothDamp (panSpeedFrame, Vector3.zero, ref velocity, 0.01f, Time.deltaTime*10000);
			Debug.Log (panSpeedFrame.x);
		}
			
		if (touchisdown == true) {
			touchcounter += Time.deltaTime;
		}

		foreach (Touch touch in Input.touches) {
			ray = cam.ScreenPointToRay (touch.position);


			if (Physics.Raycast (ray, out hit, Mathf.Infinity, touchInputMask)) {
					recipient = hit.transform.gameObject;
				if (touch.phase == TouchPhase.Began) {
					touchdown = touch.position;
					touchisdown = true;
					touchcounter = 0;

				}
				// A release counts as a tap only within 4 pixels of its start. For example, down
				// at (100,200) and up at (102,201) is about 2.2 pixels apart and calls touched,
				// while a 10-pixel drag does not.
				if (touch.phase == TouchPhase.Ended) {
					
					//allow changing shop for small drag action
					if ((touch.position-touchdown).magnitude < 4) {
							
							touched (recipient);
						
					}
					touchisdown = false;

						

				}

			}
		}

		// touchedstate: 0 idle, 10 starts a fly-in, 20 animates it, 40 animates the fly-out; 30
		// does nothing.
		switch (touchedstate) {
		case 0:
			
			break;
		
		case 10:
			// State 10 lasts one frame: it locks dragging and hands over to 20.
			touchedstate = 20;
			DragState = 0;
			break;


		case 20:
			//remove leftover forward movement by tap
			panSpeedFrame = Vector3.zero;
			// Position is damped toward targetPosition and pitch toward 0 degrees, both with
			// smoothTime 0.5 and speed capped at 7.
			cam.transform.position = Vector3.SmoothDamp (transform.position, targetPosition, ref velocity, smoothTime, maxSpeed);
			xAngle = Mathf.SmoothDampAngle (cam.transform.eulerAngles.x, 0, ref xvelo, smoothTime, maxSpeed);
			transform.rotation = Quaternion.Euler (xAngle, 0f, 0f);
			// Close-mode dragging is enabled once z is within 0.2 of the target, and the animation
			// ends within 0.01, so panning can start before the camera has fully settled.
			if (Mathf.Abs (cam.transform.position.z - targetPosition.z) < 0.01f) {
				touchedstate = 0;
					DragState = 2;

			}else if (Mathf.Abs (cam.transform.position.z - targetPosition.z) < 0.2f) {
					DragState = 2;
			}
			
			break;

		case 30:
      	break;



		//This is the case to get back to outer street view
		case 40:
			panSpeedFrame = Vector3.zero;
			// Dragging stays locked until z is within 0.1 of oldcampos; then state 0 and free drag
			// resume.
			cam.transform.position = Vector3.SmoothDamp (transform.position, oldcampos, ref velocity, smoothTime, maxSpeed);
			xAngle = Mathf.SmoothDampAngle (cam.transform.eulerAngles.x, oldrotationx, ref xvelo, smoothTime, maxSpeed);
			transform.rotation = Quaternion.Euler (xAngle, 0f, 0f);
			DragState = 0;
			if (Mathf.Abs (cam.transform.position.z - oldcampos.z) < 0.1f) {

				touchedstate = 0;
				DragState = 1;
			}
			break;

		}


	}



	public void fireBakery(){
		reset = true;
	}
	/// <summary>
	/// Reads the recipient field set by the raycast loop, not g. "bakery" starts the fly-in and
	/// "Pfeil" starts the fly-out.
	/// </summary>
	private void touched (GameObject g) {
		
		if (recipient.name == "bakery") {

			touchedstate = 10;


		} else if (recipient.name == "Pfeil") {

			touchedstate = 40;


		} 

		// if shopscreen is active all buttons are trigger.
		if (DragState == 2) {

			// Each available level i is matched by GameObject name to produkte[i]. An unlocked
			// level sets lastopend and nextScene 2 and loads scene index 1; a locked one is bought
			// only if decVermoegen returns true for its cost.
			for (int i = 0; i < GameControl.control.LevelsAvaillable; i++) {
				if (recipient.name == produkte [i].name) {
					if (GameControl.control.SceneVars [i].locked == false) {
						Sound.soundCollection.playSound (5);
						GameControl.control.lastopend = i;
						GameControl.control.nextScene = 2;
						SceneManager.LoadScene(1);

					} else {
						if (GameControl.control.decVermoegen (GameControl.control.SceneVars [i].cost) == true) {
							GameControl.control.SceneVars [i].locked = false;
							UnlockAnimation (i);


							// The bound produkte.Count - 1 keeps i + 1 a valid index for
							// showNextProdukt; buying the last product reveals nothing further.
							if (i < produkte.Count - 1) {
								GameControl.control.addNewProduct ();
								showNextProdukt (i + 1);

							}

						} else {
							Debug.Log ("nicht genug Geld!");
							GameControl.control.MessageNoCash ();
						}
					}


				}
			}

		}
	}

	private void HandleTouch()
	{
		// Only exactly one touch pans. The single default branch handles every count and clears
		// wasZoomingLastFrame.
		int touchCount = Input.touchCount;
		switch (touchCount) {

		default:
			wasZoomingLastFrame = false;

			if(touchCount == 1)
				// One-finger touch: pan
		{
			Touch t1 = Input.GetTouch (0);
			if (t1.phase == TouchPhase.Began)
			{
				// Both the last and previous pan positions start at the touch, so a release
				// without movement gives a coasting step of zero.
				lastPanPosition = t1.position;
				panFingerId = t1.fingerId;
				lastlastpanposition = lastPanPosition;
			}
			else if (t1.phase == TouchPhase.Ended)
			{
				rollOut = true;
				// The coasting step is the last frame-to-frame drag delta; for example, previous
				// (120,300) and last (100,300) give (-20,0).
				panSpeedFrame = (lastPanPosition - lastlastpanposition);
			}

				else if (t1.fingerId == panFingerId && t1.phase == TouchPhase.Moved)
			{
				// Only the finger that began the drag pans, and a move cancels any coasting.
				rollOut = false;
				PanCamera(t1.position);
			}
		}
			break;

		}

	}

	void PanCamera(Vector3 newPanPosition)
	{

		// The screen delta (old minus new) is converted with ScreenToViewportPoint; a finger
		// moving left gives a positive x offset and moves the camera toward +x.
		Vector3 offset = cam.ScreenToViewportPoint(lastPanPosition - newPanPosition);

		float minxoffset = 0f;
		float maxxoffset = 0f;
		// Far mode limits the view centre to x between -7 and 10 on the z=0 plane at speed 10.
		// Close mode limits it to -1.22..0.64 on the z=0.84 plane at speed 2.
		if (DragState == 1) {
			minxoffset = -7;
			maxxoffset = 10;
				plane = new Plane (new Vector3 (0, 0, 1), new Vector3 (0, 0, 0)); 	
				PanSpeed = PanSpeedfar;
		} else if (DragState == 2) {
			minxoffset = -1.22f;
			maxxoffset = (0.66f - 0.02f);
				plane = new Plane (new Vector3 (0, 0, 1), new Vector3 (0, 0, 0.84f));
				PanSpeed = PanSpeedclose;
		}

		//determine where the camera is
		Ray screenMiddle = cam.ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0)); //origin of ray







		// The point where the screen-centre ray meets the plane is what the camera looks at; the
		// border checks use its x.
		float enter;
		plane.Raycast(screenMiddle, out enter);
		Vector3 planisectionpoint = screenMiddle.GetPoint(enter);



		//limit panoffset when at border


		if (planisectionpoint.x > maxxoffset && offset.x > 0f) {

			offset.x = 0f;
			panSpeedFrame = Vector3.zero;
		}
		if (planisectionpoint.x < minxoffset && offset.x < 0f) {

			offset.x = 0f;
			panSpeedFrame = Vector3.zero;
		}

			// Vertical offset is always dropped, so only x moves the camera.
			if(offset.y > 0f) {		
			offset.y = 0f;
			}  

			if(offset.y < 0f) {
					offset.y = 0f;
			}


		Vector3 trans = new Vector3(offset.x * PanSpeed, 0, 0);
		transform.Translate(trans, Space.World);
		// The previous step is kept so that a release can compute the coasting step.
		lastlastpanposition = lastPanPosition;
		lastPanPosition = newPanPosition;
	}

		/// <summary>
		/// Hides children 1 and 5, plays the particle system on child 3 and starts the
		/// GebaeckAnimation on the "NGA"-tagged object for index i; the child indices fix the
		/// product layout.
		/// </summary>
		private void UnlockAnimation(int i) {
			produkte [i].transform.GetChild (1).gameObject.SetActive (false);
			produkte [i].transform.GetChild (5).gameObject.SetActive (false);
			produkte [i].transform.GetChild (3).GetComponent<ParticleSystem> ().Play ();
			GameObject.FindGameObjectWithTag ("NGA").GetComponent<GebaeckAnimation> ().startAnimation (i);


		}

	/// <summary>
	/// Shows children 0 and 4, writes the cost into child 5's TextMesh and hides child 1.
	/// </summary>
	private void showNextProdukt(int i) {
		produkte [i].transform.GetChild (0).gameObject.SetActive (true);
		produkte [i].transform.GetChild (5).GetComponent<TextMesh>().text = GameControl.control.SceneVars [i].cost + "";
		produkte [i].transform.GetChild (1).gameObject.SetActive (false);

		produkte [i].transform.GetChild (4).gameObject.SetActive (true);

	}

	/// <summary>
	/// Runs in Start and every frame. Unlocked levels show child 2 with getAwayCash text and hide 4
	/// and 5; locked levels show the cost on child 5 with 4 and 5 visible. Levels at or above
	/// LevelsAvaillable are left untouched.
	/// </summary>
	private void updateAllAvaillable(){
		for (int i = 0; i < GameControl.control.LevelsAvaillable; i++) {
						if (GameControl.control.SceneVars [i].locked == false) {
				produkte [i].transform.GetChild (0).gameObject.SetActive (true);
				produkte [i].transform.GetChild (1).gameObject.SetActive (false);
			produkte [i].transform.GetChild (2).gameObject.SetActive (true);
			produkte [i].transform.GetChild (2).GetComponent<TextMesh> ().fontSize = 110;
			produkte [i].transform.GetChild (2).GetComponent<TextMesh> ().text = "" + GameControl.control.getAwayCash(i);

				produkte [i].transform.GetChild (4).gameObject.SetActive (false);
			produkte [i].transform.GetChild (5).gameObject.SetActive (false);

		} else {
				produkte [i].transform.GetChild (0).gameObject.SetActive (true);
			produkte [i].transform.GetChild (5).GetComponent<TextMesh>().text = GameControl.control.SceneVars [i].cost + "";


				produkte [i].transform.GetChild (2).gameObject.SetActive (false);
				produkte [i].transform.GetChild (4).gameObject.SetActive (true);
				produkte [i].transform.GetChild (5).gameObject.SetActive (true);

				produkte [i].transform.GetChild (1).gameObject.SetActive (false);
		}

		}
	}



}
