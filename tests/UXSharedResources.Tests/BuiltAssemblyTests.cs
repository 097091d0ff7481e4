namespace UXSharedResources.Tests;

using System;
using System.IO;
using System.Reflection;
using System.Resources;
using Xunit;

/// <summary>
/// Reads what the build packed into UXSharedResources.dll; WPF itself does not run here.
/// </summary>
public class BuiltAssemblyTests
{
   static readonly string LibraryPath = Path.Combine(AppContext.BaseDirectory, "UXSharedResources.dll");

   static byte[] ReadPackedResource(string name)
   {
      var resources = Assembly.LoadFrom(LibraryPath).GetManifestResourceStream("UXSharedResources.g.resources");
      using var resourceSet = new ResourceSet(Assert.IsAssignableFrom<Stream>(resources));
      var stream = Assert.IsAssignableFrom<Stream>(resourceSet.GetObject(name));
      using var bytes = new MemoryStream();
      stream.CopyTo(bytes);
      return bytes.ToArray();
   }

   [Fact]
   public void ZoomCursorIsPackedAsACursorFile()
   {
      var cursor = ReadPackedResource("cursors/zoomcursor.cur");

      Assert.Equal(new byte[] { 0, 0, 2, 0 }, cursor[..4]);
   }
}
