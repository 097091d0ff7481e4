/*
 * A resource dictionary that loads its XAML, then adds a Cursor under the key "CursorZoom", read
 * from the assembly's embedded ZoomCursor.cur resource.
 */
namespace UXSharedResources.Cursors;

using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

/// <summary>
/// Interaction logic for Cursors.xaml.
/// </summary>
public partial class Cursors : ResourceDictionary
{
   public Cursors()
   {
      InitializeComponent();

      // Extract our zoom cursor
      Stream cursorZoomFileStream = Application.GetResourceStream(new Uri("/UXSharedResources;component/Cursors/ZoomCursor.cur", UriKind.RelativeOrAbsolute)).Stream;
      this["CursorZoom"] = new Cursor(cursorZoomFileStream);
   }
}
