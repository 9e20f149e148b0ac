/*
 * Sets the camera's far clip plane to 1000 for quality levels 0 to 2; other levels keep the
 * existing value.
 */
using UnityEngine;

public class SetCamFar : MonoBehaviour
{	
	
	void Start ()
	{
		Camera cam = GetComponent<Camera>();
		switch(QualitySettings.GetQualityLevel()){
		case 0:
			cam.farClipPlane = 1000;
			break;
		case 1:
			cam.farClipPlane = 1000;
			break;
		case 2:
			cam.farClipPlane = 1000;
			break;
		}
	}

	void Update ()
	{
		
	}

}
