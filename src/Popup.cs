/*
 * Scales a Screen2 window in and out by sampling two animation curves, waiting in real seconds so
 * the animation still runs when the time scale is zero. ShowWindow and HideWindow stop any running
 * animation and start the opposite coroutine. Both coroutines read and advance the shared
 * currentTime. After a show finishes, a nonzero endTime schedules ChangeWindow, which shows
 * nextWindow and hides this window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Popup : Screen2 {

	public AnimationCurve curveAnimationScaleShow;
	public AnimationCurve curveAnimationScaleHide;

	public Image alphaBackground;

	private float currentTime;

	
	/// <summary>
	/// Setting either flag freezes the matching animation at its current scale on its next step,
	/// and that coroutine then clears the flag instead of finishing.
	/// </summary>
	public bool _breakHide;
	public bool _breakShow;
	
	//O StartPAi é executado na primeira vez que a janela é chamada
	public override void StartPai () {
		base.StartPai ();
		// Every popup starts at zero scale. If base.StartPai already began a show, the next step
		// of that coroutine overwrites this scale.
		transform.localScale = Vector3.zero;
	}

	public override void ShowWindow(){
		StopAllCoroutines();
		hiding = false;
		StartCoroutine (ShowingWindow());
        BroadcastMessage("OnShowWindow", SendMessageOptions.DontRequireReceiver);
	}
	
	public override void ChangeWindow(){		
		if(nextWindow != null)
		{
			nextWindow.ShowWindow();
		}
		HideWindow();
	}
	
	public override void HideWindow(){

		if( !hiding ){
			// A show cut off here leaves currentTime where it stopped, so the hide curve is
			// sampled from that point, not from 0.
			StopAllCoroutines();
			// A hide before endTime also drops the pending ChangeWindow.
			CancelInvoke("ChangeWindow");
			Debug.Log("esconde "+gameObject.name);
			hiding = true;
			StartCoroutine(HidingWindow());
		}
	}
	
	protected override IEnumerator ShowingWindow(){

		if(alphaBackground != null)
		{
			alphaBackground.enabled = true;
		}
		
		while(true){

			if(_breakShow){
				break;
			}

			transform.localScale = new Vector3(curveAnimationScaleShow.Evaluate(currentTime),curveAnimationScaleShow.Evaluate(currentTime),curveAnimationScaleShow.Evaluate(currentTime));

			// With timeToShow 0.4 each step adds 1/0.4/50 = 0.05, giving about 20 steps that each
			// wait at least 0.01 real seconds.
			currentTime+= 1/timeToShow/50;
			
			if(currentTime>1) {
				break;
			}
			
			yield return WaitForRealSeconds(0.01f);
		}

		if(!_breakShow){
			transform.localScale = new Vector3(curveAnimationScaleShow.Evaluate(1),curveAnimationScaleShow.Evaluate(1),curveAnimationScaleShow.Evaluate(1));

			if(endTime != 0)
				Invoke ("ChangeWindow",endTime);

			currentTime=0;
			isShowing = true;

			_breakHide = false;
		}else{
			_breakShow = false;
		}

	}
	
	protected override IEnumerator HidingWindow(){
		while(true){
			if(_breakHide){
				break;
			}
			
			transform.localScale = new Vector3(curveAnimationScaleHide.Evaluate(currentTime),curveAnimationScaleHide.Evaluate(currentTime),curveAnimationScaleHide.Evaluate(currentTime));
			
			currentTime+= 1/timeToShow/50;
			
			if(currentTime >= 1) {
				break;
			}
			yield return WaitForRealSeconds(0.01f);
		}

		if(!_breakHide){
			
			currentTime=0;
			isShowing = false;

			transform.localScale = Vector3.zero;


			if(alphaBackground != null)
			{
				alphaBackground.enabled = false;
			}

			_breakShow = false;
		}else{
			_breakHide = false;
		}


	}
}
