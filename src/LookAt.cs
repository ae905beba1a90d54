/*
 * Each frame turns the main camera to face obj's current position.
 */
using UnityEngine;

public class LookAt : MonoBehaviour {
	
	public GameObject obj;
	
	void Update () {
		Camera.main.transform.LookAt(obj.transform.position);	
	}
}
