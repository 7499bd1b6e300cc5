/*
 * Runs the WordprocessingConverter2Oox stylesheet over small OpenDocument text bodies and checks
 * the WordprocessingML it writes. Each test builds content.xml with Content, transforms it with
 * Convert, and reads the result with LINQ to XML. styles.xml never comes from disk: StylesResolver
 * hands the stylesheet a string for it, or nothing when a test passes null. The tests cover
 * paragraph runs, simple fields, and lines drawn as VML shapes.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml.Xsl;
using Xunit;

public class WordprocessingConverter2OoxTests {
    /// <summary>
    /// Output namespaces the assertions look for: WordprocessingML for paragraphs and fields, VML
    /// for shapes, and the Word VML extension for w10:wrap.
    /// </summary>
    private static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
    private static readonly XNamespace V = "urn:schemas-microsoft-com:vml";
    private static readonly XNamespace W10 = "urn:schemas-microsoft-com:office:word";

    /// <summary>
    /// Declared once on the root in Content and again on styles.xml, so the prefixes in test
    /// fragments resolve without their own declarations.
    /// </summary>
    private const string Namespaces = "xmlns:office='urn:oasis:names:tc:opendocument:xmlns:office:1.0' xmlns:style='urn:oasis:names:tc:opendocument:xmlns:style:1.0'"
        + " xmlns:text='urn:oasis:names:tc:opendocument:xmlns:text:1.0' xmlns:draw='urn:oasis:names:tc:opendocument:xmlns:drawing:1.0'"
        + " xmlns:svg='urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0'";

    /// <summary>
    /// Places automaticStyles and text inside an otherwise empty document-content; callers must
    /// pass well-formed fragments that use only the prefixes in Namespaces.
    /// </summary>
    private static string Content(string automaticStyles, string text) {
        return "<office:document-content " + Namespaces + "><office:automatic-styles>" + automaticStyles
            + "</office:automatic-styles><office:body><office:text>" + text + "</office:text></office:body></office:document-content>";
    }

    /// <summary>Transforms content.xml as the host does, with styles.xml served from a string, or missing where it is null.</summary>
    private static XDocument Convert(string content, string styles) {
        // Loading from the type uses the stylesheet compiled into the assembly, not a file.
        XslCompiledTransform transform = new XslCompiledTransform();
        transform.Load(typeof(WordprocessingConverter2Oox));
        StringBuilder result = new StringBuilder();
        // The stylesheet's own OutputSettings are passed to the writer so the serialised text
        // follows its xsl:output settings.
        using (XmlWriter writer = XmlWriter.Create(result, transform.OutputSettings)) {
            // XmlSpace.Preserve keeps whitespace-only text nodes in the input, and the resolver is
            // the only way the stylesheet can reach styles.xml.
            transform.Transform(new XPathDocument(XmlReader.Create(new StringReader(content)), XmlSpace.Preserve), null, writer, new StylesResolver(styles));
        }
        return XDocument.Parse(result.ToString());
    }

    /// <summary>
    /// Serves styles.xml from memory; it is the transform's document resolver, so it sees every
    /// external document the stylesheet opens.
    /// </summary>
    private sealed class StylesResolver : XmlResolver {
        private readonly string styles;

        public StylesResolver(string styles) {
            this.styles = styles;
        }

        public override ICredentials Credentials {
            // Credentials are ignored because nothing is fetched over a network.
            set { }
        }

        public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn) {
            // Any request for a file other than styles.xml fails the test.
            Assert.EndsWith("/styles.xml", absoluteUri.AbsoluteUri);
            // Null makes styles.xml unavailable, so the stylesheet must convert without shared
            // styles.
            return (styles == null) ? null : new MemoryStream(Encoding.UTF8.GetBytes(styles));
        }
    }

    /// <summary>
    /// Returns the w:t text of each direct w:r child in order; a run without w:t gives a null
    /// entry, so an empty-text run is still counted.
    /// </summary>
    private static string[] RunTexts(XElement paragraph) {
        return paragraph.Elements(W + "r").Select(run => (string)run.Element(W + "t")).ToArray();
    }

    [Fact]
    public void ParagraphsAndHeadingsBecomeRunsOfTheirText() {
        // sequence-decls must produce no paragraph, and the XML comment must leave no run of its
        // own.
        XDocument document = Convert(Content("", "<text:sequence-decls/><text:h text:outline-level='1'>Title</text:h><text:p>One <text:span>two</text:span><!-- note --> three</text:p>"), null);

        XElement[] paragraphs = document.Root.Element(W + "body").Elements(W + "p").ToArray();
        Assert.Equal(2, paragraphs.Length);
        Assert.Equal(new[] { "Title" }, RunTexts(paragraphs[0]));
        Assert.Equal(new[] { "One ", "two", " three" }, RunTexts(paragraphs[1]));
        // The run text "One " ends with a space, which must be kept, so xml:space is checked on
        // the first run.
        Assert.Equal("preserve", (string)paragraphs[1].Element(W + "r").Element(W + "t").Attribute(XNamespace.Xml + "space"));
    }

    [Fact]
    public void FieldsBecomeSimpleFieldsWithInstructionLockAndResult() {
        // element, its attributes, its text; the instruction, w:fldLock (null: none) and whether the text comes back as a run.
        object[][] fields = {
            new object[] { "author-name", "text:fixed='true'", "Ann", " USERNAME \\* MERGEFORMAT ", "1", true },
            new object[] { "author-initials", "text:fixed='True'", "AE", " USERINITIALS \\* Upper  \\* MERGEFORMAT ", "0", true },
            new object[] { "initial-creator", "", "Ann", " AUTHOR ", "0", true },
            new object[] { "creator", "", "Bob", " LASTSAVEDBY ", "0", true },
            new object[] { "description", "", "Notes", " COMMENTS ", "0", true },
            new object[] { "subject", "", "Sales", " SUBJECT ", "0", true },
            new object[] { "keywords", "", "a, b", " KEYWORDS ", "0", true },
            new object[] { "title", "", "Report", " TITLE ", "0", true },
            new object[] { "editing-cycles", "", "3", " REVNUM ", "0", true },
            new object[] { "sender-firstname", "text:fixed='true'", "Ann", "USERNAME Ann\\* MERGEFORMAT", "1", true },
            new object[] { "sender-initials", "", "AE", "USERINITIALS AE\\* MERGEFORMAT", "0", true },
            new object[] { "sender-street", "", "1 High Street", "USERADDRESS 1 High Street\\* MERGEFORMAT", "0", true },
            new object[] { "sender-title", "text:fixed='true'", "Dr", "TITLE Dr\\* MERGEFORMAT", null, false },
            new object[] { "sender-company", "text:fixed='true'", "Example Ltd", " DOCPROPERTY  Company  \\* MERGEFORMAT ", null, true },
            new object[] { "template-name", "", "letter", " TEMPLATE   \\* MERGEFORMAT ", null, true },
        };
        // Each field goes in its own paragraph, so field i is expected in paragraph i.
        string text = string.Concat(fields.Select(field => "<text:p><text:" + field[0] + " " + field[1] + ">" + field[2] + "</text:" + field[0] + "></text:p>"));

        XElement[] paragraphs = Convert(Content("", text), null).Root.Element(W + "body").Elements(W + "p").ToArray();

        Assert.Equal(fields.Length, paragraphs.Length);
        for (int fieldIndex = 0; fieldIndex < fields.Length; fieldIndex++) {
            // The field must be the paragraph's only child, with no surrounding runs.
            XElement field = Assert.Single(paragraphs[fieldIndex].Elements());
            Assert.Equal(W + "fldSimple", field.Name);
            Assert.Equal(fields[fieldIndex][3], (string)field.Attribute(W + "instr"));
            // Only lowercase 'true' in text:fixed gives fldLock 1: the 'True' row expects 0, and
            // some rows expect no fldLock whatever text:fixed says.
            Assert.Equal(fields[fieldIndex][4], (string)field.Attribute(W + "fldLock"));
            // A false flag expects a field with no result run at all, as for sender-title.
            Assert.Equal((bool)fields[fieldIndex][5] ? new[] { (string)fields[fieldIndex][2] } : new string[0], RunTexts(field));
        }
    }

    [Fact]
    public void StyledLinesCarryGeometryAltStrokeWrapAndArrows() {
        // gr1 sets colour, arrow markers and anchoring but no width, so its shape must carry no
        // strokeweight.
        string automaticStyles = "<style:style style:name='gr1' style:family='graphic'><style:graphic-properties svg:stroke-color='#ff0000' draw:marker-start='Arrow'"
            + " draw:marker-end='Arrow' style:wrap='none' style:horizontal-rel='page-content' style:vertical-rel='paragraph'/></style:style>";
        string styles = "<office:document-styles " + Namespaces + "><office:styles>"
            + "<style:style style:name='Dashed' style:family='graphic'><style:graphic-properties draw:stroke='dash' svg:stroke-width='0.5mm' style:wrap='dynamic' style:run-through='background' style:vertical-rel='char'/></style:style>"
            + "<style:style style:name='Hidden' style:family='graphic'><style:graphic-properties draw:stroke='none' style:wrap='run-through'/></style:style>"
            + "</office:styles></office:document-styles>";
        // Lengths mix in, pt, pc, cm and px to test unit conversion to points; the second and
        // third lines run right-to-left or bottom-to-top to test flipping.
        string lines = "<draw:line draw:style-name='gr1' draw:z-index='2' svg:x1='1in' svg:y1='12pt' svg:x2='2in' svg:y2='3pc'><svg:desc>Arrowed</svg:desc></draw:line>"
            + "<draw:line draw:style-name='Dashed' svg:x1='2.54cm' svg:y1='40px' svg:x2='0cm' svg:y2='10px'/>"
            + "<draw:line draw:style-name='Hidden' svg:x1='0pt' svg:y1='9pt' svg:x2='5pt' svg:y2='0pt'/>";

        XElement[] shapes = Convert(Content(automaticStyles, "<text:p>" + lines + "</text:p>"), styles).Descendants(V + "shape").ToArray();

        Assert.Equal(3, shapes.Length);
        Assert.Equal("Arrowed", (string)shapes[0].Attribute("alt"));
        // From 1in,12pt to 2in,3pc: 72pt to 144pt across and 12pt to 36pt down, giving width 72pt
        // and height 24pt; z-index 2 comes out as 3, page-content maps to margin and paragraph to
        // text.
        Assert.Equal("position:absolute;margin-left:72pt;margin-top:12pt;width:72pt;height:24pt;z-index:3;mso-position-horizontal-relative:margin;mso-position-vertical-relative:text",
            (string)shapes[0].Attribute("style"));
        Assert.Equal("#ff0000", (string)shapes[0].Attribute("strokecolor"));
        Assert.Null(shapes[0].Attribute("strokeweight"));
        Assert.Equal(new[] { V + "stroke", W10 + "wrap" }, shapes[0].Elements().Select(child => child.Name));
        // Comparing the whole element pins both Arrow markers to block and forbids any other
        // stroke attribute.
        Assert.Equal("<v:stroke startarrow=\"block\" endarrow=\"block\" xmlns:v=\"urn:schemas-microsoft-com:vml\" />", shapes[0].Element(V + "stroke").ToString());
        // A wrap of none becomes topAndBottom.
        Assert.Equal("topAndBottom", (string)shapes[0].Element(W10 + "wrap").Attribute("type"));

        Assert.Null(shapes[1].Attribute("alt"));
        // 2.54cm is 72pt and 40px/10px are 30pt/7.5pt at 0.75pt per px; since x2 < x1 and y2 < y1,
        // the box starts at 0pt,7.5pt and flips both ways; run-through background gives a negative
        // z-index.
        Assert.Equal("position:absolute;margin-left:0pt;margin-top:7.5pt;width:72pt;height:22.5pt;flip:x y;z-index:-1;mso-position-vertical-relative:char",
            (string)shapes[1].Attribute("style"));
        // 0.5mm is 0.5 / 25.4 * 72 points, printed at full double precision.
        Assert.Equal("1.4173228346456694pt", (string)shapes[1].Attribute("strokeweight"));
        Assert.Equal("dash", (string)shapes[1].Element(V + "stroke").Attribute("dashstyle"));
        // A dynamic wrap becomes square.
        Assert.Equal("square", (string)shapes[1].Element(W10 + "wrap").Attribute("type"));

        // Only y runs backwards (9pt down to 0pt), so only flip:y is expected.
        Assert.StartsWith("position:absolute;margin-left:0pt;margin-top:0pt;width:5pt;height:9pt;flip:y;", (string)shapes[2].Attribute("style"));
        // draw:stroke none turns the stroke off, and run-through wrap adds no w10:wrap, leaving no
        // child elements.
        Assert.Equal("f", (string)shapes[2].Attribute("stroked"));
        Assert.Empty(shapes[2].Elements());
    }

    [Fact]
    public void UnstyledLineWithoutStylesGetsItsGeometryOnly() {
        XElement shape = Convert(Content("", "<text:p><draw:line svg:x2='10pt' svg:y2='5pt'/></text:p>"), null).Descendants(V + "shape").Single();

        // Attribute names and their order are checked exactly, so no stroke, alt or anchoring
        // attribute may appear without styles.
        Assert.Equal(new[] { "id", "type", "style", "{urn:schemas-microsoft-com:office:office}connectortype" }, shape.Attributes().Select(attribute => attribute.Name.ToString()));
        // Missing x1 and y1 count as zero, and a line with no draw:z-index gets z-index 1.
        Assert.Equal("position:absolute;margin-left:0pt;margin-top:0pt;width:10pt;height:5pt;z-index:1", (string)shape.Attribute("style"));
        Assert.Empty(shape.Elements());
    }
}
