/*
 * Lends out reusable fixed-length argument arrays, of type object[] or LuaNumArg[], so callers
 * need not allocate a new array on each call. ObjectArrPool builds every array up front, five of
 * each length from 1 to 10, and wraps each in an item whose BeUsing flag marks it as lent out. A
 * Get call scans the slots for the requested length, claims the first free one and fills it
 * through the SetValue overload whose arity matches. The caller must Dispose the item to clear the
 * flag and free the slot. When every slot is taken, or the length is above 10, a new item outside
 * the pool is returned instead.
 */
using UnityEngine;
using EvteVex;
using System;

/// <summary>
/// Wraps one array whose length never changes after construction; the pool sets BeUsing to true
/// when it lends the item out and reads the flag to find free slots.
/// </summary>
public class ObjectArrItem: IDisposable
{
    private object[] mObjectArrRef = null;
    public bool BeUsing {get; set;}

    /// <summary>
    /// Returns the wrapped array itself, so anything the caller writes through it changes the
    /// pooled storage.
    /// </summary>
    public object[] ObjectArrRef { get { return mObjectArrRef; } }
    public ObjectArrItem(object[] refArr)
    {
        mObjectArrRef = refArr;
    }

    /// <summary>
    /// Each SetValue overload writes only when the array's length equals its argument count;
    /// otherwise it returns false and leaves the contents unchanged, e.g. one value given to a
    /// 2-long item returns false.
    /// </summary>
    public bool SetValue(object obj1)
    {
        if (mObjectArrRef == null || mObjectArrRef.Length != 1)
        {
            return false;
        }
        mObjectArrRef[0] = obj1;
        return true;
    }

    public bool SetValue(object obj1, object obj2)
    {
        if (mObjectArrRef == null || mObjectArrRef.Length != 2)
        {
            return false;
        }
        mObjectArrRef[0] = obj1;
        mObjectArrRef[1] = obj2;
        return true;
    }

    public bool SetValue(object obj1, object obj2, object obj3)
    {
        if (mObjectArrRef == null || mObjectArrRef.Length != 3)
        {
            return false;
        }
        mObjectArrRef[0] = obj1;
        mObjectArrRef[1] = obj2;
        mObjectArrRef[2] = obj3;
        return true;
    }

    public bool SetValue(object obj1, object obj2, object obj3, object obj4)
    {
        if (mObjectArrRef == null || mObjectArrRef.Length != 4)
        {
            return false;
        }
        mObjectArrRef[0] = obj1;
        mObjectArrRef[1] = obj2;
        mObjectArrRef[2] = obj3;
        mObjectArrRef[3] = obj4;
        return true;
    }

    public bool SetValue(object obj1, object obj2, object obj3, object obj4, object obj5)
    {
        if (mObjectArrRef == null || mObjectArrRef.Length != 5)
        {
            return false;
        }
        mObjectArrRef[0] = obj1;
        mObjectArrRef[1] = obj2;
        mObjectArrRef[2] = obj3;
        mObjectArrRef[3] = obj4;
        mObjectArrRef[4] = obj5;
        return true;
    }

    public bool SetValue(object obj1, object obj2, object obj3, object obj4, object obj5, object obj6)
    {
        if (mObjectArrRef == null || mObjectArrRef.Length != 6)
        {
            return false;
        }
        mObjectArrRef[0] = obj1;
        mObjectArrRef[1] = obj2;
        mObjectArrRef[2] = obj3;
        mObjectArrRef[3] = obj4;
        mObjectArrRef[4] = obj5;
        mObjectArrRef[5] = obj6;
        return true;
    }

    public bool SetValue(object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, object obj7)
    {
        if (mObjectArrRef == null || mObjectArrRef.Length != 7)
        {
            return false;
        }
        mObjectArrRef[0] = obj1;
        mObjectArrRef[1] = obj2;
        mObjectArrRef[2] = obj3;
        mObjectArrRef[3] = obj4;
        mObjectArrRef[4] = obj5;
        mObjectArrRef[5] = obj6;
        mObjectArrRef[6] = obj7;
        return true;
    }

    public bool SetValue(object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, object obj7, object obj8)
    {
        if (mObjectArrRef == null || mObjectArrRef.Length != 8)
        {
            return false;
        }
        mObjectArrRef[0] = obj1;
        mObjectArrRef[1] = obj2;
        mObjectArrRef[2] = obj3;
        mObjectArrRef[3] = obj4;
        mObjectArrRef[4] = obj5;
        mObjectArrRef[5] = obj6;
        mObjectArrRef[6] = obj7;
        mObjectArrRef[7] = obj8;
        return true;
    }

