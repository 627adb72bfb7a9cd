// Stand-in for the Unity engine (not rebuilt): cameras, rays against the ground plane and 2D
// boxes, and the plain components that the game's scripts set.
using System;

namespace UnityEngine
{
	public class Camera : Component
	{
		public float orthographicSize = 5;

		/// <summary>The camera on the active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera")[0].GetComponent<Camera>(); }
		}

		/// <summary>As an orthographic camera: from the screen point on the view plane, along the camera's forward.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float aspect = (float)Screen.width / Screen.height;
			Vector3 offset = new Vector3((position.x / Screen.width * 2 - 1) * orthographicSize * aspect, (position.y / Screen.height * 2 - 1) * orthographicSize, 0);
			return new Ray(transform.position + transform.rotation * offset, transform.rotation * new Vector3(0, 0, 1));
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public static class Physics
	{
		/// <summary>Hits the ground plane y = 0.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float distance = -ray.origin.y / ray.direction.y;
			if (!(distance >= 0))
				return false;
			hit.point = ray.origin + ray.direction * distance;
			return true;
		}
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
	}

	public static class Physics2D
	{
		/// <summary>Hits the first active collider whose box, position ± localScale / 2, holds the ray's x and y.</summary>
		public static RaycastHit2D Raycast(Vector3 origin, Vector3 direction)
		{
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>()) {
				Transform t = c.transform;
				if (Math.Abs(origin.x - t.position.x) <= t.localScale.x / 2 && Math.Abs(origin.y - t.position.y) <= t.localScale.y / 2)
					return new RaycastHit2D { collider = c };
			}
			return new RaycastHit2D();
		}
	}

	public class Collider2D : Component
	{
		public bool isTrigger;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class Renderer : Component
	{
		public int sortingOrder, sortingLayerID;
		public string sortingLayerName;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}
	}

	public class WheelCollider : Component
	{
		public float motorTorque, steerAngle;
	}

	public class Terrain : Component
	{
	}
}
