using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base for windows. hiding is true while a window is hidden or hiding.
/// </summary>
public abstract class Screen2 : MonoBehaviour {

	public float endTime;
	public Screen2 nextWindow;
	public bool startWindow;
	public bool isShowing;

	public bool hiding;

	public abstract void ShowWindow();
	public abstract void ChangeWindow();
	public abstract void HideWindow();
	protected abstract IEnumerator ShowingWindow();
	protected abstract IEnumerator HidingWindow();

	public float timeToShow = .4f;

	
	//delay antes é para quando a janela é a primeira a ser chamada e quer o tempo antes de começar.
	public float delayToStartWindow = -1;
	
	//O start serve para animar janelas que começam chamadas, deve ser configurado junto com delayToStartWindow.
	void Start () {
		StartPai();
	}
	
	//O StartPAi é executado na primeira vez que a janela é chamada
	public virtual void StartPai (){
		// Only windows flagged startWindow show themselves at Start. Others are marked hidden, so
		// ShowOnce and TwoAlwaysWindow will open them.
		if(startWindow){
			if(delayToStartWindow > 0){
				ShowWindowWithDelay(delayToStartWindow);
			}else{
				ShowWindow();
			}
			hiding = false;
		}else{
			hiding = true;
		}
		
	}
	
	//Two always window serve para criar janelas que possam ser chamadas em qualquer momento, possa voltar a posição inicial ou ir para posição de destino.
	public virtual void TwoAlwaysWindow(){
		if(!hiding){
			HideWindow();
			hiding = true;
		}else{
			hiding = false;
			ShowWindow();
		}
	}
	
	public virtual void ShowOnce()
	{
		if(hiding)
		{
			hiding = false;
			ShowWindow();
		}
	}
	
	protected void ShowWindowWithDelay(float delay){
		StartCoroutine(ShowingWithDelay(delay));
	}
	
	protected IEnumerator ShowingWithDelay(float delay){
		// This uses scaled time, so the delayed start stalls while Time.timeScale is 0.
		yield return new WaitForSeconds(delay);
		ShowWindow();
	}
	
	
	/// <summary>
	/// Waits in real time, unaffected by Time.timeScale. A positive time always yields at least one
	/// frame.
	/// </summary>
	public static IEnumerator WaitForRealSeconds(float time)
	{
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + time)
		{
			yield return null;
		}
	}


}
