/*
 * Slides a pivot along z toward a target object each late frame, keeping the pivot's own x and y.
 * A coroutine turns the camera to a given local angle, holds it for a delay and turns it back to
 * zero. A static helper clamps angles that may wrap past 360. Awake stores the instance in a
 * static field.
 */
using UnityEngine;
using System.Collections;


public class CameraSlideFollow : MonoBehaviour
{

	//--------------------------------

	public static CameraSlideFollow myScript;

	public GameObject Pivot;
	public GameObject MyCamera;
	public GameObject TargetObj;

	private Vector3 _lookat;
	//--------------------------------

	void Awake()
	{
		myScript = this;

	}

	void Start()
	{
		
	}


	void LateUpdate()
	{
		if (TargetObj != null)
		{
			// The Lerp factor deltaTime*10 closes about a sixth of the gap per frame at 60 fps.
			// Lerp clamps its factor to 1, so below 10 fps the pivot snaps onto the target's z.
			Pivot.transform.localPosition = Vector3.Lerp(Pivot.transform.localPosition,new Vector3(Pivot.transform.localPosition.x,Pivot.transform.localPosition.y,TargetObj.transform.localPosition.z), Time.deltaTime * 10);
		}
	}

	//--------------------------------
	public IEnumerator Set_CamAng(Vector3 _value,float _delay)
	{

		yield return new WaitForSeconds (0.0f);

		_lookat = _value;
		iTween.RotateTo(MyCamera.gameObject, iTween.Hash("x", _lookat.x, "y", _lookat.y, "z", _lookat.z, "time", 0.5, "delay", 0, "easeType", iTween.EaseType.linear, "islocal", true));

		// Both tweens last 0.5 s, so a _delay under 0.5 starts the return turn before the first
		// turn has finished.
		yield return new WaitForSeconds (_delay);

		_lookat = Vector3.zero;
		iTween.RotateTo(MyCamera.gameObject, iTween.Hash("x", _lookat.x, "y", _lookat.y, "z", _lookat.z, "time", 0.5, "delay", 0.0f, "easeType", iTween.EaseType.linear, "islocal", true));

	}
	//--------------------------------


	//--------------------------------Clamp float 
	public static float ClampAngle(float angle, float min, float max)
	{
		// Every value is wrapped into [0,360) so that limits which cross zero can be compared.
		angle = Mathf.Repeat(angle, 360);
		min = Mathf.Repeat(min, 360);
		max = Mathf.Repeat(max, 360);
		bool inverse = false;
		var tmin = min;
		var tangle = angle;
		if (min > 180)
		{
			inverse = !inverse;
			tmin -= 180;
		}
		if (angle > 180)
		{
			inverse = !inverse;
			tangle -= 180;
		}
		// The comparison flips when exactly one value lies past 180. For angle 350 and min 300,
		// both shift by 180 to 170 and 120, and the angle is kept.
		var result = !inverse ? tangle > tmin : tangle < tmin;
		if (!result)
			angle = min;

		inverse = false;
		tangle = angle;
		var tmax = max;
		if (angle > 180)
		{
			inverse = !inverse;
			tangle -= 180;
		}
		if (max > 180)
		{
			inverse = !inverse;
			tmax -= 180;
		}

		// Same half-circle test against max. For angle 350 and max 30, 170 > 30 under inversion,
		// so 350 stays.
		result = !inverse ? tangle < tmax : tangle > tmax;
		if (!result)
			angle = max;
		return angle;
	}
	//--------------------------------
}
