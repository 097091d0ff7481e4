namespace UXSharedResources.Converters;

using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

/// <summary>
/// Takes a <see cref="ContentControl"/> and converts to a path where the path's diameter depends on the <see cref="ContentControl"/> height and width.
///
/// the main objective here is for a content control to have its dimensions be set based on its child element (the path)
/// unfortunately, we cannot change how a content control is automatically sized - so the workaround is to
/// resize the child items, so that the content control is automatically resized by the resizing of its child elements
/// </summary>
public class ContentToPathConverter : IValueConverter
{
   /* Singleton instance saves us from having to declare the converter as a resource
    */
   public static ContentToPathConverter Value
   {
      // Convert keeps no state, so one shared instance serves every binding.
      get
      {
         return value;
      }
   }

   public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
   {
      // A direct cast, so binding anything other than a ContentControl throws. A null value fails
      // on the next line.
      var contentControl = (ContentControl)value;
      var height = contentControl.ActualHeight;
      // Example: ActualWidth 40 gives 50. Any width of 10 or less gives 10.
      var width = contentControl.ActualWidth > 10 ? 1.25 * contentControl.ActualWidth : 10;

      // Example with height 20 and width 50: the final curve ends at (76, 0), so the path grows
      // with both dimensions.
      return new PathSegmentCollection(4)
             {
                /* Describes a shape that takes the width and height of the content control to draw a path */
                new LineSegment(new Point(1, 0.9 * height), true),
                new BezierSegment(new Point(1, 0.9 * height), new Point(0.1 * height, height), new Point(0.3 * height, height), true),
                new LineSegment(new Point(width, height), true),
                new BezierSegment(new Point(width + 0.5 * height, height), new Point(width + height * 0.9, 0), new Point(width + height * 1.3, 0), true),
             };
   }

   /// <summary>
   /// Only one-way bindings are supported.
   /// </summary>
   public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
   {
      throw new NotImplementedException();
   }

   static readonly ContentToPathConverter value = new ContentToPathConverter();
}
