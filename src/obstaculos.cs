/*
 * Scrolls its object toward negative z during unpaused play, at the normal or enganche speed
 * chosen by player_controller.enganchado.
 */
using System;
using UnityEngine;

[Serializable]
public class obstaculos : MonoBehaviour
{
	public virtual void Update()
	{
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
		// Culled at z -30 or below.
		if (!(transform.position.z > -30f))
		{
			UnityEngine.Object.Destroy(gameObject);
		}
		// Any game_state other than Play also removes it.
		if (game.game_state != "Play")
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
