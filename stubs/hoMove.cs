// Stand-in for the hoMove waypoint path mover, not hoMove itself: it moves its object along
// its waypoints at its speed every frame, until the last one or Stop().
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Vector3[] waypoints = new Vector3[0];
	public float speed = 10f;

	int next;
	bool stopped;

	void Update()
	{
		if (stopped || next >= waypoints.Length) {
			return;
		}
		Vector3 toGo = waypoints[next] - transform.position;
		float step = speed * Time.deltaTime;
		if (toGo.magnitude <= step) {
			transform.position = waypoints[next++];
		} else {
			transform.position = transform.position + toGo.normalized * step;
		}
	}

	public void Stop()
	{
		stopped = true;
	}
}
