/*
 * Copies any sequence into a new HashSet, keeping one entry per distinct element under the default
 * equality comparer.
 */
using System.Collections.Generic;
using Lorrazo.StandardPecker.Common;

namespace Lorrazo.StandardPecker.DataServices{
  public static class GExtensions{
    public static HashSet<T> ToHashSet<T>(this IEnumerable<T> source){
      var iset = new HashSet<T>();
      foreach (var item in source){
        iset.Add(item);
      }
      return iset;
    }
  }
}
