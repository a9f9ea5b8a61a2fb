/*
 * Wraps a new GameObject that a chat layout places as one cell. The Position and Size setters call
 * OnDirty only when the value actually changes; the base OnDirty applies just the position, and
 * subclasses push Size into their own widgets.
 */
using UnityEngine;

namespace EvteVex
{
	public class ChatCell
	{
		protected GameObject mHostObject;

		protected GameObject mParentObject;

		protected Vector3 mPos = Vector3.zero;

		protected Vector3 mSize = Vector3.one;

		public GameObject HostObject
		{
			get
			{
				return mHostObject;
			}
		}

		public Vector3 Position
		{
			get
			{
				return mPos;
			}
			set
			{
				if (mPos != value)
				{
					mPos = value;
					OnDirty();
				}
			}
		}

		public Vector3 Size
		{
			get
			{
				return mSize;
			}
			set
			{
				if (mSize != value)
				{
					mSize = value;
					OnDirty();
				}
			}
		}

		public ChatCell(GameObject parent)
		{
			mParentObject = parent;
			mHostObject = new GameObject();
			// Both constructors put the host object on layer 9.
			mHostObject.layer = 9;
			Transform transform = mHostObject.transform;
			transform.parent = parent.transform;
			transform.localPosition = Vector3.zero;
			transform.localScale = Vector3.one;
			transform.localRotation = Quaternion.identity;
		}

		/// <summary>
		/// Leaves the host object unparented; SetParent attaches it later and resets its local
		/// position, scale and rotation.
		/// </summary>
		public ChatCell()
		{
			mHostObject = new GameObject();
			mHostObject.layer = 9;
		}

		public virtual void SetParent(GameObject parent)
		{
			mParentObject = parent;
			Transform transform = mHostObject.transform;
			transform.parent = parent.transform;
			transform.localPosition = Vector3.zero;
			transform.localScale = Vector3.one;
			transform.localRotation = Quaternion.identity;
		}

		public virtual void OnDirty()
		{
			if (null != mHostObject)
			{
				mHostObject.transform.localPosition = mPos;
			}
		}
	}
}
