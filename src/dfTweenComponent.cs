using UnityEngine;
using System.Reflection;

/// <summary>
/// Animates one property or field, MemberName, of the Target component from StartValue to
/// EndValue over Length seconds; with EndIsOffset the end is offset(StartValue, EndValue).
/// </summary>
public abstract class dfTweenComponent<T> : dfTweenPlayableBase
{

	public Component Target;
	public string MemberName;
	public T StartValue;
	public T EndValue;
	public float Length = 1f;
	public bool EndIsOffset = false;

	private bool isPlaying = false;
	private float elapsed = 0f;
	private T endValue;

	#region Overridden properties

	public override string TweenName { get; set; }

	public override bool IsPlaying
	{
		get { return isPlaying; }
	}

	#endregion

	#region Overridden methods

	public override void Play()
	{
		elapsed = 0f;
		endValue = EndIsOffset ? offset(StartValue, EndValue) : EndValue;
		setValue(StartValue);
		isPlaying = true;
	}

	public override void Stop()
	{
		isPlaying = false;
	}

	public override void Reset()
	{
		isPlaying = false;
		setValue(StartValue);
	}

	#endregion

	#region Abstract methods

	public abstract T offset(T lhs, T rhs);

	public abstract T evaluate(T startValue, T endValue, float time);

	#endregion

	#region Unity events

	public void Update()
	{
		if (!isPlaying)
		{
			return;
		}
		elapsed += Time.deltaTime;
		float time = Mathf.Clamp01(elapsed / Length);
		setValue(evaluate(StartValue, endValue, time));
		if (time >= 1f)
		{
			isPlaying = false;
		}
	}

	#endregion

	#region Utility methods

	public static float Lerp(float startValue, float endValue, float time)
	{
		return startValue + (endValue - startValue) * time;
	}

	private void setValue(T value)
	{
		PropertyInfo property = Target.GetType().GetProperty(MemberName);
		if (property != null)
		{
			property.SetValue(Target, value);
		}
		else
		{
			Target.GetType().GetField(MemberName).SetValue(Target, value);
		}
	}

	#endregion

}
