/*
 * Draws n distinct values from 0..total-1 with a partial Fisher–Yates shuffle.
 */
using UnityEngine;

namespace Assets.scripts.unitl
{
    /// <summary>
    /// 数学工具
    /// </summary>
    public class MathUnitl
    {
        /// <summary>
        /// 从总数total里抽取n个（乱序）
        /// </summary>
        public static int[] getRandomSequence(int total, int n)
        {
            int[] src = new int[total];
            int[] dest = new int[n];
            for (int i = 0; i < total; i++)
            {
                src[i] = i;
            }
            int last = total - 1;
            for (int i = 0; i < n; ++i)
            {
                // Random.Range's int max is exclusive, so last+1 includes last. For example, with
                // total 5, picking index 1 gives 1, then src[1]=4 and the pool shrinks to indices
                // 0..3. n must not exceed total.
                int index = Random.Range(0, last + 1);
                dest[i] = src[index];
                src[index] = src[last];
                last--;
            }
            return dest;
        }
    }
}