    public bool SetValue(object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, object obj7, object obj8, object obj9)
    {
        if (mObjectArrRef == null || mObjectArrRef.Length != 9)
        {
            return false;
        }
        mObjectArrRef[0] = obj1;
        mObjectArrRef[1] = obj2;
        mObjectArrRef[2] = obj3;
        mObjectArrRef[3] = obj4;
        mObjectArrRef[4] = obj5;
        mObjectArrRef[5] = obj6;
        mObjectArrRef[6] = obj7;
        mObjectArrRef[7] = obj8;
        mObjectArrRef[8] = obj9;
        return true;
    }

    public bool SetValue(object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, object obj7, object obj8, object obj9, object obj10)
    {
        if (mObjectArrRef == null || mObjectArrRef.Length != 10)
        {
            return false;
        }
        mObjectArrRef[0] = obj1;
        mObjectArrRef[1] = obj2;
        mObjectArrRef[2] = obj3;
        mObjectArrRef[3] = obj4;
        mObjectArrRef[4] = obj5;
        mObjectArrRef[5] = obj6;
        mObjectArrRef[6] = obj7;
        mObjectArrRef[7] = obj8;
        mObjectArrRef[8] = obj9;
        mObjectArrRef[9] = obj10;
        return true;
    }

    /// <summary>
    /// Nulls every slot so the pooled array keeps no references to the caller's objects, then
    /// clears BeUsing so a later Get can hand the item out again; with a null array it returns
    /// early and the flag stays as it was.
    /// </summary>
    public void Dispose()
    {
        if (mObjectArrRef == null)
        {
            return;
        }
        for (int i = 0; i < mObjectArrRef.Length; ++i)
        {
            mObjectArrRef[i] = null;
        }
        BeUsing = false;
    }
}

/// <summary>
/// Same lending pattern as ObjectArrItem but for LuaNumArg values; its SetValue overloads stop at
/// seven values.
/// </summary>
public class LuaNumArrItem : IDisposable
{
    private LuaNumArg[] mLuaNumArrRef = null;
    public bool BeUsing { get; set; }

    public LuaNumArg[] LuaNumArrRef { get { return mLuaNumArrRef; } }
    public LuaNumArrItem(LuaNumArg[] refArr)
    {
        mLuaNumArrRef = refArr;
    }

    public bool SetValue(LuaNumArg obj1)
    {
        if (mLuaNumArrRef == null || mLuaNumArrRef.Length != 1)
        {
            return false;
        }
        mLuaNumArrRef[0] = obj1;
        return true;
    }

    public bool SetValue(LuaNumArg obj1, LuaNumArg obj2)
    {
        if (mLuaNumArrRef == null || mLuaNumArrRef.Length != 2)
        {
            return false;
        }
        mLuaNumArrRef[0] = obj1;
        mLuaNumArrRef[1] = obj2;
        return true;
    }

    public bool SetValue(LuaNumArg obj1, LuaNumArg obj2, LuaNumArg obj3)
    {
        if (mLuaNumArrRef == null || mLuaNumArrRef.Length != 3)
        {
            return false;
        }
        mLuaNumArrRef[0] = obj1;
        mLuaNumArrRef[1] = obj2;
        mLuaNumArrRef[2] = obj3;
        return true;
    }

    public bool SetValue(LuaNumArg obj1, LuaNumArg obj2, LuaNumArg obj3, LuaNumArg obj4)
    {
        if (mLuaNumArrRef == null || mLuaNumArrRef.Length != 4)
        {
            return false;
        }
        mLuaNumArrRef[0] = obj1;
        mLuaNumArrRef[1] = obj2;
        mLuaNumArrRef[2] = obj3;
        mLuaNumArrRef[3] = obj4;
        return true;
    }

    public bool SetValue(LuaNumArg obj1, LuaNumArg obj2, LuaNumArg obj3, LuaNumArg obj4, LuaNumArg obj5)
    {
        if (mLuaNumArrRef == null || mLuaNumArrRef.Length != 5)
        {
            return false;
        }
        mLuaNumArrRef[0] = obj1;
        mLuaNumArrRef[1] = obj2;
        mLuaNumArrRef[2] = obj3;
        mLuaNumArrRef[3] = obj4;
        mLuaNumArrRef[4] = obj5;
        return true;
    }

    public bool SetValue(LuaNumArg obj1, LuaNumArg obj2, LuaNumArg obj3, LuaNumArg obj4, LuaNumArg obj5, LuaNumArg obj6)
    {
        if (mLuaNumArrRef == null || mLuaNumArrRef.Length != 6)
        {
            return false;
        }
        mLuaNumArrRef[0] = obj1;
        mLuaNumArrRef[1] = obj2;
        mLuaNumArrRef[2] = obj3;
        mLuaNumArrRef[3] = obj4;
        mLuaNumArrRef[4] = obj5;
        mLuaNumArrRef[5] = obj6;
        return true;
    }

