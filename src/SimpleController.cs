using UnityEngine;

/// <summary>
/// Moves the CharacterController each frame by dir, its x and z scaled by speed.
/// </summary>
public class SimpleController : MonoBehaviour
{
	public Vector3 dir;
	public float speed;
	public bool isGrounded;

	private CharacterController controller;

	public virtual void Start ()
	{
		controller = GetComponent<CharacterController>();
	}

	public virtual void Update ()
	{
		isGrounded = controller.isGrounded;
		ManageDir();
		ManageSpeed();
		Jump();
		controller.Move(new Vector3(dir.x * speed, dir.y, dir.z * speed) * Time.deltaTime);
	}

	public virtual void ManageDir()
	{
	}
	public virtual void ManageSpeed()
	{
	}
	public virtual void Jump()
	{
	}
}
