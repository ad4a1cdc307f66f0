// Stand-in for Unity's Transform: local position/rotation (a quaternion)/scale composed through the parents,
// parenting that keeps the world pose, child lookup by path.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 lpos, lscale = Vector3.one;
		internal Quaternion lrot = Quaternion.identity;
		internal Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition { get { return lpos; } set { lpos = value; } }
		public Vector3 localScale { get { return lscale; } set { lscale = value; } }
		public Vector3 position
		{
			get { return (object)_parent == null ? lpos : _parent.TransformPoint(lpos); }
			set { lpos = (object)_parent == null ? value : _parent.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			// Read back with w >= 0, so the sign of z flips once per half turn (GrabBar counts turns by it).
			get { Quaternion q = (object)_parent == null ? lrot : _parent.rotation * lrot; return q.w < 0f ? new Quaternion(-q.x, -q.y, -q.z, -q.w) : q; }
			set { lrot = (object)_parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return lrot.eulerAngles; } set { lrot = Quaternion.Euler(value); } }
		/// <summary>
		/// Multiplies the parent and local scales axis by axis, so under a rotated parent with
		/// non-uniform scale this stub differs from Unity, which derives lossyScale from the world
		/// matrix.
		/// </summary>
		public Vector3 lossyScale => (object)_parent == null ? lscale : Vector3.Scale(_parent.lossyScale, lscale);
		public Vector3 up => rotation * Vector3.up;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 forward => rotation * Vector3.forward;

		static float Div(float a, float b) => b == 0f ? 0f : a / b;

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 q = lpos + lrot * Vector3.Scale(lscale, p);
			return (object)_parent == null ? q : _parent.TransformPoint(q);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 q = Quaternion.Inverse(lrot) * (((object)_parent == null ? p : _parent.InverseTransformPoint(p)) - lpos);
			return new Vector3(Div(q.x, lscale.x), Div(q.y, lscale.y), Div(q.z, lscale.z));
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public Transform parent { get { return _parent; } set { SetParent(value, true); } }
		public Transform root => (object)_parent == null ? this : _parent.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public bool IsChildOf(Transform p)
		{
			for (Transform t = this; (object)t != null; t = t._parent)
				if (ReferenceEquals(t, p))
					return true;
			return false;
		}

		public void SetParent(Transform p) => SetParent(p, true);

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == null)
				p = null;
			if (ReferenceEquals(p, _parent) || (p != null && p.IsChildOf(this)))
				return;
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			SetParentRaw(p);
			if (worldPositionStays)
			{
				position = wp;
				rotation = wr;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				// The kept scale is divided axis by axis by the new parent's lossyScale and
				// ignores rotation; Unity works from the full world matrix, so the two agree only
				// when the axes line up.
				lscale = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
			}
			if (go != null && !go.isAsset)
				Engine.Refresh(go);
		}

		internal void SetParentRaw(Transform p)
		{
			_parent?.children.Remove(this);
			_parent = p;
			p?.children.Add(this);
		}

		// Child by path ("a/b"), inactive children included.
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string seg in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.go._name == seg)
					{
						next = c;
						break;
					}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}

		public Transform FindChild(string path) => Find(path);
	}
}
