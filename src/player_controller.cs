/*
 * Steers the player sideways from the A/S keys or two touch zones, and turns collisions into
 * score, death or a locked state named enganchado. Start keeps only the selected moto model, sets
 * damage and the sideways speed limits, and builds the touch zones. OnCollisionEnter and
 * OnCollisionExit set enganchado and the impacto flags. Update reads those flags to block
 * steering, add damage to game.level_score each frame, and pick leans and animations. The static
 * enganchado is also read by the scrolling scripts to switch to the slower speed. Once alive is
 * false, Update sets game_engine.game_action to Lose and destroys the player.
 */
using System;
using UnityEngine;

[Serializable]
public class player_controller : MonoBehaviour
{
	public Camera game_camera;
	public GameObject elmiki;
	public GameObject moto_1;
	public GameObject moto_2;
	public GameObject moto_3;
	public GameObject combo;
	public GameObject effect;
	public Texture2D enganche_focus;
	public Texture2D left_control;
	public Texture2D right_control;
	public bool left_press;
	public bool right_press;
	public Rect left_zone;
	public Rect right_zone;
	public AudioSource sound_moto_engine_1;
	public AudioSource sound_moto_engine_2;
	public AudioSource sound_moto_engine_3;
	public AudioSource sound_mofa_1;
	public AudioSource sound_mofa_2;
	public AudioSource sound_mofa_3;
	public AudioSource sound_mofa_4;
	public AudioSource sound_mofa_5;
	public AudioSource sound_mofa_6;
	public AudioSource sound_rayones;
	/// <summary>
	/// Points added to game.level_score on each frame while enganchado. Start sets it to 1, 2 or 4
	/// by moto; otherwise it stays 0.
	/// </summary>
	private int damage;
	/// <summary>
	/// Current sideways speed. Update moves x by velocidad * deltaTime / 5, so 15 gives 3 units per
	/// second.
	/// </summary>
	private int velocidad;
	/// <summary>
	/// Static and shared. Once it is false, the next Update reports Lose to game_engine and
	/// destroys this object.
	/// </summary>
	[NonSerialized]
	public static bool alive = true;
	/// <summary>
	/// Sideways speed limits; Start overwrites these defaults for moto 1 to 3.
	/// </summary>
	private int velocidad_max_l = -15;
	private int velocidad_max_r = 15;
	/// <summary>
	/// Latch so that the raspando clip and scraping sound start once per engagement rather than
	/// every frame.
	/// </summary>
	private bool enganchado_action;
	/// <summary>
	/// impacto_left and impacto_right block further steering into the joint just hit. impacto_stand
	/// marks a bounce taken while not steering and prevents a second one.
	/// </summary>
	private bool impacto_left;
	private bool impacto_right;
	private bool impacto_stand;
	[NonSerialized]
	public static bool enganchado;
	/// <summary>
	/// Last steering direction: "L", "R" or empty. It decides whether a joint contact engages or
	/// bounces.
	/// </summary>
	private string direction = string.Empty;
	/// <summary>
	/// True while a bonus clip plays, so the andando and raspando clips do not replace it.
	/// </summary>
	private bool bonus_animation;

	public virtual void Start()
	{
		// Each moto choice destroys the other two models and sets symmetric limits. Moto 2 moves
		// sideways fastest (15), and moto 3 scores fastest while engaged (4 per frame).
		if (game.moto_selected == 1)
		{
			UnityEngine.Object.Destroy(moto_2);
			UnityEngine.Object.Destroy(moto_3);
			damage = 1;
			velocidad_max_l = -8;
			velocidad_max_r = 8;
			if (game.hab_sound == 1)
			{
				sound_moto_engine_1.Play();
			}
		}
		if (game.moto_selected == 2)
		{
			UnityEngine.Object.Destroy(moto_1);
			UnityEngine.Object.Destroy(moto_3);
			damage = 2;
			velocidad_max_l = -15;
			velocidad_max_r = 15;
			if (game.hab_sound == 1)
			{
				sound_moto_engine_2.Play();
			}
		}
		if (game.moto_selected == 3)
		{
			UnityEngine.Object.Destroy(moto_1);
			UnityEngine.Object.Destroy(moto_2);
			damage = 4;
			velocidad_max_l = -11;
			velocidad_max_r = 11;
			if (game.hab_sound == 1)
			{
				sound_moto_engine_3.Play();
			}
		}
		// Touch positions have their origin at bottom-left, so y from 1/36 to 15/36 of height is a
		// lower strip. On 1920x1080 the left zone is (32, 30, 448, 420). OnGUI draws the control
		// images at 21/36 from the top, which is the same area in GUI coordinates.
		left_zone = new Rect(Screen.width * 1 / 60, Screen.height * 1 / 36, Screen.width * 14 / 60, Screen.height * 14 / 36);
		// The right zone mirrors the left, starting at 45/60 of width (1440 on a 1920-pixel
		// screen).
		right_zone = new Rect(Screen.width * 45 / 60, Screen.height * 1 / 36, Screen.width * 14 / 60, Screen.height * 14 / 36);
		game_camera = Camera.main;
		direction = string.Empty;
		impacto_left = false;
		impacto_stand = false;
		impacto_right = false;
		// enganchado is static, so it is cleared here to begin each run unengaged.
		enganchado = false;
	}

