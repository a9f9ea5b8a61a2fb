/*
 * Animates this object's uniform localScale toward a target in a straight line. Scale sets the
 * target and a speed that covers the distance from the current x scale in 0.7 seconds. Update then
 * advances by speed times frame time until it reaches or passes the target, and snaps to it.
 */
using UnityEngine;

public class ScalarEffect : MonoBehaviour
{
    private bool mAnim;
    private float mScalarSpeed;
    private float mScalar = 1;
    private float mCurrentScalar = 1;
    private bool mScalarDir;
    private Transform _MyTran = null;

    public void Scale(float scale)
    {
        if (scale != mScalar)
        {
            mCurrentScalar = MyTran.localScale.x;
            mScalar = scale;
			mAnim = true;
            // Example: going from 1 to 1.7 gives a speed of 1 per second. Asking again for the
            // current target is ignored.
            mScalarSpeed = (mScalar - mCurrentScalar) / 0.7f;
            // mScalarDir is true when shrinking, which flips the end test in Update.
            mScalarDir = mCurrentScalar > mScalar;
        }
    }

	public float GetScalar(){
		return mScalar;
	}

    public void Destroy()
    {
        mAnim = false;
        MyTran.localScale = Vector3.one;
        mCurrentScalar = 1;
        mScalar = 1;
    }

    void Awake()
    {
        _MyTran = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (mAnim)
        {
            mCurrentScalar += mScalarSpeed * Time.deltaTime;
            if ((mScalarDir && mCurrentScalar <= mScalar) ||
            (!mScalarDir && mCurrentScalar >= mScalar))
            {
                mAnim = false;
                mCurrentScalar = mScalar;
            }
            MyTran.localScale = Vector3.one * mCurrentScalar;
        }
    }

    private Transform MyTran
    {
        get
        {
            return _MyTran;
        }
    }

    public void Reset()
    {
        if (MyTran != null)
        {
            MyTran.localScale = Vector3.one;
        }
        mAnim = false;
        mScalar = 1;
        mScalarSpeed = 0;
        mCurrentScalar = 0;
        mScalarDir = false;
    }
}
