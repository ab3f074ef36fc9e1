/*
 * Holds an inspector offset value; the class has no methods.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class IphoneXCorrection : MonoBehaviour {

    public float offset;
}
