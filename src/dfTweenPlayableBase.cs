using UnityEngine;

/// <summary>
/// Non-generic base, so a tween of any value type can be played, stopped or reset without knowing
/// its type parameter.
/// </summary>
public abstract class dfTweenPlayableBase : MonoBehaviour
{

	#region Abstract properties
	
	/// <summary>
	/// Returns the name of the tween as it should be displayed in
	/// the preview window.
	/// </summary>
	public abstract string TweenName { get; set; }

	/// <summary>
	/// Can be queried at any time to determine whether or not the 
	/// tween is currently playing
	/// </summary>
	public abstract bool IsPlaying { get; }

	#endregion

	#region Abstract methods

	/// <summary>
	/// Plays the animation defined by the tween
	/// </summary>
	public abstract void Play();

	/// <summary>
	/// Stops playback and leaves the tweened property wherever it was
	/// when <see cref="Stop"/> was called
	/// </summary>
	public abstract void Stop();

	/// <summary>
	/// Stops playback and resets the tweened property to the initial value
	/// </summary>
	public abstract void Reset();

	#endregion

	#region Public methods

	/// <summary>
	/// Enables this Tween component.
	/// </summary>
	public void Enable()
	{
		this.enabled = true;
	}

	/// <summary>
	/// Disables this Tween component.
	/// </summary>
	public void Disable()
	{
		// Sets enabled only, which stops Unity calling this component's per-frame methods; it does
		// not call Stop or Reset.
		this.enabled = false;
	}

	/// <summary>
	/// The TweenName prefix tells apart several tweens on one GameObject when printed.
	/// </summary>
	public override string ToString()
	{
		return TweenName + " - " + base.ToString();
	}

	#endregion

}
