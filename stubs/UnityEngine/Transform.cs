// Stand-in for the Unity engine (UnityEngine.Transform): parent, children, position and scale.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public Transform root
		{
			get { return parentTransform == null ? this : parentTransform.root; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		/// <summary>
		/// World position here is the parent's position plus the parent's lossy scale times the
		/// local position, with no rotation. Unity also applies the parents' rotations.
		/// </summary>
		public Vector3 position
		{
			get
			{
				if (parentTransform == null)
				{
					return localPosition;
				}
				Vector3 p = parentTransform.position;
				Vector3 s = parentTransform.lossyScale;
				Vector3 l = localPosition;
				return new Vector3(p.x + s.x * l.x, p.y + s.y * l.y, p.z + s.z * l.z);
			}
			set
			{
				if (parentTransform == null)
				{
					localPosition = value;
					return;
				}
				Vector3 p = parentTransform.position;
				Vector3 s = parentTransform.lossyScale;
				localPosition = new Vector3(Divide(value.x - p.x, s.x), Divide(value.y - p.y, s.y), Divide(value.z - p.z, s.z));
			}
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 l = localScale;
				if (parentTransform == null)
				{
					return l;
				}
				Vector3 s = parentTransform.lossyScale;
				return new Vector3(s.x * l.x, s.y * l.y, s.z * l.z);
			}
		}

		private static float Divide(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}

		public void SetParent(Transform newParent)
		{
			SetParent(newParent, true);
		}

		/// <summary>
		/// With worldPositionStays, only the world position is kept here. Unity also keeps world
		/// rotation and scale by changing the local ones.
		/// </summary>
		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (newParent == (object)parentTransform)
			{
				return;
			}
			Vector3 world = position;
			if (parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
				gameObject.persistent = false;
			}
			if (worldPositionStays)
			{
				position = world;
			}
			if (gameObject != null)
			{
				PlayerLoop.Sync(gameObject);
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part && !c.destroyed);
				if (t == null)
				{
					return null;
				}
			}
			return t;
		}

		// A RectTransform added to a GameObject takes the place of its Transform.
		internal void ReplaceWith(Transform other)
		{
			other.localPosition = localPosition;
			other.localScale = localScale;
			other.parentTransform = parentTransform;
			if (parentTransform != null)
			{
				parentTransform.children[parentTransform.children.IndexOf(this)] = other;
			}
			other.children = children;
			foreach (Transform child in children)
			{
				child.parentTransform = other;
			}
			children = new List<Transform>();
			parentTransform = null;
		}
	}
}
