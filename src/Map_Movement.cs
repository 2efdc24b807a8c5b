using System;
using UnityEngine;

[Serializable]
public class Map_Movement : MonoBehaviour
{
	private int velocidad;
	public Map_Movement()
	{
		velocidad = 30;
	}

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
			float z = ((Component)this).transform.position.z - (float)velocidad * Time.deltaTime;
			Vector3 position = ((Component)this).transform.position;
			position.z = z;
			((Component)this).transform.position = position;
		}
		if (game.game_state == "Lose" || game.game_state == "Win")
		{
			UnityEngine.Object.Destroy(((Component)this).gameObject);
		}
	}
}
