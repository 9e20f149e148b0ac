/*
 * Scales the object to 1.15 on every axis at quality levels 0 to 2; other levels leave its scale
 * unchanged.
 */
using UnityEngine;

public class SkyDome : MonoBehaviour
{
	void Start ()
	{
		switch(QualitySettings.GetQualityLevel()){
		case 0:
			transform.localScale = new Vector3(1.15f, 1.15f, 1.15f);
			break;
		case 1:
			transform.localScale = new Vector3(1.15f, 1.15f, 1.15f);
			break;
		case 2:
			transform.localScale = new Vector3(1.15f, 1.15f, 1.15f);
			break;
		}
	}
}
