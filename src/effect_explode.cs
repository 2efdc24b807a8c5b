using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class effect_explode : MonoBehaviour
{
	private float Seconds;
	public effect_explode()
	{
		Seconds = 0.2f;
	}

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(Seconds);
		UnityEngine.Object.Destroy(((Component)this).gameObject);
	}

	public virtual void Update()
	{
		float x = ((Component)this).transform.localScale.x + 0.15f;
		Vector3 localScale = ((Component)this).transform.localScale;
		localScale.x = x;
		((Component)this).transform.localScale = localScale;
		float y = ((Component)this).transform.localScale.y + 0.15f;
		Vector3 localScale2 = ((Component)this).transform.localScale;
		localScale2.y = y;
		((Component)this).transform.localScale = localScale2;
		float z = ((Component)this).transform.localScale.z + 0.15f;
		Vector3 localScale3 = ((Component)this).transform.localScale;
		localScale3.z = z;
		((Component)this).transform.localScale = localScale3;
		if (game.game_state == "Play" && !game.pause)
		{
			float z7;
			Vector3 position;
			float z8;
			Vector3 position2;
			if (!player_controller.enganchado)
			{
				z7 = ((Component)this).transform.position.z - game.velocidad_normal * Time.deltaTime;
				position = ((Component)this).transform.position;
				float z10 = position.z = z7;
				Vector3 position3 = ((Component)this).transform.position = position;
			}
			else
			{
				z8 = ((Component)this).transform.position.z - game.velocidad_enganche * Time.deltaTime;
				position2 = ((Component)this).transform.position;
				float z11 = position2.z = z8;
				Vector3 position4 = ((Component)this).transform.position = position2;
			}
		}
	}
}
