/*
 * Applies area damage through a spherical trigger: on spawn it caches its transform and collider
 * and sizes the trigger to radius, then each entering rigidbody receives a distance-scaled
 * TakeDamage message.
 */
using UnityEngine;

public class SplashDamage : MonoBehaviour
{
	public float radius;

	public float damage;

	public float power;

	public LayerMask layers;

	private SphereCollider mySphereCollider;

	private Transform myTransform;

	/// <summary>
	/// Must run before any trigger contact, since the cached fields are only set here.
	/// </summary>
	private void OnSpawned()
	{
		if (this.myTransform == null)
		{
			this.myTransform = base.transform;
		}
		if (this.mySphereCollider == null)
		{
			this.mySphereCollider = base.GetComponent<SphereCollider>();
		}
		this.mySphereCollider.radius = this.radius;
	}

	private void OnTriggerEnter(Collider hit)
	{
		Vector3 position = this.myTransform.position;
		// Colliders without a rigidbody get neither force nor damage.
		if (hit && hit.rigidbody)
		{
			if (!hit.collider.isTrigger)
			{
				hit.rigidbody.AddExplosionForce(this.power, position, this.radius, 0f);
			}
			float distance = (this.myTransform.position - hit.transform.position).magnitude;
			// Damage falls off linearly: with radius 10 and distance 4, scale is 0.6; beyond the
			// radius it stays at 0.
			float scale = Mathf.Max(0f, 1f - distance / this.radius);
			hit.gameObject.SendMessage("TakeDamage", this.damage * scale, SendMessageOptions.DontRequireReceiver);
		}
		// Shrinks the trigger after contact; the next OnSpawned restores radius.
		this.mySphereCollider.radius = 0.1f;
	}
}
