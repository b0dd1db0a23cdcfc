/*
 * Sets the player's velocity on each physics step from input: the horizontal axis sets x velocity
 * and a held jump key sets an upward velocity; the animator and the sprite's facing follow the
 * input.
 */
using UnityEngine;

public class CharacterController2D : MonoBehaviour {

    private Animator CharacterAnimator;

    private float Speed = 5f;
    private float JumpStrength = 4;
    private float JumpSensitivity = 0.5f;

    private bool FacingRight = true;

	// Use this for initialization
	void Start () {
        CharacterAnimator = GetComponent<Animator>();
    }
	
	void FixedUpdate () {
        float HorizontalInput = Input.GetAxis("Horizontal");
        CharacterAnimator.SetFloat("Speed", Mathf.Abs(HorizontalInput));

        if (Input.GetKey(KeyCode.Space) || Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
        {
            // A jump starts only while vertical velocity is in [0, 0.5), which holds when resting
            // on ground but also briefly near the peak of a jump.
            if (rigidbody2D.velocity.y < JumpSensitivity && rigidbody2D.velocity.y >= 0)
            {
                rigidbody2D.velocity = new Vector2(HorizontalInput * Speed, JumpStrength);
            }
            else
            {
                rigidbody2D.velocity = new Vector2(HorizontalInput * Speed, rigidbody2D.velocity.y);
            }
        }
        else
        {
            rigidbody2D.velocity = new Vector2(HorizontalInput * Speed, rigidbody2D.velocity.y);
        }

        if (HorizontalInput > 0 && !FacingRight)
        {
            Flip();
        }
        else if(HorizontalInput < 0 && FacingRight)
        {
            Flip();
        }
    }

    /// <summary>
    /// Mirrors the sprite by negating local x scale; FacingRight lets the checks above flip only
    /// when the direction changes.
    /// </summary>
    private void Flip()
    {
        FacingRight = !FacingRight;

        Vector3 NewScale = transform.localScale;
        NewScale.x *= -1;
        transform.localScale = NewScale;
    }
}
