/*
 * Turns a box into money once it has rested. When the box has stayed within 0.5 of its recorded x
 * and z for more than two seconds, it asks GameControl for a bonus. The factor is 1 for small
 * boxes or the lidded gift clone and 2 otherwise. It then spawns VerdientesGeld carrying that
 * value, plays sound 0 and destroys itself.
 */
using UnityEngine;

public class BonusBox : MonoBehaviour {

	Vector3 oldpos;
	public GameObject VerdientesGeld;
	float warteZeit = 2;
	float timecounter;
	GameControl.BonusReturn BoxWert;



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if ((Mathf.Abs(transform.position.x - oldpos.x) < 0.5) && (Mathf.Abs(transform.position.z - oldpos.z) < 0.5)) {

			timecounter += Time.deltaTime;

			if (timecounter > warteZeit) {

				Debug.Log(name);
                if (transform.localScale.x < 0.8f || name == "Geschenk_mitDeckel(Clone)")
                    { BoxWert = GameControl.control.getBonusValue(1f);}
                else {BoxWert = GameControl.control.getBonusValue(2f); }


                Instantiate(VerdientesGeld, transform.position, Quaternion.identity).SendMessage("SetWert", BoxWert, SendMessageOptions.DontRequireReceiver);

				Sound.soundCollection.playSound(0);

				Destroy (gameObject);
			}
		} else {
			// Any larger movement restarts the timer and re-anchors the reference position.
			timecounter = 0;
			oldpos = transform.position;
		}
	}
}
