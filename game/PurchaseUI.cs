/*
 * Unity component whose Start and Update bodies are empty.
 */
using UnityEngine;

public class PurchaseUI : MonoBehaviour
{
    void Start () {
		
	}
	
	void Update () {
		
	}
}
