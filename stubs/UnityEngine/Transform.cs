// Stand-in for Unity's Transform and RectTransform: position and scale in a parent chain, no rotation.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Rotation is not kept: positions and scales combine by translation and per-axis scale only,
	/// where Unity also applies each parent's rotation.
	/// </summary>
	public class Transform : Component
	{
		internal List<Transform> mChildren = new List<Transform>();
		Transform mParent;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return mParent; } set { SetParent(value); } }
		public int childCount { get { return mChildren.Count; } }
		public Transform GetChild(int index) { return mChildren[index]; }

		public Vector3 lossyScale
		{
			get { return mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); }
			set { localPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}

		public Vector3 TransformPoint(Vector3 point) { return position + Vector3.Scale(lossyScale, point); }

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 scale = lossyScale, offset = point - position;
			return new Vector3(divide(offset.x, scale.x), divide(offset.y, scale.y), divide(offset.z, scale.z));
		}

		static float divide(float a, float b) { return b == 0 ? 0 : a / b; }

		public void Translate(Vector3 translation) { position += translation; }

		public void SetParent(Transform newParent) { SetParent(newParent, true); }

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 worldPosition = position, worldScale = lossyScale;
			bool wasActive = gameObject.activeInHierarchy;
			if (mParent != null) mParent.mChildren.Remove(this);
			mParent = newParent;
			if (newParent != null) newParent.mChildren.Add(this);
			if (worldPositionStays)
			{
				position = worldPosition;
				Vector3 parentScale = newParent == null ? Vector3.one : newParent.lossyScale;
				localScale = new Vector3(divide(worldScale.x, parentScale.x), divide(worldScale.y, parentScale.y), divide(worldScale.z, parentScale.z));
			}
			if (!wasActive && gameObject.activeInHierarchy) Host.awaken(gameObject);
		}
	}

	/// <summary>UI transform; anchoredPosition is kept as the local position.</summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = value; } }
	}
}
