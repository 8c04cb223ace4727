/*
 * Turns a total in milliseconds into a "[DDD] HH:MM:SS" string, zero-padding each field through
 * the private fixed-length helper.
 */
using System;
using System.Text;

namespace dotTraf
{
  public static class Utilities
  {
    public static string ComposeTotalTimeString(Decimal TotalTime)
    {
      // Example: 90061000 ms is one day plus 3661 seconds, giving "[001] 01:01:01".
      TimeSpan TotalTimeSpan = TimeSpan.FromMilliseconds(Double.Parse(TotalTime.ToString()));

      StringBuilder TotalTimeString = new StringBuilder();
      TotalTimeString.Append("[");
      TotalTimeString.Append(_FormatFixedLengthStringNumber(TotalTimeSpan.Days, 3));
      TotalTimeString.Append("] ");
      TotalTimeString.Append(_FormatFixedLengthStringNumber(TotalTimeSpan.Hours, 2));
      TotalTimeString.Append(":");
      TotalTimeString.Append(_FormatFixedLengthStringNumber(TotalTimeSpan.Minutes, 2));
      TotalTimeString.Append(":");
      TotalTimeString.Append(_FormatFixedLengthStringNumber(TotalTimeSpan.Seconds, 2));

      return TotalTimeString.ToString();
    }

    private static String _FormatFixedLengthStringNumber(Int32 OriginalValue, Int32 FixedLength)
    {
      StringBuilder NewValue = new StringBuilder();
      String StringValue = OriginalValue.ToString();
     
      // Each pass adds one zero and lowers FixedLength until the digits fit, so 7 at length 3
      // becomes "007"; values already that long get no padding.
      for (; StringValue.Length < FixedLength; FixedLength--)
      {
        NewValue.Append("0");
      }
      NewValue.Append(StringValue);

      return NewValue.ToString();
    }
  }
}
