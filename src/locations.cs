/*
 * Gathers this object's children, in hierarchy order, as the free slots that new butterflies take.
 */
using System.Collections.Generic;
using UnityEngine;

public class locations : MonoBehaviour {
	public List<GameObject> buttLocation;
	public void Start () {
		buttLocation = new List<GameObject>(); 
		for (int i = 0; i < transform.childCount; i++) {
			buttLocation.Add(transform.GetChild(i).gameObject);
		}
	}
}