    public bool SetValue(LuaNumArg obj1, LuaNumArg obj2, LuaNumArg obj3, LuaNumArg obj4, LuaNumArg obj5, LuaNumArg obj6, LuaNumArg obj7)
    {
        if (mLuaNumArrRef == null || mLuaNumArrRef.Length != 7)
        {
            return false;
        }
        mLuaNumArrRef[0] = obj1;
        mLuaNumArrRef[1] = obj2;
        mLuaNumArrRef[2] = obj3;
        mLuaNumArrRef[3] = obj4;
        mLuaNumArrRef[4] = obj5;
        mLuaNumArrRef[5] = obj6;
        mLuaNumArrRef[6] = obj7;
        return true;
    }


    /// <summary>
    /// Only clears BeUsing; the previous values stay in the array until the next SetValue
    /// overwrites them.
    /// </summary>
    public void Dispose()
    {
        if (mLuaNumArrRef == null)
        {
            return;
        }
        BeUsing = false;
    }
}

public class ObjectArrPool
{
    /// <summary>
    /// Created on the first read of Instance and reused after that.
    /// </summary>
    static ObjectArrPool _instance = null;
    public static ObjectArrPool Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ObjectArrPool();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Number of items kept for each array length.
    /// </summary>
    const int PoolCount = 5;
    /// <summary>
    /// Largest array length the pool keeps; lengths 1 to this value each get a row.
    /// </summary>
    const int PoolMaxArrCount = 10;
    /// <summary>
    /// Row index is array length minus one and the column is the slot, so [2,4] is the fifth 3-long
    /// array.
    /// </summary>
    ObjectArrItem[,] mObjectPool = null;
    LuaNumArrItem[,] mLuaNumPool = null;

    /// <summary>
    /// Fills both grids, 10 rows by 5 slots, giving 50 items of each kind with row i holding arrays
    /// of length i + 1, all marked free.
    /// </summary>
    public ObjectArrPool()
    {
        mObjectPool = new ObjectArrItem[PoolMaxArrCount,PoolCount];
        mLuaNumPool = new LuaNumArrItem[PoolMaxArrCount, PoolCount];
        for (int i = 0; i < PoolMaxArrCount; ++i)
        {
            for (int j = 0; j < PoolCount; ++j)
            {
                var objectItem = new ObjectArrItem(new object[i + 1]);
                objectItem.BeUsing = false; 
                mObjectPool[i, j] = objectItem;
                var numItem = new LuaNumArrItem(new LuaNumArg[i + 1]);
                numItem.BeUsing = false;
                mLuaNumPool[i, j] = numItem;
            }
        }
    }

    /// <summary>
    /// Each typed overload asks for an item of exactly its argument count, so SetValue's length
    /// check always passes and its result is ignored.
    /// </summary>
    public ObjectArrItem GetObjectArr(object obj1)
    {
        ObjectArrItem item = GetObjectArr(1);
        item.SetValue(obj1);
        return item;
    }

    /// <summary>
    /// The LuaNumArg overloads go up to seven values, although the grid holds rows up to length 10.
    /// </summary>
    public LuaNumArrItem GetLuaNumArr(LuaNumArg num1)
    {
        LuaNumArrItem item = GetLuaNumArr(1);
        item.SetValue(num1);
        return item;
    }

    public ObjectArrItem GetObjectArr(object obj1,object obj2)
    {
        ObjectArrItem item = GetObjectArr(2);
        item.SetValue(obj1, obj2);
        return item;
    }

    public LuaNumArrItem GetLuaNumArr(LuaNumArg num1, LuaNumArg num2)
    {
        LuaNumArrItem item = GetLuaNumArr(2);
        item.SetValue(num1, num2);
        return item;
    }

    public ObjectArrItem GetObjectArr(object obj1, object obj2, object obj3)
    {
        ObjectArrItem item = GetObjectArr(3);
        item.SetValue(obj1, obj2, obj3);
        return item;
    }

    public LuaNumArrItem GetLuaNumArr(LuaNumArg num1, LuaNumArg num2, LuaNumArg num3)
    {
        LuaNumArrItem item = GetLuaNumArr(3);
        item.SetValue(num1, num2,num3);
        return item;
    }

    public ObjectArrItem GetObjectArr(object obj1, object obj2, object obj3, object obj4)
    {
        ObjectArrItem item = GetObjectArr(4);
        item.SetValue(obj1, obj2, obj3, obj4);
        return item;
    }

