/*
 * Passes trigger hits on this child to the parent's PlayerProjectile.bulletCollide, so the parent
 * must carry that component.
 */
using UnityEngine;

public class ProjectileExtraCollider : MonoBehaviour
{
	void OnTriggerEnter(Collider collider)
	{
		transform.parent.GetComponent<PlayerProjectile>().bulletCollide(collider);
	}
}
