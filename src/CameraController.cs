/*
 * Chooses the tk2d camera's scaling mode from the screen's aspect ratio when the object wakes.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	public static CameraController instance;
	tk2dCamera mainCamera;

	void Awake () {
		mainCamera = gameObject.GetComponent<tk2dCamera> ();
        // A width-to-height ratio of at least 2/3 fits height; a 1080x1920 portrait screen gives
        // 0.5625, so it fits width.
        if ((float)camera.pixelWidth / camera.pixelHeight >= 2f / 3f) {
			mainCamera.resolutionOverride [0].autoScaleMode = tk2dCameraResolutionOverride.AutoScaleMode.FitHeight;
		} else {
			mainCamera.resolutionOverride [0].autoScaleMode = tk2dCameraResolutionOverride.AutoScaleMode.FitWidth;
		}
	}

    // Use this for initialization
    void Start () {   
	}
	
	// Update is called once per frame
	void Update () { 
	}
}
