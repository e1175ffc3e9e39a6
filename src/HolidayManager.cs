/*
 * Loads a seasonal decoration prefab from Resources according to the date read when the component
 * was created, and instantiates it in Awake.
 */
using System;
using UnityEngine;

public class HolidayManager : MonoBehaviour {
	private GameObject toInstantinate;	
	private System.DateTime now = System.DateTime.Now;
		
	void Awake () {	
		
		// The branches are tested in order. If none matches, or the load yields no GameObject,
		// nothing is created.
		if(now.Day >= 14 && now.Day < 28 && now.Month == 12)
		{
			toInstantinate  = Resources.Load("ChristmasDecor") as GameObject;
		} else if(now.Day == 31 && now.Month == 12) {
			toInstantinate  = Resources.Load("NewYear") as GameObject;
		} else if((now.Day == 1 || now.Day == 2) && now.Month == 1) { 
			toInstantinate  = Resources.Load("NewYear") as GameObject;
		} else if(now.Day == 14 && now.Month == 2) {
			toInstantinate  = Resources.Load("Valentines") as GameObject;
		}
		
		CreateDecor();		
	}		
	
	private void CreateDecor() {
		if(toInstantinate != null){
			Instantiate(toInstantinate);		   		   
		}
	}
}
