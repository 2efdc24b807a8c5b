/*
 * Destroys its own object three seconds after Start begins, using a coroutine wait.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class admob_timer : MonoBehaviour
{
	private float Seconds = 3f;

	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(Seconds);
		UnityEngine.Object.Destroy(gameObject);
	}
}
