// Stand-in for Unity's physics (not rebuilt): the bodies and contacts that the scripts read. The
// host delivers a contact with GameObject.SendMessage("OnCollisionEnter", collision) and the like.
namespace UnityEngine
{
	public enum RigidbodyConstraints
	{
		None = 0,
		FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;

		public bool isKinematic;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}
}