    public LuaNumArrItem GetLuaNumArr(LuaNumArg num1, LuaNumArg num2, LuaNumArg num3, LuaNumArg num4)
    {
        LuaNumArrItem item = GetLuaNumArr(4);
        item.SetValue(num1, num2, num3, num4);
        return item;
    }

    public ObjectArrItem GetObjectArr(object obj1, object obj2, object obj3, object obj4, object obj5)
    {
        ObjectArrItem item = GetObjectArr(5);
        item.SetValue(obj1, obj2, obj3, obj4, obj5);
        return item;
    }

    public LuaNumArrItem GetLuaNumArr(LuaNumArg num1, LuaNumArg num2, LuaNumArg num3, LuaNumArg num4, LuaNumArg num5)
    {
        LuaNumArrItem item = GetLuaNumArr(5);
        item.SetValue(num1, num2, num3, num4, num5);
        return item;
    }

    public ObjectArrItem GetObjectArr(object obj1, object obj2, object obj3, object obj4, object obj5, object obj6)
    {
        ObjectArrItem item = GetObjectArr(6);
        item.SetValue(obj1, obj2, obj3, obj4, obj5, obj6);
        return item;
    }

    public LuaNumArrItem GetLuaNumArr(LuaNumArg num1, LuaNumArg num2, LuaNumArg num3, LuaNumArg num4, LuaNumArg num5, LuaNumArg num6)
    {
        LuaNumArrItem item = GetLuaNumArr(6);
        item.SetValue(num1, num2, num3, num4, num5, num6);
        return item;
    }

    public ObjectArrItem GetObjectArr(object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, object obj7)
    {
        ObjectArrItem item = GetObjectArr(7);
        item.SetValue(obj1, obj2, obj3, obj4, obj5, obj6, obj7);
        return item;
    }

    public LuaNumArrItem GetLuaNumArr(LuaNumArg num1, LuaNumArg num2, LuaNumArg num3, LuaNumArg num4, LuaNumArg num5, LuaNumArg num6, LuaNumArg num7)
    {
        LuaNumArrItem item = GetLuaNumArr(7);
        item.SetValue(num1, num2, num3, num4, num5, num6, num7);
        return item;
    }

    public ObjectArrItem GetObjectArr(object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, object obj7, object obj8)
    {
        ObjectArrItem item = GetObjectArr(8);
        item.SetValue(obj1, obj2, obj3, obj4, obj5, obj6, obj7, obj8);
        return item;
    }

    public ObjectArrItem GetObjectArr(object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, object obj7, object obj8, object obj9)
    {
        ObjectArrItem item = GetObjectArr(9);
        item.SetValue(obj1, obj2, obj3, obj4, obj5, obj6, obj7, obj8, obj9);
        return item;
    }

    public ObjectArrItem GetObjectArr(object obj1, object obj2, object obj3, object obj4, object obj5, object obj6, object obj7, object obj8, object obj9, object obj10)
    {
        ObjectArrItem item = GetObjectArr(10);
        item.SetValue(obj1, obj2, obj3, obj4, obj5, obj6, obj7, obj8, obj9, obj10);
        return item;
    }

    /// <summary>
    /// arrCount must be at least 1, since zero would index row -1 and throw. For arrCount 3, it
    /// checks [2,0] through [2,4] in order, marks the first free item as used and returns it.
    /// </summary>
    public ObjectArrItem GetObjectArr(int arrCount)
    {
        if (arrCount <= PoolMaxArrCount)
        {
            for (int i = 0; i < PoolCount; ++i)
            {
                ObjectArrItem item = mObjectPool[arrCount - 1, i];
                if (item != null && !item.BeUsing)
                {
                    item.BeUsing = true;
                    return item;
                }
            }
        }
        // Reached when all five slots for this length are taken or arrCount is above 10; the new
        // item is not stored in the grid and its BeUsing stays false.
        return new ObjectArrItem(new object[arrCount]);
    }

    /// <summary>
    /// Same scan and fallback as GetObjectArr(int), over the LuaNumArg grid.
    /// </summary>
    public LuaNumArrItem GetLuaNumArr(int arrCount)
    {
        if (arrCount <= PoolMaxArrCount)
        {
            for (int i = 0; i < PoolCount; ++i)
            {
                LuaNumArrItem item = mLuaNumPool[arrCount - 1, i];
                if (item != null && !item.BeUsing)
                {
                    item.BeUsing = true;
                    return item;
                }
            }
        }
        return new LuaNumArrItem(new LuaNumArg[arrCount]);
    }
}
