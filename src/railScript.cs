/*
 * Turns this object's children, in order, into a path of nodes and gives positions along it,
 * straight or as a Catmull-Rom curve, plus rotations blended between nodes. A position is named by
 * a segment index seg, joining nodes seg and seg + 1, and a ratio from 0 at the first to 1 at the
 * second.
 */
using UnityEngine;


[ExecuteInEditMode]
public class railScript : MonoBehaviour
{
    Transform[] nodes;


    private void Start()
    {


        // Children are read once at start, in edit mode too; reordering or adding children later
        // leaves nodes unchanged.
        nodes = new Transform[transform.childCount];
        for (int i = 0; i < transform.childCount; i++)
        {
            nodes[i] = transform.GetChild(i);
        }

    }


    public Vector3 LinearPosition(int seg, float ratio)
    {
        // Get the points in each segment of the path
        Vector3 p0 = nodes[seg].position;
        Vector3 p1 = nodes[seg + 1].position;

        return Vector3.Lerp(p0, p1, ratio);
    }

    public Vector3 CatmullPosition(int seg, float ratio)
    {
        Vector3 p0;
        Vector3 p1;
        Vector3 p2;
        Vector3 p3;

        // The first segment repeats its start point as the missing neighbour behind it, and on a
        // two-node rail its end point as the one ahead. The else branch needs seg + 2 in range.
        if (seg == 0)
        {
            p0 = nodes[seg].position;
            p1 = p0;
            p2 = nodes[seg+1].position;
            p3 = nodes.Length > 2 ? nodes[seg+2].position : p2;

        }
        else if (seg == nodes.Length - 2)
        {
            p0 = nodes[seg-1].position;
            p1 = nodes[seg].position;
            p2 = nodes[seg+1].position;
            p3 = p2;
        }
        else
        {
            p0 = nodes[seg -1].position;
            p1 = nodes[seg].position;
            p2 = nodes[seg +1].position;
            p3 = nodes[seg +2].position;
        }
       
        // Ratio 0 gives p1 and ratio 1 gives p2, so neighbouring segments meet. Example for evenly
        // spaced x values 0, 1, 2, 3 at ratio 0.5: 0.5 × (2 + 1 + 0 + 0) = 1.5, the midpoint.
        // Ratio is not clamped here, unlike the Lerp calls elsewhere.
        float ratioSquared = ratio * ratio;


        float newx = 0.5f * ((2f * p1.x) + (-p0.x + p2.x) * ratio + (2f * p0.x - 5f * p1.x + 4f * p2.x - p3.x) * ratioSquared + (-p0.x + 3f * p1.x - 3f * p2.x + p3.x) * ratioSquared * ratio);
        float newy = 0.5f * ((2f * p1.y) + (-p0.y + p2.y) * ratio + (2f * p0.y - 5f * p1.y + 4f * p2.y - p3.y) * ratioSquared + (-p0.y + 3f * p1.y - 3f * p2.y + p3.y) * ratioSquared * ratio);
        float newz = 0.5f * ((2f * p1.z) + (-p0.z + p2.z) * ratio + (2f * p0.z - 5f * p1.z + 4f * p2.z - p3.z) * ratioSquared + (-p0.z + 3f * p1.z - 3f * p2.z + p3.z) * ratioSquared * ratio);

        return new Vector3(newx, newy, newz);
    }


    /// <summary>
    /// Rotation follows a normalized straight blend, not the curve, and like LinearPosition needs
    /// seg from 0 to node count minus 2.
    /// </summary>
    public Quaternion Orientation(int seg, float ratio)
    {


        Quaternion p0 = nodes[seg].rotation;
        Quaternion p1 = nodes[seg + 1].rotation;


        return Quaternion.Lerp(p0, p1, ratio);
    }

    void OnDrawGizmos()
    {

        for (int i = 0; nodes != null && i < nodes.Length - 1; i++)
        {

        }

    }


}
