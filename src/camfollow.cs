/*
 * Eases the camera each frame so its target ends up at a fixed viewport point, smoothing the
 * motion with SmoothDamp.
 */
using UnityEngine;

public class camfollow : MonoBehaviour {

	public Transform target;
	public float dampTime = 0.15f;
	private Vector3 velocity = Vector3.zero;
	
	// Update is called once per frame
	void Update () 
	{
        if (target)
        {
            // The offset runs from the world point at viewport (0.5, 0.12), depth 6, to the
            // target.
            Vector3 delta = target.position - GetComponent<Camera>().ViewportToWorldPoint(new Vector3(0.5f, 0.12f, 6));
            Vector3 destination = transform.position + delta;
            transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
        }
	}
}
