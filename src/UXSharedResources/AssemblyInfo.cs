using System.Windows;

// Generic resources (Themes/Generic.xaml, with the default style of AdvancedExpander) are in this assembly
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
