// Stands in for the Unity engine, which can't be had here: vectors, the camera and 2D hit tests
// against boxes, with no physics simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public record struct Vector2(float x, float y) {
		public static Vector2 zero { get { return new Vector2 (0f, 0f); } }
	}

	public record struct Vector3(float x, float y, float z) {
		public static Vector3 operator *(Vector3 v, float d){
			return new Vector3 (v.x * d, v.y * d, v.z * d);
		}

		public static implicit operator Vector2(Vector3 v){
			return new Vector2 (v.x, v.y);
		}
	}

	public class Mathf {
		public static int Max(int a, int b){
			return Math.Max (a, b);
		}

		public static int Min(int a, int b){
			return Math.Min (a, b);
		}
	}

	/// <summary>
	/// The screen maps to the world one to one.
	/// </summary>
	public class Camera {
		public static Camera main = new Camera ();

		public Vector3 ScreenToWorldPoint(Vector3 position){
			return position;
		}
	}

	public class Collider2D : Component {
	}

	/// <summary>
	/// A box of size around its object's position.
	/// </summary>
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1f, 1f);

		public BoxCollider2D(){
			Physics2D.colliders.Add (this);
		}
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public class Physics2D {
		/// <summary>
		/// Every box made; the host clears it when it builds a new scene.
		/// </summary>
		public static List<BoxCollider2D> colliders = new List<BoxCollider2D> ();

		/// <summary>
		/// A hit for each box that holds the point and whose object is active in the hierarchy;
		/// only a zero direction is cast, as the scripts do.
		/// </summary>
		public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction){
			List<RaycastHit2D> hits = new List<RaycastHit2D> ();
			foreach (BoxCollider2D box in colliders) {
				Vector3 center = box.transform.position;
				if (box.gameObject.activeInHierarchy && Math.Abs (origin.x - center.x) <= box.size.x / 2 && Math.Abs (origin.y - center.y) <= box.size.y / 2) {
					hits.Add (new RaycastHit2D { collider = box });
				}
			}
			return hits.ToArray ();
		}
	}
}
