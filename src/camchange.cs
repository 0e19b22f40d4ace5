using UnityEngine;

/// <summary>
/// Holds the two cameras of a game scene: cam1 is the main camera, cam2 the second view.
/// </summary>
public class camchange : MonoBehaviour {

public GameObject cam1;
public GameObject cam2;

}
