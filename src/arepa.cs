using System;
using UnityEngine;

[Serializable]
public class arepa : MonoBehaviour
{
	public arepa()
	{
	}

	public virtual void Update()
	{
		if (game.game_state == "Play" && !game.pause)
		{
			float z;
			Vector3 position;
			float z2;
			Vector3 position2;
			if (!player_controller.enganchado)
			{
				z = ((Component)this).transform.position.z - game.velocidad_normal * Time.deltaTime;
				position = ((Component)this).transform.position;
				float z4 = position.z = z;
				Vector3 position4 = ((Component)this).transform.position = position;
			}
			else
			{
				z2 = ((Component)this).transform.position.z - game.velocidad_enganche * Time.deltaTime;
				position2 = ((Component)this).transform.position;
				float z6 = position2.z = z2;
				Vector3 position6 = ((Component)this).transform.position = position2;
			}
		}
		if (!(((Component)this).transform.position.z > -10f))
		{
			UnityEngine.Object.Destroy(((Component)this).gameObject);
		}
		if (game.game_state != "Play")
		{
			UnityEngine.Object.Destroy(((Component)this).gameObject);
		}
	}
}
