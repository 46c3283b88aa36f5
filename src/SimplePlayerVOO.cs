/*
 * Supplies the SimpleController hooks for camera-relative walking or running, and for jumping with
 * optional extra air jumps and its own gravity.
 */
using UnityEngine;

public class SimplePlayerVOO : SimpleController
{
	public int jumpNB;
	public bool canRun;
	public bool canJump;
	public bool canMultiJump;
	public float walkSpeed = 10f;
	public float runSpeed = 20f;
	public float jumpForce = 19f ;
	public float gravityForce = 25f ;
	public int maxJumpNB = 4;

	private Camera mainCamera;

	public override void Start ()
	{
		base.Start();
		mainCamera=Camera.main;
	}

	public override void Update ()
	{
		base.Update();
	}

	public override void ManageDir()
	{
		// Only x and z are taken so camera pitch never writes into dir.y, which Jump owns; tilting
		// the camera down shortens the forward part.
		dir.x = (Input.GetAxis("Horizontal") * mainCamera.transform.right + Input.GetAxis("Vertical") * mainCamera.transform.forward).x;
		dir.z = (Input.GetAxis("Horizontal") * mainCamera.transform.right + Input.GetAxis("Vertical") * mainCamera.transform.forward).z;

	}
	public override void ManageSpeed()
	{
		if (Input.GetKey(KeyCode.LeftShift) && canRun) {
			speed = runSpeed;
		} else {
			speed = walkSpeed;
		}
	}
	public override void Jump()
	{
		
		if (Input.GetKeyDown (KeyCode.Space)) {
			
			if (canJump) {
				if (isGrounded) {
					jumpNB = 0;
					dir.y = jumpForce;
					// With maxJumpNB 4, the ground jump leaves jumpNB at 1 and air jumps are
					// allowed at 1, 2 and 3, four jumps in all.
					jumpNB++;
				} else if (canMultiJump && jumpNB < maxJumpNB) {
					dir.y = jumpForce;
					jumpNB++;
				}
				
			}
		} else {
			if (!isGrounded) {
				dir.y -= gravityForce * Time.deltaTime;
			} else {
				dir.y = 0;
			}
		}
	}
}
