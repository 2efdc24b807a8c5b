using UnityEngine;
using System.Collections;

[System.Serializable]
public class g : MonoBehaviour {
	/* EVALUATE SCORE */
	private string evaluate_url = "http://www.examplestudio.example/juegos/MotoTaxiDestroyer/php/android_evaluate.php?score="+game.global_score;

	// Use this for initialization
	public IEnumerator Start () {
		WWW conexion = InternetConnection();
		yield return conexion;
		if(string.IsNullOrEmpty(conexion.error)){
			//Internet disponible
			StartCoroutine(Evaluate());
		}
		else{
			Application.LoadLevel(0);
		}
	}
	
	/*
    This function starts the request that gets the state of Internet connection: no error when connected
    Esta función inicia la solicitud que consigue el estado de conexión a Internet: sin error si hay conexión
	*/
	public WWW InternetConnection() {
		return new WWW("http://www.google.com");
	}

	/* Evaluate the score on the server */
	
	public IEnumerator Evaluate()
	{	
		WWW quarebex_evaluate = new WWW(evaluate_url);
		yield return quarebex_evaluate;		
		
		if(!string.IsNullOrEmpty(quarebex_evaluate.error))
	    {
	        Application.LoadLevel(0);//go to MainMenu
	    }
	    else
	    {
			string evaluate_result = quarebex_evaluate.text;
			
			if (evaluate_result == "0"){
				Application.LoadLevel(0);//go to MainMenu
			}
			else if (evaluate_result == "1"){
				StartCoroutine(New_record());				
			}
			else{
				Application.LoadLevel(0);//go to MainMenu
			} 
		}
	}

	public IEnumerator New_record()
	{
		string send_url = summit_url+"name="+WWW.EscapeURL(game.player_name ?? "")+"&score="+game.global_score;

		WWW save_record = new WWW(send_url);
		yield return save_record;		
		
		if(!string.IsNullOrEmpty(save_record.error))
	    {
			Application.LoadLevel(0);//go to MainMenu
	    }
	    else
	    {
            Application.LoadLevel(1);//go to level 1
		}
	}	

	private string summit_url = "http://www.examplestudio.example/juegos/MotoTaxiDestroyer/php/android_summit.php?";
}
