/*
 * Unity component whose Start and Update bodies are empty.
 */
using UnityEngine;

public class ReviewUI : UIClass
{
    void Start () {
		
	}
	
	void Update () {
		
	}
}
