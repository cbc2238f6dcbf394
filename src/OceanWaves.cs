using UnityEngine;

public class OceanWaves : MonoBehaviour {
	public float CurveSpeed = 0.0f;
	public float WaveAggression = 0.0f;
	public bool Foreground = false;
	private float fTime = 0.0f;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () 
	{ 
		fTime += Time.deltaTime * CurveSpeed;
		// Foreground pieces bob vertically and the rest sway sideways. The sine is a velocity, so
		// the offset swings with amplitude WaveAggression / CurveSpeed.
		Vector3 f = new Vector3(Foreground? 0 : Mathf.Sin(fTime) * WaveAggression,!Foreground? 0 : Mathf.Sin(fTime) * WaveAggression,0);
		transform.position = transform.position + f * Time.deltaTime;
	}
}
