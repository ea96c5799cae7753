using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Plays a screen's fade clips on its Animation and calls back once a clip has run its length.
/// </summary>
public class AnimationCallback : MonoBehaviour
{
	public AnimationClip fadeIn;
	public AnimationClip fadeOut;

	public void PlayFadeIn(Action a)
	{
		Play(fadeIn, a);
	}

	public void PlayFadeOut(Action a)
	{
		Play(fadeOut, a);
	}

	void Play(AnimationClip clip, Action a)
	{
		Animation anim = GetComponent<Animation>();
		anim.clip = clip;
		anim.Play();
		StartCoroutine(CallBack(clip.length, a));
	}

	IEnumerator CallBack(float delay, Action a)
	{
		yield return new WaitForSeconds(delay);
		a();
	}
}
