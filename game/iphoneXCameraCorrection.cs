/*
 * Holds a camera reference and a field-of-view value, with no methods.
 */
using UnityEngine;

public class iphoneXCameraCorrection : MonoBehaviour {

    public Camera mainCamera;
    public float fieldOfView;
}
