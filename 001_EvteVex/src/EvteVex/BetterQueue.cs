/*
 * Queue on a circular array: firstIdx is the slot of the newest item, lastIdx the slot of the next
 * item to dequeue, and size is the item count. When the array is full, AllocMore doubles the
 * capacity and unrolls the items so the oldest sits at slot 0.
 */
using System;
using UnityEngine;

namespace EvteVex
{
    public class BetterQueue<T>
    {
        private T[] buffer;
        private int capacity;
        private int firstIdx = -1;
        private int lastIdx = -1;
        private int size;

        public int Count
        {
            get { return size; }
        }

        /// <summary>
        /// 初始容量
        /// </summary>
        /// <param name="cap"></param>
        public BetterQueue(int cap)
        {
            capacity = cap;
            buffer = new T[cap];
            Clear();
        }

        // 入队
        public void Enqueue(T item)
        {
            // A full buffer is doubled before the write, e.g. capacity 4 holding 4 items becomes
            // 8.
            if (size >= capacity)
                AllocMore();

            // Advances with wraparound: at capacity 4, firstIdx 3 moves to 0.
            firstIdx = ((firstIdx + 1) >= capacity) ? (firstIdx + 1 - capacity) : firstIdx + 1;
            buffer[firstIdx] = item;
            size++;
        }

        // 出队
        public T Dequeue()
        {
            // An empty queue returns default(T) instead of throwing.
            if (size <= 0)
                return default(T);

            T ret = buffer[lastIdx++];

            if (lastIdx >= capacity)
                lastIdx -= capacity;

            size--;
            return ret;
        }

        // 分配新内存
        private void AllocMore()
        {
            int newCap = capacity << 1;
            T[] newBuffer = new T[newCap];

            // When lastIdx is 0 the items are already in order; otherwise the tail from lastIdx is
            // copied first, then the wrapped head up to firstIdx. Example: capacity 4, lastIdx 2,
            // firstIdx 1 copies slots 2,3 then 0,1.
            if (lastIdx == 0)
            {
                Array.Copy(buffer, 0, newBuffer, 0, capacity);
            }
            else
            {
                Array.Copy(buffer, lastIdx, newBuffer, 0, capacity - lastIdx);
                Array.Copy(buffer, 0, newBuffer, capacity - lastIdx, firstIdx + 1);
            }

            buffer = newBuffer;
            lastIdx = 0;
            // After unrolling, the newest item sits at size-1.
            firstIdx = size - 1;
            capacity = newCap;
        }

        public void Release()
        {
            buffer = null;
        }

        public void Clear()
        {
            firstIdx = -1;
            lastIdx = 0;
            size = 0;
        }
    }
}
