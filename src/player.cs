/*
 * Moves the player from two hold buttons and a jump call: Update turns button state into facing,
 * animation and footstep sounds, and FixedUpdate applies the horizontal force. Collisions set
 * grounding, bounce on batut and end life on dead or enemy tags, and the cake trigger sets the
 * flag door checks.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class player : MonoBehaviour {
	Animator anim;
	public button_move button_L;
	public button_move button_R;
	public float speed = 15;
	/// <summary>
	/// Set to plus or minus speed by facing while moving.
	/// </summary>
	private float Speed = 3;
	public float jump_power = 100;
	public Rigidbody2D rb;
	public bool right = true;
	public bool left;
	public bool move;
	public bool up;
	public bool down;
	public bool cake;
	public string next_lvl;
	public bool on_ert = true;
	public bool life = true;
AudioSource AS;
	public AudioClip run;
		public AudioClip juump;
		public AudioClip dead;
	bool start_AS = true;
	bool dying;
	int Speed_AS;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody2D> ();
		AS = GetComponent<AudioSource> ();
		anim = GetComponent<Animator> ();
	}
	void FixedUpdate () {
		Vector2 move_force = new Vector2 (10 , 0);

		if (move) {
			// Force applies in the next physics step, so zeroing x velocity stops horizontal speed
			// from building up across steps.
			rb.AddForce (move_force * Speed);
			rb.velocity = new Vector2 (0, rb.velocity.y);
		}
	}
	// Update is called once per frame
	void Update () {
			if (life) {
				if (button_L.press || button_R.press) {
					move = true;
				}
				if (!button_L.press && !button_R.press) {
					move = false;
				}
				if (move) {
					if (life) {
						if (left) {
							Speed = -speed;
						}
						if (right) {
							Speed = speed;
						}
						if (!up && !down) {
							anim.Play ("run");
						}
					
				
					
				
				}
					if (!life) {
						anim.Play ("dead");
					}
				}
				if (!move) {
					if (life) {
						if (!up && !down) {
							anim.Play ("stay");
						}
					
						rb.velocity = new Vector2 (0, rb.velocity.y);
					}
					if (!life) {
						anim.Play ("dead");
					}
				}
				// With both buttons held, the left block flips and sets left, then the right block
				// flips back, so right wins.
				if (button_L.press) {	
					if (life && right) {
						flip ();
						right = false;
					}
					if (!life) {
						anim.Play ("dead");
					}
					left = true;
			
				}
				if (button_R.press) {
					if (life && left) {
						flip ();
						left = false;
					}
					if (!life) {
						anim.Play ("dead");
					}
					right = true;
			
				}
				if (left) {
					right = false;
				}
				if (right) {
					left = false;
				}
				// These use up and down from the previous frame, set below, and override run or
				// stay.
				if (up) {
					anim.Play ("up");
				}
				if (down) {
					anim.Play ("down");
				}
				if (rb.velocity.y > 0) {
					up = true;
					down = false;
				}
				if (rb.velocity.y < 0) {
					up = false;
					down = true;
				}
				if (rb.velocity.y == 0) {
					up = false;
					down = false;
				}
			}
		// Speed_AS counts frames; the first moving frame plays the run clip at once, then it
		// repeats every 15 frames while grounded.
		if (move && on_ert) {
			Speed_AS++;
			if (Speed_AS >= 15 && !start_AS) {
				AS.PlayOneShot (run);
				Speed_AS = 0;
				}
			}
		if (move && start_AS && on_ert) {
			AS.PlayOneShot (run);
			start_AS= false;
			Speed_AS = 0;
		} 
		if (!move) { 
			start_AS = true;
		}
	
		// dying makes the death sound and reload happen once; the level reloads 0.35 seconds
		// later.
		if (!life && !dying) {
			dying = true;
			anim.Play ("dead");
			AS.PlayOneShot (dead);
			Invoke ("ReloadLvl", 0.35f);
		}

	}
	public void jump () {
		if (life) {
			// on_ert is set back to true only by touching a platform, so there is one jump per
			// landing.
			if (on_ert == true) {
				rb.AddForce (Vector2.up * jump_power);
				AS.PlayOneShot (juump);
			}
			on_ert = false;
		}
	}
	void flip () {
		transform.localScale = new Vector3(transform.localScale.x * -1, transform.localScale.y, transform.localScale.z);
	}
	void OnCollisionEnter2D (Collision2D other)  {
		if (other.gameObject.tag == "platform") {
			on_ert = true;
		}
		if (other.gameObject.tag == "dead") {
			life = false;
		}
		if (other.gameObject.tag == "batut" && life) {
			rb.AddForce (Vector2.up * 490);
			on_ert = false;
			AS.PlayOneShot (juump);
		}
		if (other.gameObject.tag == "enemy") {
			life = false;
		}
	}

	void OnTriggerEnter2D (Collider2D other)  {
		if (other.tag == "cake") {
			cake = true;
		}
	}
	void ReloadLvl () {

		Application.LoadLevel (Application.loadedLevel);
	}
}
