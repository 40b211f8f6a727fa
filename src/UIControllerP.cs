/*
 * Fades the intro, menu and game panels by changing each panel's CanvasGroup alpha, so all three
 * objects need that component. Each of the three fade coroutines checks and sets transicao, so a
 * request made during another fade is dropped, although gameIniciado still changes. The waits use
 * WaitForSeconds, which follows the time scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIControllerP : MonoBehaviour {

	public GameObject blackScreen;

	public GameObject apresentacao;
	public GameObject menu;
	public GameObject game;

	public Screen2 _fade;
	public bool gameIniciado;

	public bool transicao;

	public float tempoApresentacao = 3f;
	public float tempoTransicao = .5f;

	// Use this for initialization
	void Start () {

		StartCoroutine(sequenciaInicializao());

	}



	IEnumerator sequenciaInicializao(){

		if(!transicao){

			transicao = true;

			// The menu is activated at alpha 0 under the intro, so it is in place before it fades
			// in.
			apresentacao.GetComponent<CanvasGroup>().alpha = 1;	
			menu.GetComponent<CanvasGroup>().alpha = 0;	
			game.GetComponent<CanvasGroup>().alpha = 0;	

			blackScreen.SetActive(true);
			apresentacao.SetActive(true);
			menu.SetActive(true);
			game.SetActive(false);			

			yield return new WaitForSeconds(tempoApresentacao);

			while(true){

				// A step of 0.05 takes about 20 steps to go from alpha 1 to 0.
				apresentacao.GetComponent<CanvasGroup>().alpha -= .05f ;
				
				if(apresentacao.GetComponent<CanvasGroup>().alpha<= 0 )
					break;

				
				yield return new WaitForSeconds(.01f);
			}

			apresentacao.SetActive(false);

			while(true){
				
				// A step of 0.5 brings the menu from 0 to 1 in two steps.
				menu.GetComponent<CanvasGroup>().alpha += .5f ;

				if(menu.GetComponent<CanvasGroup>().alpha>= 1)
					break;

				yield return new WaitForSeconds(.01f);
			}
			blackScreen.SetActive(false);
			

			transicao = false;

		}	

	}




	public void ComecaJogo(){

		gameIniciado = true;

		StartCoroutine(ShowGame());
	}


	IEnumerator ShowGame(){

		if(!transicao){

			transicao = true;

			while(true){				
				// With the default tempoTransicao of 0.5 the step is 1, so the game reaches full
				// alpha on the first pass, while it is still inactive.
				game.GetComponent<CanvasGroup>().alpha += tempoTransicao*2 ;

				if(game.GetComponent<CanvasGroup>().alpha>= 1)
					break;

				yield return new WaitForSeconds(.01f);
			}

			game.SetActive(true);

			while(true){

				menu.GetComponent<CanvasGroup>().alpha -= tempoTransicao ;
			
				if(menu.GetComponent<CanvasGroup>().alpha<= 0 )
					break;

			
				yield return new WaitForSeconds(.01f);
			}

			menu.SetActive(false);					

			transicao = false;
		}
		


	}

	public void VoltarMenu(){
		
		gameIniciado = false;
		
		StartCoroutine(BackMenu());
	}

	IEnumerator BackMenu(){
		
		if(!transicao){
			
			transicao = true;
			
			// The menu is reactivated first and fades in from the alpha ShowGame left. The game
			// stays active until its own fade-out ends.
			menu.SetActive(true);
			
			while(true){
				
				menu.GetComponent<CanvasGroup>().alpha += tempoTransicao ;
				
				if(menu.GetComponent<CanvasGroup>().alpha >= 1 )
					break;
				
				
				yield return new WaitForSeconds(.01f);
			}
			
			while(true){				
				game.GetComponent<CanvasGroup>().alpha -= tempoTransicao ;
				
				if(game.GetComponent<CanvasGroup>().alpha<=0 )
					break;
				
				yield return new WaitForSeconds(.01f);
			}
			
			game.SetActive(false);
			transicao = false;
			
		}
		
	}


	public void AbrirURL(){
	
		StartCoroutine(OpenUrl());
	}

	/// <summary>
	/// Opens a fixed web page with Application.OpenURL. The short wait after it has no effect on
	/// the call.
	/// </summary>
	IEnumerator OpenUrl(){

		Application.OpenURL("http://petsite.example/site/cadastre-seu-pet/");

		yield return new WaitForSeconds(.01f);
	}


}
