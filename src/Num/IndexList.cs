using System;
using System.Collections.Generic;

namespace LORROTEC.Num
{

  /// <summary>List of indices (for example of the verification points in a data set).</summary>
  public class IndexList : List<int>
  {

    /// <summary>Creates a list of numIndices distinct indices drawn at random from [minIndex, maxIndex].</summary>
    public static IndexList CreateRandom(int numIndices, int minIndex, int maxIndex)
    {
      int range = maxIndex - minIndex + 1;
      if (numIndices < 0 || numIndices > Math.Max(range, 0))
        throw new ArgumentException("Can not pick " + numIndices + " distinct indices from [" + minIndex + ", " + maxIndex + "].");
      int[] all = new int[Math.Max(range, 0)];
      for (int i = 0; i < all.Length; ++i)
        all[i] = minIndex + i;
      // Partial Fisher-Yates shuffle: the first numIndices places get a random selection.
      IRandomGenerator rand = new RandomGenerator();
      IndexList ret = new IndexList();
      for (int i = 0; i < numIndices; ++i)
      {
        int j = rand.Next(i, all.Length);
        int tmp = all[i];
        all[i] = all[j];
        all[j] = tmp;
        ret.Add(all[i]);
      }
      return ret;
    }

  }

}
