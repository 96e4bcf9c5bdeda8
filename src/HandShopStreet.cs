/*
 * Pulses a hand and places it at one of two fixed poses, chosen each frame from scene 1's lock
 * state, cost and idle income, and removes the hand once that scene earns idle income.
 */
using UnityEngine;

public class HandShopStreet : MonoBehaviour {
	private Vector3 positionBrownie, positionCookie;
	private Quaternion rotationBrownie, rotationCookie;

	private GameObject hand;
	
	private float phi = 0.0f;
	public float speed = 2.0f;
	void Start () {
		hand = gameObject;
		positionBrownie = new Vector3 (-1.88f, 1.3140f, 0.717f);
		rotationBrownie = Quaternion.Euler (new Vector3 (0.0f, 0.0f, -117.43f));
		positionCookie = new Vector3 (-0.652f, 1.204f, 0.717f);
		rotationCookie = Quaternion.Euler (new Vector3 (0.0f, 0.0f, -320.90f));
	}//Start
	
	
	void Update () {
		phi += speed * Time.deltaTime;
		
		if (phi >= 2.0f * Mathf.PI)
		{
			phi -= 2.0f * Mathf.PI;
		}
		
		transform.localScale = new Vector3 (0.1f - 0.02f * Mathf.Pow(Mathf.Sin (phi),10), 0.1f - 0.02f * Mathf.Pow(Mathf.Sin (phi),10), 1.0f);

		// If scene 1 is unlocked with an idleCash coefficient above 0, the hand is destroyed.
		// Wealth above cost, or unlocked with a coefficient below 0.1, points it at the cookie
		// pose. Locked with wealth below cost points it at the brownie pose. Locked with wealth
		// exactly equal to cost keeps the last pose.
		if (!GameControl.control.SceneVars[1].locked && GameControl.control.SceneVars[1].idleCash.getCoef() > 0)
			Destroy (this.gameObject);
		else if (GameControl.control.getGesamtVermoegen() > GameControl.control.SceneVars[1].cost || (!GameControl.control.SceneVars[1].locked && GameControl.control.SceneVars[1].idleCash.getCoef() < 0.1f))
		{
			hand.transform.position = positionCookie;
			hand.transform.rotation = rotationCookie;
		}
		else if(GameControl.control.getGesamtVermoegen() < GameControl.control.SceneVars[1].cost && GameControl.control.SceneVars[1].locked)
		{
			hand.transform.position = positionBrownie;
			hand.transform.rotation = rotationBrownie;
		}
	}//Update

}//Class
