using System.Windows;

// The library's generic resources are in Themes/Generic.xaml of this assembly; it has no
// theme-specific dictionaries.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
