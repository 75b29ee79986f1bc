/*
 * Tracks the smallest and largest integers added. Empty starts with min above max, so the first
 * Add sets both, and HasElements and Extent (-1) report that state. A default Range starts at 0,0
 * instead.
 */
using System;

namespace NewDemo.Utility
{
  public struct Range
  {
    private int min;
    private int max;

    public static Range Empty
    {
      get {return new Range{min=int.MaxValue,max=int.MinValue};}
    }

    public int Min{get{return min;}}
    public int Max{get{return max;}}
    public bool HasElements {get {return min<=max;}}
    public int Extent
    {
      get {return (min>max) ? -1 : max-min;}
    }

    public void Add(params int[] values)
    {
      foreach (int value in values)
      {
        min = Math.Min(min,value);
        max = Math.Max(max,value);
      }
    }
  }
}
