/*
 * A coroutine clears isSlideEffectDone, waits half a second, tweens rotation about the named axis
 * to the given angle, then after the tween time removes this component; rotateDone sets the flag
 * back to true.
 */
using UnityEngine;
using System.Collections;

public class SlideEffect : MonoBehaviour
{
	float angle;
	float time;
	float speed;
	string axis;

	/// <summary>
	/// Static and starts true, so every instance shares one in-progress flag.
	/// </summary>
	public static bool isSlideEffectDone = true;

	public SlideEffect(float angle, float time, float speed, string axis)
	{
		this.angle = angle;
		this.time = time;
		this.axis = axis;
		this.speed = speed;
	}


	void Start()
	{
	}

	IEnumerator slideEffect(float angle, float time, float speed, string axis)
	{
		isSlideEffectDone = false;
		yield return new WaitForSeconds(0.5f);
		iTween.RotateTo(gameObject, iTween.Hash(axis, angle, "time", time, "speed", speed, "onComplete", "rotateDone",  "onCompleteTarget",gameObject));
		yield return new WaitForSeconds(time);
		Destroy(gameObject.GetComponent<SlideEffect>());
	}
	public static void rotateDone()
	{
		isSlideEffectDone = true;
	}

	~SlideEffect()
	{
		angle= 0;
		speed= 0;
		time= 0;
		axis = null;
	}


	void Update()
	{

	}
}
