/*
 * Tweens a rotation by composing offsets through quaternion multiplication and interpolating each
 * Euler angle separately along its shorter arc.
 */
using UnityEngine;

[AddComponentMenu("Daikon Forge/Tweens/Rotation")]
public class dfTweenRotation : dfTweenComponent<Quaternion>
{

	#region Overridden methods
	
	public override Quaternion offset(Quaternion lhs, Quaternion rhs)
	{
		return lhs * rhs;
	}

	public override Quaternion evaluate(Quaternion startValue, Quaternion endValue, float time)
	{
		Vector3 sv = startValue.eulerAngles;
		Vector3 ev = endValue.eulerAngles;
		
		return Quaternion.Euler( LerpEuler(sv, ev, time) );
	}
	
	#endregion
	
	#region Private utility methods
	
	private static Vector3 LerpEuler( Vector3 startValue, Vector3 endValue, float time )
	{
		return new Vector3
		( 
			LerpAngle(startValue.x, endValue.x, time),
			LerpAngle(startValue.y, endValue.y, time),
			LerpAngle(startValue.z, endValue.z, time)
		);
	}
	
	private static float LerpAngle( float startValue, float endValue, float time)	
	{
		// From 350 to 10, Repeat gives 20, so the angle moves from 350 to 370; from 10 to 350 it
		// gives 340, which is reduced to -20. A difference of exactly 180 stays positive.
		float delta = Mathf.Repeat((endValue - startValue), 360);
		
		if( delta > 180 )
		{
			delta -= 360;
		}
		
		return startValue + (delta * time);
	}
	
	#endregion
	
}
