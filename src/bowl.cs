using UnityEngine;

/// <summary>
/// Has no per-frame logic; it only carries the bowlhover sprite.
/// </summary>
public class bowl : MonoBehaviour {

	public Sprite bowlhover;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
