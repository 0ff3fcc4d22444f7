/*
 * Plays a page-turn clip on each frame a request is pending. bNext wins over bPrevious and
 * bDisplay over bDisappear; the flag just played is cleared, so each request starts its clip once.
 */
using UnityEngine;

public class UITurning : MonoBehaviour {
	
	public  bool bDisplay;
	public bool bDisappear;
	
	public bool bNext;
	public bool bPrevious;
	
	// Use this for initialization
	void Start (){
	
	}
	
	// Update is called once per frame
	void Update (){
		if(bNext){
			NextOp();
		}else if (bPrevious){
			ProOp();
		}
	}
	
	void NextOp(){
		
		if(bDisplay){
			animation.Play("NextOpDisplay");
			bDisplay = false;
		}else if(bDisappear){
			animation.Play("NextOpDisappear");
			bDisappear = false;
		}
			
	}
	void ProOp(){
		
		if(bDisplay){
			animation.Play("ProOpDisplay");
			bDisplay = false;
		}else if(bDisappear){
			animation.Play("ProOpDisappear");
			bDisappear = false;
		}
	}
}