	public virtual void OnGUI()
	{
		// A control highlight is drawn only while its zone is held during live, unpaused play.
		if (game.game_state == "Play" && !game.pause && alive)
		{
			GUI.depth = 2;
			if (left_press)
			{
				GUI.DrawTexture(new Rect(Screen.width * 1 / 60, Screen.height * 21 / 36, Screen.width * 14 / 60, Screen.height * 14 / 36), left_control, ScaleMode.StretchToFill, true);
			}
			if (right_press)
			{
				GUI.DrawTexture(new Rect(Screen.width * 45 / 60, Screen.height * 21 / 36, Screen.width * 14 / 60, Screen.height * 14 / 36), right_control, ScaleMode.StretchToFill, true);
			}
		}
		// The full-screen enganche_focus overlay shows whenever enganchado is set, with no state
		// or pause check.
		if (enganchado)
		{
			GUI.depth = 3;
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), enganche_focus, ScaleMode.StretchToFill, true);
		}
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		// Contacts are ignored once dead or while paused. The tag checks are separate ifs, so each
		// contact is tested against all of them.
		if (alive && !game.pause)
		{
			// A leftjoint hit while steering right engages: sideways speed drops to 0 and x snaps
			// to the joint's x. With no steering it bounces once at twice velocidad_max_l, for
			// example -30 for moto 2.
			if (collision.collider.tag == "leftjoint")
			{
				if (direction == "R")
				{
					impacto_left = true;
					enganchado = true;
					velocidad = 0;
					Vector3 position = transform.position;
					position.x = collision.transform.position.x;
					transform.position = position;
				}
				if (direction == string.Empty && !impacto_stand)
				{
					impacto_stand = true;
					velocidad = velocidad_max_l * 2;
				}
			}
			// This mirrors the leftjoint case: steering left engages, and an idle contact bounces
			// right at twice velocidad_max_r.
			if (collision.collider.tag == "rightjoint")
			{
				if (direction == "L")
				{
					impacto_right = true;
					enganchado = true;
					velocidad = 0;
					Vector3 position = transform.position;
					position.x = collision.transform.position.x;
					transform.position = position;
				}
				if (direction == string.Empty && !impacto_stand)
				{
					impacto_stand = true;
					velocidad = velocidad_max_r * 2;
				}
			}
			// A retroauto adds 100 points and raises both retrovisores counters. It spawns effect
			// where the hit object was, then destroys that object.
			if (collision.collider.tag == "retroauto")
			{
				game.level_score += 100;
				game_engine.retrovisores++;
				game_engine.bonus_retrovisores++;
				game_engine.game_action = "Reventar";
				UnityEngine.Object.Instantiate(effect, collision.gameObject.transform.position, Quaternion.identity);
				UnityEngine.Object.Destroy(collision.gameObject);
			}
			// An autos contact kills only when not engaged; obstaculos always kill.
			if (collision.collider.tag == "autos" && !enganchado)
			{
				alive = false;
			}
			if (collision.collider.tag == "obstaculos")
			{
				alive = false;
			}
			if (collision.collider.tag == "arepas")
			{
				game_engine.arepas++;
				// Integer Random.Range(1, 50) returns 1 to 49, so each arepa adds 101 to 149;
				// Round and the float math leave that whole number unchanged.
				game.level_score = (int)(game.level_score + (100f + Mathf.Round(UnityEngine.Random.Range(1, 50))));
				game_engine.game_action = "Comer";
				UnityEngine.Object.Destroy(collision.gameObject);
			}
		}
	}

	public virtual void OnCollisionExit(Collision collision)
	{
		// Leaving a joint clears enganchado, impacto_stand and that side's impacto flag, which
		// allows steering again. Exits outside live, unpaused play are ignored.
		if (alive && game.game_state == "Play" && !game.pause)
		{
			if (collision.collider.tag == "leftjoint")
			{
				impacto_left = false;
				impacto_stand = false;
				enganchado = false;
			}
			if (collision.collider.tag == "rightjoint")
			{
				impacto_right = false;
				impacto_stand = false;
				enganchado = false;
			}
		}
	}

	public virtual void Update()
	{
		if (game.game_state == "Play" && !game.pause && alive)
		{
			// Camera mode 2 makes the camera track the player's x.
			if (game.camera_mode == 2)
			{
				Vector3 cameraPosition = game_camera.transform.position;
				cameraPosition.x = transform.position.x;
				game_camera.transform.position = cameraPosition;
			}
			Vector3 position = transform.position;
			position.x += velocidad * Time.deltaTime / 5f;
			transform.position = position;
			// x is clamped to [-4.5, 4.5], and hitting an edge zeroes sideways speed, which also
			// ends a bounce.
			if (!(transform.position.x >= -4.5f))
			{
				velocidad = 0;
				position = transform.position;
				position.x = -4.5f;
				transform.position = position;
			}
			if (!(transform.position.x <= 4.5f))
			{
				velocidad = 0;
				position = transform.position;
				position.x = 4.5f;
				transform.position = position;
			}
			// Only a single touch is read; zero or several touches release both buttons. A press
			// stays set until the touch count changes, even if the finger leaves the zone, and it
			// blocks the other side meanwhile.
			if (Input.touchCount == 1)
			{
				if (left_zone.Contains(Input.GetTouch(0).position) && !right_press)
				{
					left_press = true;
				}
				if (right_zone.Contains(Input.GetTouch(0).position) && !left_press)
				{
					right_press = true;
				}
			}
			else
			{
				left_press = false;
				right_press = false;
			}
			// Pressing both keys, or both zones, cancels out. Steering left is refused while
			// engaged, or while impacto_right is set after steering left into a rightjoint, until
			// OnCollisionExit clears it.
			if (Input.GetKey("a") && !Input.GetKey("s") || left_press && !right_press)
			{
				if (!(transform.position.x <= -8f) && !impacto_right && !enganchado)
				{
					direction = "L";
					Quaternion mikiRotation = elmiki.transform.rotation;
					// This writes the raw quaternion z component to give a small lean; the right
					// branch uses -0.05.
					mikiRotation.z = 0.05f;
					elmiki.transform.rotation = mikiRotation;
					if (game.moto_selected == 1)
					{
						Quaternion motoRotation = moto_1.transform.rotation;
						motoRotation.z = 0.05f;
						moto_1.transform.rotation = motoRotation;
					}
					if (game.moto_selected == 2)
					{
						Quaternion motoRotation = moto_2.transform.rotation;
						motoRotation.z = 0.05f;
						moto_2.transform.rotation = motoRotation;
					}
					if (game.moto_selected == 3)
					{
						Quaternion motoRotation = moto_3.transform.rotation;
						motoRotation.z = 0.05f;
						moto_3.transform.rotation = motoRotation;
					}
					// Full speed is applied at once, with no acceleration.
					velocidad = velocidad_max_l;
				}
			}
			if (Input.GetKey("s") && !Input.GetKey("a") || right_press && !left_press)
			{
				if (!(transform.position.x >= 8f) && !impacto_left && !enganchado)
				{
					direction = "R";
					Quaternion mikiRotation = elmiki.transform.rotation;
					mikiRotation.z = -0.05f;
					elmiki.transform.rotation = mikiRotation;
					if (game.moto_selected == 1)
					{
						Quaternion motoRotation = moto_1.transform.rotation;
						motoRotation.z = -0.05f;
						moto_1.transform.rotation = motoRotation;
					}
					if (game.moto_selected == 2)
					{
						Quaternion motoRotation = moto_2.transform.rotation;
						motoRotation.z = -0.05f;
						moto_2.transform.rotation = motoRotation;
					}
					if (game.moto_selected == 3)
					{
						Quaternion motoRotation = moto_3.transform.rotation;
						motoRotation.z = -0.05f;
						moto_3.transform.rotation = motoRotation;
					}
					velocidad = velocidad_max_r;
				}
			}
			// With no input, no engagement and no bounce, the lean resets and sideways speed
			// stops. During a bounce impacto_stand keeps this branch off, so the bounce speed runs
			// until the joint is left or an edge clamp stops it.
			if (!left_press && !right_press && !enganchado && !impacto_stand && !Input.GetKey("a") && !Input.GetKey("s"))
			{
				direction = string.Empty;
				Quaternion mikiRotation = elmiki.transform.rotation;
				mikiRotation.z = 0f;
				elmiki.transform.rotation = mikiRotation;
				if (game.moto_selected == 1)
				{
					Quaternion motoRotation = moto_1.transform.rotation;
					motoRotation.z = 0f;
					moto_1.transform.rotation = motoRotation;
				}
				else if (game.moto_selected == 2)
				{
					Quaternion motoRotation = moto_2.transform.rotation;
					motoRotation.z = 0f;
					moto_2.transform.rotation = motoRotation;
				}
				else if (game.moto_selected == 3)
				{
					Quaternion motoRotation = moto_3.transform.rotation;
					motoRotation.z = 0f;
					moto_3.transform.rotation = motoRotation;
				}
				velocidad = 0;
			}
			if (enganchado)
			{
				// This is added once per frame, so the gain depends on frame rate: moto 3 at 60
				// fps gains 240 per second.
				game.level_score += damage;
				// raspando and the scraping sound start once per engagement, unless a bonus clip
				// is playing.
				if (!enganchado_action && !bonus_animation)
				{
					enganchado_action = true;
					elmiki.animation.Play("raspando");
					if (game.hab_sound == 1)
					{
						sound_rayones.Play();
					}
				}
				// While engaged, the lean is swapped for a y twist matching the steering
				// direction: 0.1 for the rider and 0.05 for the moto, negated for "L".
				if (direction == "R")
				{
					Quaternion mikiRotation = elmiki.transform.rotation;
					mikiRotation.z = 0f;
					elmiki.transform.rotation = mikiRotation;
					mikiRotation = elmiki.transform.rotation;
					mikiRotation.y = 0.1f;
					elmiki.transform.rotation = mikiRotation;
					if (game.moto_selected == 1)
					{
						Quaternion motoRotation = moto_1.transform.rotation;
						motoRotation.z = 0f;
						moto_1.transform.rotation = motoRotation;
						motoRotation = moto_1.transform.rotation;
						motoRotation.y = 0.05f;
						moto_1.transform.rotation = motoRotation;
					}
					if (game.moto_selected == 2)
					{
						Quaternion motoRotation = moto_2.transform.rotation;
						motoRotation.z = 0f;
						moto_2.transform.rotation = motoRotation;
						motoRotation = moto_2.transform.rotation;
						motoRotation.y = 0.05f;
						moto_2.transform.rotation = motoRotation;
					}
					if (game.moto_selected == 3)
					{
						Quaternion motoRotation = moto_3.transform.rotation;
						motoRotation.z = 0f;
						moto_3.transform.rotation = motoRotation;
						motoRotation = moto_3.transform.rotation;
						motoRotation.y = 0.05f;
						moto_3.transform.rotation = motoRotation;
					}
				}
				if (direction == "L")
				{
					Quaternion mikiRotation = elmiki.transform.rotation;
					mikiRotation.z = 0f;
					elmiki.transform.rotation = mikiRotation;
					mikiRotation = elmiki.transform.rotation;
					mikiRotation.y = -0.1f;
					elmiki.transform.rotation = mikiRotation;
					if (game.moto_selected == 1)
					{
						Quaternion motoRotation = moto_1.transform.rotation;
						motoRotation.z = 0f;
						moto_1.transform.rotation = motoRotation;
						motoRotation = moto_1.transform.rotation;
						motoRotation.y = -0.05f;
						moto_1.transform.rotation = motoRotation;
					}
					if (game.moto_selected == 2)
					{
						Quaternion motoRotation = moto_2.transform.rotation;
						motoRotation.z = 0f;
						moto_2.transform.rotation = motoRotation;
						motoRotation = moto_2.transform.rotation;
						motoRotation.y = -0.05f;
						moto_2.transform.rotation = motoRotation;
					}
					if (game.moto_selected == 3)
					{
						Quaternion motoRotation = moto_3.transform.rotation;
						motoRotation.z = 0f;
						moto_3.transform.rotation = motoRotation;
						motoRotation = moto_3.transform.rotation;
						motoRotation.y = -0.05f;
						moto_3.transform.rotation = motoRotation;
					}
				}
			}
			else
			{
				// When not engaged: rearm the scrape latch, return to andando unless a bonus clip
				// plays, stop the scraping sound and clear the y twist.
				enganchado_action = false;
				if (!bonus_animation)
				{
					elmiki.animation.Play("andando");
				}
				if (game.hab_sound == 1)
				{
					sound_rayones.Stop();
				}
				Quaternion mikiRotation = elmiki.transform.rotation;
				mikiRotation.y = 0f;
				elmiki.transform.rotation = mikiRotation;
				if (game.moto_selected == 1)
				{
					Quaternion motoRotation = moto_1.transform.rotation;
					motoRotation.y = 0f;
					moto_1.transform.rotation = motoRotation;
				}
				if (game.moto_selected == 2)
				{
					Quaternion motoRotation = moto_2.transform.rotation;
					motoRotation.y = 0f;
					moto_2.transform.rotation = motoRotation;
				}
				if (game.moto_selected == 3)
				{
					Quaternion motoRotation = moto_3.transform.rotation;
					motoRotation.y = 0f;
					moto_3.transform.rotation = motoRotation;
				}
			}
			// game_engine.bonus is consumed here. A combo object is spawned, the bonus counters
			// are reset, and a random taunt plays.
			if (game_engine.bonus)
			{
				UnityEngine.Object.Instantiate(combo, new Vector3(0, 0, 0), Quaternion.identity);
				bonus_animation = true;
				game_engine.bonus = false;
				game_engine.bonus_timer = 0;
				game_engine.bonus_retrovisores = 0;
				// Integer Range(1, 7) yields 1 to 6. Values 1 to 3 play bonus1 and 4 to 6 play
				// bonus2, each with its own sound when sound is enabled.
				float mofa = Mathf.Round(UnityEngine.Random.Range(1, 7));
				if (game.hab_sound == 1)
				{
					if (mofa == 1f)
					{
						elmiki.animation.Play("bonus1");
						sound_mofa_1.Play();
					}
					if (mofa == 2f)
					{
						elmiki.animation.Play("bonus1");
						sound_mofa_2.Play();
					}
					if (mofa == 3f)
					{
						elmiki.animation.Play("bonus1");
						sound_mofa_3.Play();
					}
					if (mofa == 4f)
					{
						elmiki.animation.Play("bonus2");
						sound_mofa_4.Play();
					}
					if (mofa == 5f)
					{
						elmiki.animation.Play("bonus2");
						sound_mofa_5.Play();
					}
					if (mofa == 6f)
					{
						elmiki.animation.Play("bonus2");
						sound_mofa_6.Play();
					}
				}
				else
				{
					elmiki.animation.Play((mofa <= 3f) ? "bonus1" : "bonus2");
				}
			}
			// Once no bonus or raspando clip is running, fall back to andando and clear
			// bonus_animation so scraping can animate again.
			if (!elmiki.animation.IsPlaying("bonus1") && !elmiki.animation.IsPlaying("bonus2") && !elmiki.animation.IsPlaying("raspando"))
			{
				elmiki.animation.Play("andando");
				bonus_animation = false;
			}
		}
		// This sits outside the Play check, so death is handled regardless of state or pause.
		if (!alive)
		{
			game_engine.game_action = "Lose";
			UnityEngine.Object.Destroy(gameObject);
		}
		// A Win state also removes the player.
		if (game.game_state == "Win")
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
