/*
 * Turns a non-negative factor into an integer iFactor and a shift iShift, with iFactor divided by
 * 2^iShift close to factor. The factor is doubled while twice its product with maxInputValue stays
 * below int.MaxValue; a zero factor gives 0 and 0.
 */
namespace NewDemo.Utility
{
  public static class DoItWithInt
  {
    public static void Multiply(double factor,int maxInputValue,out int iFactor,out int iShift)
    {
      if (factor<0.0)
        throw new System.Exception("DoItWithInt.Multiply does not support a negative factor.");

      iShift=0;
      if (factor==0.0)
      {
        iFactor = 0;
        return;
      }

      while (factor*maxInputValue*2.0<int.MaxValue)
      {
        factor*=2.0;
        ++iShift;
      }

      iFactor = (int)factor;
    }
  }
}
