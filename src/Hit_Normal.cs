/*
 * On a bullet hit, plays hit audio; objects tagged "a" also sound the other object, spawn an
 * effect and remove themselves.
 */
using UnityEngine;

public class Hit_Normal : AS_BulletHiter
{
	public AudioClip bottlesound;
	public Transform explode;
	public GameObject other;

	public override void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		AddAudio (hit.point);

		if (gameObject.tag=="a") {
			other.GetComponent<AudioSource>().Play();
			Instantiate(explode,transform.position,transform.rotation);
			// Invoke looks up bottledestroy by name, so renaming that method silently stops the
			// delayed destroy.
			Invoke ("bottledestroy",0.1f);
		}

		base.OnHit (hit, bullet);
  	}

	public void bottledestroy()
	{
		Destroy (gameObject);
	}
}
