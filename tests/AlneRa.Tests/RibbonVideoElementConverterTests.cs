/*
 * Checks how RibbonVideoElementConverter turns a string into a Uri, using the base URI it gets
 * from the context's IUriContext service.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Markup;
using Autodesk.Private.Windows;
using Xunit;

namespace AlneRa.Tests
{
    public class RibbonVideoElementConverterTests
    {
        private class Context : ITypeDescriptorContext, IUriContext
        {
            public Uri BaseUri { get; set; }
            /// <summary>
            /// Answers only the IUriContext request, with itself, so the converter sees just the
            /// base URI each call sets.
            /// </summary>
            public object GetService(Type serviceType) { return serviceType == typeof(IUriContext) ? this : null; }
            public IContainer Container { get { return null; } }
            public object Instance { get { return null; } }
            public PropertyDescriptor PropertyDescriptor { get { return null; } }
            public void OnComponentChanged() { }
            public bool OnComponentChanging() { return true; }
        }

        private static Uri Convert(string value, string baseUri)
        {
            var context = new Context { BaseUri = new Uri(baseUri) };
            return (Uri)new RibbonVideoElementConverter().ConvertFrom(context, null, value);
        }

        [Fact]
        public void RelativeUriResolvesByItsBase()
        {
            string folder = Path.GetDirectoryName(typeof(RibbonObservableCollection<>).Assembly.Location);
            Assert.Equal(new Uri(Path.Combine(folder, "clip.wmv")),
                Convert("clip.wmv", "http://application/Page.xaml"));
            // Any other base combines with a relative name in the usual way, and an absolute value
            // comes back unchanged.
            Assert.Equal(new Uri("http://host/media/clip.wmv"),
                Convert("clip.wmv", "http://host/media/page.xaml"));
            Assert.Equal(new Uri("http://other/clip.wmv"),
                Convert("http://other/clip.wmv", "http://host/media/page.xaml"));
        }
    }
}
