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
		float x = transform.localScale.x + 0.15f;
		Vector3 localScale = transform.localScale;
		localScale.x = x;
		transform.localScale = localScale;
		float y = transform.localScale.y + 0.15f;
		Vector3 localScale2 = transform.localScale;
		localScale2.y = y;
		transform.localScale = localScale2;
		float z = transform.localScale.z + 0.15f;
		Vector3 localScale3 = transform.localScale;
		localScale3.z = z;
		transform.localScale = localScale3;
		if (game.game_state == "Play" && !game.pause)
		{
			if (!player_controller.enganchado)
			{
				float positionZ = transform.position.z - game.velocidad_normal * Time.deltaTime;
				Vector3 position = transform.position;
				position.z = positionZ;
				transform.position = position;
			}
			else
			{
				float positionZ = transform.position.z - game.velocidad_enganche * Time.deltaTime;
				Vector3 position = transform.position;
				position.z = positionZ;
				transform.position = position;
			}
		}
	}
}
