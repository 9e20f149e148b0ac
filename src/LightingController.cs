/*
 * Sets fog start and end distances for quality levels 0 to 2, then blends fog color, ambient
 * light, and the directional light's color and intensity from their Start values to their End
 * values over ChangeTime seconds after Start.
 */
using UnityEngine;

public class LightingController : MonoBehaviour {

	public Color StartLightColor;
	public Color EndLightColor;

	public Color StartAmbient;
	public Color EndAmbient;
	
	public Color StartFogColor;
	public Color EndFogColor;

	public float StartIntensity;
	public float EndIntensity;

	public float ChangeTime;


	public Light DirectionalLight;
	private float startTime;
	// Use this for initialization
	void Start () {
		// Quality levels above 2 keep whatever fog distances were already set.
		switch(QualitySettings.GetQualityLevel()){
		case 0:
			// Low Quality
			RenderSettings.fogStartDistance = 400;
			RenderSettings.fogEndDistance = 850;
			break;	
		case 1:
			RenderSettings.fogStartDistance = 400;
			RenderSettings.fogEndDistance = 850;
			break;
		case 2:
			RenderSettings.fogStartDistance = 400;
			RenderSettings.fogEndDistance = 850;
			break;
			
			
		}
		startTime = Time.time;
		// The light found by name replaces any light assigned in the inspector.
		DirectionalLight = GameObject.Find ("Directional light").GetComponent<Light> ();
		
		RenderSettings.fogColor = StartFogColor;
		RenderSettings.ambientLight = StartAmbient;
		DirectionalLight.color = StartLightColor;
		DirectionalLight.intensity = StartIntensity;


	}
	
	// Update is called once per frame
	void Update () {
		
		// Lerp clamps its factor to 0 to 1, so with ChangeTime 10 the values are halfway at 5
		// seconds and hold at the End values after 10.
		RenderSettings.fogColor = Color.Lerp (StartFogColor, EndFogColor, (Time.time - startTime) / ChangeTime);
		RenderSettings.ambientLight = Color.Lerp (StartAmbient, EndAmbient, (Time.time - startTime)/ChangeTime);

		DirectionalLight.color = Color.Lerp (StartLightColor, EndLightColor, (Time.time - startTime) / ChangeTime);
		DirectionalLight.intensity = Mathf.Lerp (StartIntensity, EndIntensity, (Time.time - startTime) / ChangeTime);

		
		
		
	}
}
