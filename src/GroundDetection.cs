/*
 * Passes trigger contacts with objects tagged "Ground" to the shark controller: entering, and
 * every physics step spent inside, call GroundCollision, and leaving calls GroundCollisonExit.
 */
using UnityEngine;

public class GroundDetection : MonoBehaviour {

	public SharkController _sharkScript;
	void Start () 
	{
	
	}

	void Update () 
	{

	}

	void OnTriggerEnter(Collider _hitGround)
	{
		if(_hitGround.gameObject.tag == "Ground")
		{
			print("hit ground");
			_sharkScript.GroundCollision();
		}
	}

	void OnTriggerStay(Collider _hitGround)
	{
		if(_hitGround.gameObject.tag == "Ground")
		{
			print("hit ground");
			_sharkScript.GroundCollision();
		}
	}

	void OnTriggerExit(Collider _hitGroundExit)
	{
		
		if(_hitGroundExit.gameObject.tag == "Ground")
		{
			print("exit ground");
			_sharkScript.GroundCollisonExit();
		}
	}
}
