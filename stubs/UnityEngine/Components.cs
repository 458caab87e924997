// Stand-in for the Unity engine (not Unity itself): colliders, renderers, materials, meshes, text
// meshes, animations, audio, particles and cameras. What plays or sounds is one line on stderr.
namespace UnityEngine
{
	public abstract class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal bool Live { get { return !destroyed && enabled && gameObject.inScene && gameObject.activeInHierarchy; } }
		internal abstract void Bounds(out Vector3 min, out Vector3 max);
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = transform.TransformPoint(center + Vector3.Scale(size / 2, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1)));
				min = new Vector3(Mathf.Min(min.x, corner.x), Mathf.Min(min.y, corner.y), Mathf.Min(min.z, corner.z));
				max = new Vector3(Mathf.Max(max.x, corner.x), Mathf.Max(max.y, corner.y), Mathf.Max(max.z, corner.z));
			}
		}

		/// <summary>Slab test; a ray that starts inside the box does not hit it, as in Unity.</summary>
		internal bool Cast(Ray ray, out float distance)
		{
			Vector3 min, max;
			Bounds(out min, out max);
			float near = float.MinValue, far = float.MaxValue;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return false;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			distance = near;
			return near <= far && near >= 0;
		}
	}

	/// <summary>Its world bounds are the center ± radius times the largest scale, whatever the rotation; raycasts do not see it.</summary>
	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override void Bounds(out Vector3 min, out Vector3 max)
		{
			float reach = radius;
			for (Transform t = transform; t != null; t = t.parent)
				reach *= Mathf.Max(Mathf.Abs(t.localScale.x), Mathf.Max(Mathf.Abs(t.localScale.y), Mathf.Abs(t.localScale.z)));
			Vector3 world = transform.TransformPoint(center);
			min = world - Vector3.one * reach;
			max = world + Vector3.one * reach;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Material(string name) { this.name = name; }
	}

	public class Mesh : Object
	{
		public Mesh(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		/// <summary>
		/// Returns the shared material itself, so a change made through it reaches every renderer
		/// sharing it, whereas Unity's material getter first gives this renderer its own copy of a
		/// shared material.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class Animation : Behaviour
	{
		public bool Play() { Host.Line("animation " + name + " plays"); return true; }
		public bool Play(string clip) { Host.Line("animation " + name + " plays " + clip); return true; }
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		/// <summary>
		/// Stays true from Play until Pause or Stop in this stub, while Unity also clears it when
		/// the clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; Host.Line("audio " + name + " plays"); }
		public void Pause() { isPlaying = false; Host.Line("audio " + name + " pauses"); }
		public void Stop() { isPlaying = false; Host.Line("audio " + name + " stops"); }
	}

	public class ParticleSystem : Component
	{
		public void Play(bool withChildren = true) { Host.Line("particles " + name + " play"); }
		/// <summary>
		/// Does nothing here, while Unity's Stop halts emission; Play above also ignores
		/// withChildren and only prints a line.
		/// </summary>
		public void Stop() { }
	}

	public class Camera : Behaviour { }
	public class GUILayer : Behaviour { }

	public class GUITexture : Behaviour
	{
		public Color color = Color.white;
	}
}
