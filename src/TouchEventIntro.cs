/*
 * Casts a ray from this object's camera through each touch against touchInputMask. On a touch's
 * first frame it sends OnTouchDownIntro with the hit point to the hit object, and passes that
 * object and its name to introTake4 on the "intro"-tagged object.
 */
using UnityEngine;

public class TouchEventIntro : MonoBehaviour {

	public LayerMask touchInputMask;
	private Camera cam;
	private RaycastHit hit;
	private Ray ray;

	void Start () {
		cam = GetComponent<Camera>();
	}

	void Update () {
		foreach (Touch touch in Input.touches) {
			ray = cam.ScreenPointToRay(touch.position);
			if (Physics.Raycast(ray, out hit, Mathf.Infinity, touchInputMask)) {
				GameObject recipient = hit.transform.gameObject;
				if (touch.phase == TouchPhase.Began) {
					recipient.SendMessage ("OnTouchDownIntro", hit.point, SendMessageOptions.DontRequireReceiver);
					GameObject.FindGameObjectWithTag("intro").GetComponent<introTake4>().touched(recipient.name);
					GameObject.FindGameObjectWithTag("intro").GetComponent<introTake4>().touchedGO(recipient);
					Debug.Log(recipient);
				}
			}
		}
	}
}
