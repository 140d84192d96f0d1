using UnityEngine;

/// <summary>
/// The underwater shark's side of the seabed and the mines. While GroundDetection reports the
/// seabed the shark rises off it; a mine's blast throws it back, against the way it faces.
/// </summary>
public class SharkController : MonoBehaviour
{
	public float _riseSpeed = 2f;
	public float _pushSpeed = 10f;
	bool _onGround;

	void Update()
	{
		if (_onGround)
			transform.position = transform.position + Vector3.up * (_riseSpeed * Time.deltaTime);
	}

	public void GroundCollision()
	{
		_onGround = true;
	}

	public void GroundCollisonExit()
	{
		_onGround = false;
	}

	public void PushEffect()
	{
		GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.forward) * -_pushSpeed;
	}
}
