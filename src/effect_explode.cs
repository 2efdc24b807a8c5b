/*
 * Shows a short burst: the Start coroutine limits its life to 0.2 seconds, while Update grows it
 * and scrolls it with the level.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class effect_explode : MonoBehaviour
{
	private float Seconds = 0.2f;

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(Seconds);
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Update()
	{
		// Growth is 0.15 per axis per frame, not per second, so it depends on frame rate; at 60
		// fps about 12 frames add roughly 1.8.
		Vector3 localScale = transform.localScale;
		localScale.x += 0.15f;
		localScale.y += 0.15f;
		localScale.z += 0.15f;
		transform.localScale = localScale;
		// Scaling continues while paused, but the scrolling stops.
		if (game.game_state == "Play" && !game.pause)
		{
			if (!player_controller.enganchado)
			{
				Vector3 position = transform.position;
				position.z -= game.velocidad_normal * Time.deltaTime;
				transform.position = position;
			}
			else
			{
				Vector3 position = transform.position;
				position.z -= game.velocidad_enganche * Time.deltaTime;
				transform.position = position;
			}
		}
	}
}
