using UnityEngine;

/// <summary>
/// Marker component for rail nodes; railScript reads only the transforms of its children.
/// </summary>
public class PathNode : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
