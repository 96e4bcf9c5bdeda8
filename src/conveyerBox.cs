/*
 * Moves a box past two local waypoints, then credits its load to the scene's ramp stock and
 * destroys itself. SetData, sent when the box is created, takes ProduktDichte from the factory
 * stocks, or whatever is left, and writes the amount on a Text child. Speed follows the process
 * element each frame.
 */
using UnityEngine;

public class conveyerBox : MonoBehaviour {
    public BigNumber GeladeneAnzahl = new BigNumber();

    private int nextPos;
    public float speed = 5;

    private Vector3[] pos;

    // Use this for initialization
    private void Start() {
        // nextPos starts at 0, so the box heads to pos[0] first and then to pos[1].
        pos = new Vector3[2];
        pos[0].Set(0.92f, 0.21f, -6.83f);
        pos[1].Set(-5.77f, 0.21f, -6.83f);
    }

    private ProzessGlied VisuData;
    private Transform Textfeld;

    // Update is called once per frame
    private void Update() {
        if(VisuData != null) {
            speed = VisuData.getGeschwindigkeit();
        }
        Vector3 distanceVect = pos[nextPos] - transform.localPosition;
        // The box counts as arrived once the remaining distance is at most one frame's step, e.g.
        // speed 5 at 0.02 s gives 0.1.
        float step = speed * Time.deltaTime;
        transform.Translate(distanceVect.normalized * step, Space.World);
        if(distanceVect.magnitude <= step) {
            if(nextPos == 0) {
                nextPos = 1;
            } else {
                // The load is credited only at the second waypoint, and the box is destroyed right
                // after, so it is credited once.
                GameControl.control.SceneVars[GameControl.control.lastopend].VorratRampe += GeladeneAnzahl;
                VisuData.resetTexts();
                Destroy(gameObject);
            }
        }
    }

    private void SetData(ProzessGlied s) {
        VisuData = s;
        // Scene 0 draws only from VorratFabrik2; unless ProduktDichte is strictly less, the box
        // takes the whole remainder, e.g. stock 3 with density 5 loads 3.
        if(GameControl.control.lastopend == 0) {
            if(VisuData.ProduktDichte < GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik2) {
                GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik2 -= VisuData.ProduktDichte;
                GeladeneAnzahl = VisuData.ProduktDichte;
            } else {
                GeladeneAnzahl = GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik2;
                GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik2 = new BigNumber();
            }
        } else {

            // Both stocks lose the same amount: the full density if below both, else the smaller
            // stock, which empties. Stocks 4 and 10 with density 6 load 4, leaving 0 and 6.
            if(VisuData.ProduktDichte < GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik1 && VisuData.ProduktDichte < GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik2) {
                GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik1 -= VisuData.ProduktDichte;
                GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik2 -= VisuData.ProduktDichte;
                GeladeneAnzahl = VisuData.ProduktDichte;
            } else if(GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik1 < GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik2) {
                GeladeneAnzahl = GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik1;
                GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik1 = new BigNumber();
                GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik2 -= GeladeneAnzahl;
            } else {
                GeladeneAnzahl = GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik2;
                GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik2 = new BigNumber();
                GameControl.control.SceneVars[GameControl.control.lastopend].VorratFabrik1 -= GeladeneAnzahl;
            }
        }
        Textfeld = transform.Find("Text");
        // The label takes the level's Euler text rotation and shows the load; resetTexts then
        // refreshes the display after the stock change.
        Textfeld.rotation = Quaternion.Euler(SolidLevelInfo.info.Textausrichtung);
        Textfeld.GetComponent<TextMesh>().text = GeladeneAnzahl.ToString();
        VisuData.resetTexts();
    }
}
