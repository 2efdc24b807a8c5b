/*
 * Animates the main-menu character on a seconds counter: Cronometro raises contador once per
 * second, and while the menu is "Principal" Update starts the talking animation and voice at 20
 * and returns to idle at 22.
 */
using UnityEngine;

[System.Serializable]
public class main_menu_miki : MonoBehaviour {
    public bool hablando = false;
    public int contador;
    public AudioSource listo_el_mio;

    public void Start(){
        InvokeRepeating("Cronometro",0,1);
    }
	public void Update ()
    {
        if(contador == 20 && main_menu.menu_state == "Principal" && !hablando)
        {
            hablando = true;
            animation.Play("hablando");
            if(game.hab_sound == 1)
            {
                listo_el_mio.Play();
            }
        }

        if(contador == 22 && main_menu.menu_state == "Principal")
        {
            contador = 0;
            hablando = false;
            animation.Play("parado");
        }  


        // Catches a count that ran past 22 while another menu state was showing.
        if(contador > 30 && main_menu.menu_state == "Principal")
        {
            contador = 0;
        }
       
	}

    public void Cronometro(){
        contador++;
    }
}
