/*
 * Logs a GameBooted custom event to Fabric Answers when this component starts.
 */
using UnityEngine;


public class GameBoot : MonoBehaviour {
	
	void Start () 
	{
		Fabric.Answers.Answers.LogCustom("GameBooted");
	}
}
