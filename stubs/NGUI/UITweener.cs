// Stand-in for NGUI's UITweener (NGUI is not available here): the base of the tweens; runs over its duration in the player loop's Update after its delay, once, looping or ping-ponging, and calls onFinished when a one-shot run ends.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public Style style = Style.Once;
	// Shapes the factor before it is applied; the default is a straight line.
	public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted;
	float mStartTime;
	float mFactor;
	// The sign gives the direction: positive plays forward (from to to).
	float mAmountPerDelta = 1000f;

	// Change of the factor per second, signed by the direction of play.
	float amountPerDelta
	{
		get
		{
			float amount = duration > 0f ? 1f / duration : 1000f;
			amount = Mathf.Abs(amount);
			if (mAmountPerDelta < 0f)
				amount = -amount;
			mAmountPerDelta = amount;
			return amount;
		}
	}

	// Runs on unscaled time, so a paused game (timeScale 0) still tweens.
	void Update()
	{
		float delta = Time.unscaledDeltaTime;
		float now = Time.realtimeSinceStartup;
		if (!mStarted)
		{
			mStarted = true;
			mStartTime = now + delay;
		}
		if (now < mStartTime)
			return;

		mFactor += amountPerDelta * delta;

		if (style == Style.Loop)
		{
			if (mFactor > 1f)
				mFactor -= Mathf.Floor(mFactor);
			else if (mFactor < 0f)
				mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
				mAmountPerDelta = -mAmountPerDelta;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mFactor -= Mathf.Floor(mFactor);
				mAmountPerDelta = -mAmountPerDelta;
			}
		}

		// A one-shot run ends on reaching the end it runs to (within float rounding of the steps).
		if (style == Style.Once && (duration == 0f || (mAmountPerDelta > 0f && mFactor >= 1f - 1e-5f) || (mAmountPerDelta < 0f && mFactor <= 1e-5f)))
		{
			mFactor = mAmountPerDelta > 0f ? 1f : 0f;
			Sample(mFactor, true);
			enabled = false;
			Finished();
		}
		else
			Sample(mFactor, false);
	}

	void Finished()
	{
		EventDelegate.Execute(onFinished);
	}

	// Applies the tween at the factor (shaped by the curve).
	void Sample(float factor, bool isFinished)
	{
		float value = Mathf.Clamp01(factor);
		if (animationCurve != null)
			value = animationCurve.Evaluate(value);
		OnUpdate(value, isFinished);
	}

	public void Play()
	{
		Play(true);
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void PlayReverse()
	{
		Play(false);
	}

	// Plays forward or backward from where the tween stands, and enables it.
	void Play(bool forward)
	{
		mAmountPerDelta = Mathf.Abs(amountPerDelta);
		if (!forward)
			mAmountPerDelta = -mAmountPerDelta;
		enabled = true;
	}

	// Goes back to the start of the current direction (from when playing forward) and applies it; the delay counts again.
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = amountPerDelta < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}
