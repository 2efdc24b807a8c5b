/*
 * Moves its object toward negative z during unpaused play, at 30 units per second or 10 while
 * player_controller.enganchado is set, and destroys it on Lose or Win.
 */
using System;
using UnityEngine;

[Serializable]
public class Map_Movement : MonoBehaviour
{
	private int velocidad = 30;

	public virtual void Update()
	{
		if (game.game_state == "Play" && !game.pause)
		{
			if (!player_controller.enganchado)
			{
				velocidad = 30;
			}
			else
			{
				velocidad = 10;
			}
			Vector3 position = transform.position;
			position.z -= velocidad * Time.deltaTime;
			transform.position = position;
		}
		if (game.game_state == "Lose" || game.game_state == "Win")
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}
}
