/*
 * Checks the built UXSharedResources.dll next to the test output by reading its bytes instead of
 * running WPF. One test reads entries from the assembly's packed ".g.resources" set, and the other
 * also parses assembly metadata for the ThemeInfo attribute.
 */
namespace UXSharedResources.Tests;

using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Resources;
using System.Text;
using Xunit;

/// <summary>
/// Reads what the build packed into UXSharedResources.dll; WPF itself does not run here.
/// </summary>
public class BuiltAssemblyTests
{
   static readonly string LibraryPath = Path.Combine(AppContext.BaseDirectory, "UXSharedResources.dll");

   static byte[] ReadPackedResource(string name)
   {
      // Returns null when no such resource set was packed; the assertion below turns that into a
      // test failure.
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

      // A cursor file starts with a zero reserved word followed by type 2, both little-endian.
      Assert.Equal(new byte[] { 0, 0, 2, 0 }, cursor[..4]);
   }

   [Fact]
   public void GenericThemeHoldsTheAdvancedExpanderTemplate()
   {
      // The check relies on these names appearing as literal text in the compiled BAML, so a plain
      // UTF-8 decode is enough for substring searches.
      var baml = Encoding.UTF8.GetString(ReadPackedResource("themes/generic.baml"));
      foreach (var name in new[] { "AdvancedContentExpander", "HeaderText", "HeaderImage", "HeaderToolTip", "HasCheckBox", "IsChecked", "BasicContent", "AdvancedContent", "IsExpanded", "IsContentEnabled" })
      {
         Assert.Contains(name, baml);
      }

      using var peReader = new PEReader(File.OpenRead(LibraryPath));
      var metadata = peReader.GetMetadataReader();
      var themeInfo = metadata.GetAssemblyDefinition().GetCustomAttributes().Select(metadata.GetCustomAttribute).Single(attribute =>
         metadata.GetString(metadata.GetTypeReference((TypeReferenceHandle)metadata.GetMemberReference((MemberReferenceHandle)attribute.Constructor).Parent).Name) == "ThemeInfoAttribute");
      // The attribute blob stores the constructor's two enum arguments as 32-bit integers after
      // the prolog.
      var arguments = metadata.GetBlobReader(themeInfo.Value);
      arguments.ReadUInt16(); // prolog
      arguments.ReadInt32(); // theme-specific dictionaries
      Assert.Equal(1, arguments.ReadInt32()); // generic dictionary: ResourceDictionaryLocation.SourceAssembly
   }
}
