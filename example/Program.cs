using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

// The host's part: loads the compiled stylesheet and transforms a content.xml to WordprocessingML.
public static class Program {

    public static int Main(string[] args) {
        if (args.Length < 1 || args.Length > 2) {
            Console.Error.WriteLine("usage: mono Example.exe CONTENT.XML [OUTPUT.XML]");
            Console.Error.WriteLine("  CONTENT.XML is content.xml of an unzipped .odt; its styles.xml is read from the same folder.");
            return 1;
        }
        XslCompiledTransform transform = new XslCompiledTransform();
        transform.Load(typeof(WordprocessingConverter2Oox));
        XPathDocument content = new XPathDocument(args[0], XmlSpace.Preserve);
        using (Stream output = (args.Length == 2) ? File.Create(args[1]) : Console.OpenStandardOutput())
        using (XmlWriter writer = XmlWriter.Create(output, transform.OutputSettings)) {
            transform.Transform(content, null, writer, new StylesResolver(Path.GetDirectoryName(Path.GetFullPath(args[0]))));
        }
        return 0;
    }

    /// <summary>
    /// Resolves "styles.xml" in the input's folder, whatever base the stylesheet names, and
    /// returns null where there is no such file, so that the stylesheet then finds no styles.
    /// </summary>
    private sealed class StylesResolver : XmlResolver {
        private readonly string folder;

        public StylesResolver(string folder) {
            this.folder = folder;
        }

        public override ICredentials Credentials {
            set { }
        }

        public override Uri ResolveUri(Uri baseUri, string relativeUri) {
            return new Uri(Path.Combine(folder, relativeUri));
        }

        public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn) {
            return File.Exists(absoluteUri.LocalPath) ? File.OpenRead(absoluteUri.LocalPath) : null;
        }
    }
}
