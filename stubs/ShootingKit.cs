// Stand-in for the shooting kit that the game's gun and bottles come from: the gun that holds the
// clip, the bullet, and the base of what a bullet hits. The example fires the gun (see README).
using UnityEngine;

public class Gun : MonoBehaviour
{
	public int Clip;
}

/// <summary>Nothing in src/ reads the bullet; it is handed on to OnHit.</summary>
public class AS_Bullet
{
}

public class AS_BulletHiter : MonoBehaviour
{
	public AudioClip HitSound;

	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
	}

	/// <summary>Plays the hit sound where the bullet struck.</summary>
	public void AddAudio(Vector3 point)
	{
		AudioSource.PlayClipAtPoint(HitSound, point);
	}
}
