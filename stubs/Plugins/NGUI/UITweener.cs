// Stand-in for NGUI's UITweener: a tween whose factor runs from 0 to 1 (forward) or back (reverse) over its duration.
using UnityEngine;

/// <summary>
/// The factor moves by 1/duration per second once the delay has passed; nothing is drawn, so the factor and the
/// direction are the tween's whole visible state. As in NGUI, an enabled tween plays forward from Start, Play*
/// enables it and steps it at once, and a one-shot (Style.Once) tween disables itself when it arrives.
/// Subclasses may override OnUpdate to apply the factor to something.
/// </summary>
public class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	/// <summary>Once stops at the end it runs to; Loop starts over; PingPong turns round at each end.</summary>
	public Style style = Style.Once;

	/// <summary>NGUI's default: the tween runs on unscaled time, so it still moves while the game is paused.</summary>
	public bool ignoreTimeScale = true;

	/// <summary>Seconds to wait, after being played from a stopped state, before the factor starts to move.</summary>
	public float delay = 0f;

	/// <summary>Seconds the factor takes to run from one end to the other (0: it jumps).</summary>
	public float duration = 1f;

	bool mStarted = false;
	float mStartTime = 0f;
	float mFactor = 0f;
	int mDirection = 1;

	/// <summary>How far the factor moves per second; its sign is the direction of play.</summary>
	public float amountPerDelta
	{
		get { return mDirection * (duration > 0f ? 1f / duration : 1000f); }
	}

	/// <summary>1 when last played forward (or never played), -1 when played in reverse
	/// (the values of NGUI's AnimationOrTween.Direction).</summary>
	public int direction
	{
		get { return mDirection; }
	}

	/// <summary>True when the tween was played forward and has moved or is moving: running toward its end, or resting
	/// there. A stopped tween still at its start (never played, or reset) is not counted.</summary>
	public bool IsForward
	{
		get { return mDirection > 0 && (enabled || mFactor > 0f); }
	}

	protected virtual void Start()
	{
		Update();
	}

	void Update()
	{
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		float time = ignoreTimeScale ? Time.realtimeSinceStartup : Time.time;

		if (!mStarted)
		{
			delta = 0f;
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime) return;

		mFactor += duration == 0f ? mDirection : amountPerDelta * delta;

		if (style == Style.Loop)
		{
			if (mFactor > 1f || mFactor < 0f) mFactor -= Mathf.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
				mDirection = -mDirection;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mFactor -= Mathf.Floor(mFactor);
				mDirection = -mDirection;
			}
		}

		if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
		}
		else Sample(mFactor, false);
	}

	/// <summary>Plays toward the end.</summary>
	public void PlayForward()
	{
		Play(true);
	}

	/// <summary>Plays toward the start.</summary>
	public void PlayReverse()
	{
		Play(false);
	}

	/// <summary>Sets the direction, enables the tween (its delay counts from here if it was stopped) and steps it once.</summary>
	public void Play(bool forward)
	{
		mDirection = forward ? 1 : -1;
		if (!enabled)
		{
			enabled = true;
			mStarted = false;
		}
		Update();
	}

	/// <summary>Puts the factor back at the start of the current direction; the delay counts again on the next play.</summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mDirection < 0 ? 1f : 0f;
		Sample(mFactor, false);
	}

	/// <summary>Applies a factor (NGUI's Sample): hands it to OnUpdate.</summary>
	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(Mathf.Clamp01(factor), isFinished);
	}

	/// <summary>What the tween changes; the base tween changes nothing but its factor.</summary>
	protected virtual void OnUpdate(float factor, bool isFinished)
	{
	}
}
