using System;
using System.Text;

namespace LORROTEC.Lib
{

  /// <summary>Module of an application; makes the text decorations of its notices.</summary>
  public class ApplicationModule
  {

    /// <summary>Returns the text framed by dashed lines above and below it.</summary>
    /// <param name="text">Text to frame; may have several lines.</param>
    /// <param name="width">Least length of the dashed lines.</param>
    /// <param name="leftMargin">Blanks before each line of text.</param>
    /// <param name="rightMargin">Blanks after the longest line of text, up to the end of the dashed lines.</param>
    /// <param name="customLength">Length of the dashed lines if greater than 0; otherwise they fit the text.</param>
    /// <param name="blanksTop">Empty lines between the upper dashed line and the text.</param>
    public string DecorationFrameDashed(string text, int width, int leftMargin, int rightMargin, int customLength, int blanksTop)
    {
      string[] lines = (text ?? "").Replace("\r\n", "\n").Split('\n');
      int length = customLength;
      if (length <= 0)
      {
        length = width;
        foreach (string line in lines)
          length = Math.Max(length, leftMargin + line.Length + rightMargin);
      }
      string dashes = new string('-', length);
      StringBuilder sb = new StringBuilder();
      sb.AppendLine(dashes);
      for (int i = 0; i < blanksTop; ++i)
        sb.AppendLine();
      foreach (string line in lines)
        sb.AppendLine(new string(' ', leftMargin) + line);
      sb.Append(dashes);
      return sb.ToString();
    }

  }

}
