/*
 * Holds a CanvasScaler reference and a modifier that defaults to 2600, with no methods.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class IphoneXZoomCorrection : MonoBehaviour {

    public CanvasScaler canvasScaler;
    public float modifier = 2600;
}
