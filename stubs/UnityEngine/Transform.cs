// Stand-in for the Unity engine (not Unity itself): Transform and RectTransform, with positions
// through the parent chain (rotation and scale included).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value); }
		}

		public void SetParent(Transform value)
		{
			if (ReferenceEquals(value, parentTransform)) return;
			// Keeps world position and rotation but not scale, whereas Unity's SetParent also
			// keeps the world scale by default.
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			bool was = gameObject.activeInHierarchy;
			parentTransform?.children.Remove(this);
			parentTransform = value;
			value?.children.Add(this);
			position = worldPosition;
			rotation = worldRotation;
			if (was != gameObject.activeInHierarchy) Host.ActiveChanged(gameObject, !was);
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }

		internal IEnumerable<GameObject> Subtree()
		{
			yield return gameObject;
			foreach (Transform child in children.ToArray())
				foreach (GameObject go in child.Subtree()) yield return go;
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
			return parentTransform == null ? p : parentTransform.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			p = Quaternion.Inverse(localRotation) * (p - localPosition);
			return new Vector3(p.x / localScale.x, p.y / localScale.y, p.z / localScale.z);
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void Rotate(Vector3 eulers) { Rotate(eulers.x, eulers.y, eulers.z); }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			if (d.magnitude == 0) return;
			rotation = Quaternion.Euler(-Mathf.Asin(d.y / d.magnitude) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Plain fields here, whereas in Unity they are derived from the anchors and size, and
		/// setting them moves the rectangle.
		/// </summary>
		public Vector2 offsetMin;
		public Vector2 offsetMax;
	}
}
