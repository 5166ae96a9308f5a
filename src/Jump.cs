/*
 * Runs one game cycle when started, then pushes the 2D rigidbody each frame from the arrow keys.
 */
using UnityEngine;

public class jump : MonoBehaviour
{
	public bool jumping;

	void Start() {
		Game.GetInstance().ExecuteCycle();
	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetKey(KeyCode.UpArrow))
		{
			// Force is added every frame the key is held, so speed keeps building.
			rigidbody2D.AddForce(new Vector2(0, 42));
		}
		if (Input.GetKey(KeyCode.RightArrow))
		{
			rigidbody2D.AddForce(new Vector2(42, 0));
		}
		else if (Input.GetKey(KeyCode.LeftArrow))
		{
			// Right wins when both horizontal keys are held.
			rigidbody2D.AddForce(new Vector2(-42, 0));
		}
	}
}
