    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Schema;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    
    [GeneratedCode("System.Xml.Xsl.XslCompiledTransform", "4.0.0.0")]
    public static partial class WordprocessingConverter2Oox {

        /// <summary>
        /// Writes one w:r holding a w:pict with a straight connector. The pict has a v:shapetype
        /// and a v:shape that uses it. The shape's style text, attributes and children come from
        /// two node sets: the nodes found by key for the context's attribute, and the style
        /// elements whose attribute value equals it.
        /// </summary>
        private static void WritePictShapes(XmlQueryRuntime runtime, XPathNavigator context) {
            XmlQueryOutput output = runtime.Output;

            // At most one attribute is collected, so this sequence holds zero or one node. When
            // the attribute is missing, every later set is empty and the helpers below get empty
            // node sets.
            XmlQueryNodeSequence contextAttributes = new XmlQueryNodeSequence();
            XPathNavigator attributeNavigator = SyncToNavigator(null, context);
            if (attributeNavigator.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(39))) {
                contextAttributes.AddClone(attributeNavigator);
            }

            // The five lookups each append their results for the same value, so the same node can
            // be added more than once here.
            XmlQueryNodeSequence keyedNodes = new XmlQueryNodeSequence();
            for (int attributeIndex = 0; attributeIndex < contextAttributes.Count; attributeIndex++) {
                string attributeValue = contextAttributes[attributeIndex].Value;
                IList<XPathNavigator> found = AutomaticStyleKey(runtime, context, attributeValue);
                for (int foundIndex = 0; foundIndex < found.Count; foundIndex++) {
                    keyedNodes.AddClone(found[foundIndex]);
                }
                found = CommonStyleKey(runtime, context, attributeValue);
                for (int foundIndex = 0; foundIndex < found.Count; foundIndex++) {
                    keyedNodes.AddClone(found[foundIndex]);
                }
                found = GraphicStyleKey(runtime, context, attributeValue);
                for (int foundIndex = 0; foundIndex < found.Count; foundIndex++) {
                    keyedNodes.AddClone(found[foundIndex]);
                }
                found = PresentationStyleKey(runtime, context, attributeValue);
                for (int foundIndex = 0; foundIndex < found.Count; foundIndex++) {
                    keyedNodes.AddClone(found[foundIndex]);
                }
                found = GraphicPropertiesStyleKey(runtime, context, attributeValue);
                for (int foundIndex = 0; foundIndex < found.Count; foundIndex++) {
                    keyedNodes.AddClone(found[foundIndex]);
                }
            }
            // DocOrderDistinct puts the nodes into document order and drops duplicates. The unions
            // below rely on this, because UnionIterator can only merge inputs that are already in
            // document order.
            IList<XPathNavigator> orderedKeyedNodes = runtime.DocOrderDistinct(keyedNodes);

            // These styles are gathered by walking the styles document in document order. The
            // break adds each element at most once, so this list is already ordered and distinct,
            // as the unions need.
            XmlQueryNodeSequence matchingStyles = new XmlQueryNodeSequence();
            XPathNavigator stylesDocument = runtime.ExternalContext.GetDataSource("styles.xml", "file:///d:/pptTranslator/Excel/sustenance/sf1/source/Word/Converter/resources/odf2oox/2oox-shapes.xsl");
            // If styles.xml cannot be loaded, no styles match, and each union below yields only
            // the keyed nodes.
            if (stylesDocument != null) {
                ElementContentIterator rootIterator = default(ElementContentIterator);
                ElementContentIterator containerIterator = default(ElementContentIterator);
                ElementContentIterator styleIterator = default(ElementContentIterator);
                XPathNavigator styleAttribute = null;
                rootIterator.Create(stylesDocument, runtime.GetAtomizedName(10), runtime.GetAtomizedName(1));
                while (rootIterator.MoveNext()) {
                    containerIterator.Create(rootIterator.Current, runtime.GetAtomizedName(25), runtime.GetAtomizedName(1));
                    while (containerIterator.MoveNext()) {
                        styleIterator.Create(containerIterator.Current, runtime.GetAtomizedName(36), runtime.GetAtomizedName(9));
                        while (styleIterator.MoveNext()) {
                            // One navigator is reused for every style element. MoveToAttribute
                            // moves it onto the attribute, so it must be resynced before each
                            // test.
                            styleAttribute = SyncToNavigator(styleAttribute, styleIterator.Current);
                            if (styleAttribute.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(9))) {
                                for (int valueIndex = 0; valueIndex < contextAttributes.Count; valueIndex++) {
                                    // The comparison is ordinal and case-sensitive. A style name
                                    // that differs only in case does not match.
                                    if (string.Equals(styleAttribute.Value, contextAttributes[valueIndex].Value)) {
                                        matchingStyles.AddClone(styleIterator.Current);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Every prefix used inside the run is declared here, before
            // StartElementContentUnchecked, because namespace declarations cannot be added once
            // content has started.
            output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("r", "http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            output.WriteNamespaceDeclarationUnchecked("v", "urn:schemas-microsoft-com:vml");
            output.WriteNamespaceDeclarationUnchecked("o", "urn:schemas-microsoft-com:office:office");
            output.WriteNamespaceDeclarationUnchecked("wp", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing");
            output.WriteNamespaceDeclarationUnchecked("a", "http://schemas.openxmlformats.org/drawingml/2006/main");
            output.WriteNamespaceDeclarationUnchecked("w10", "urn:schemas-microsoft-com:office:word");
            output.StartElementContentUnchecked();
            output.WriteStartElementUnchecked("w", "pict", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.StartElementContentUnchecked();
            // The id "_x0000_t32" is referenced as "#_x0000_t32" by the v:shape below, so the two
            // must change together. The VML path "m,l21600,21600e" moves to 0,0 and draws a line
            // to 21600,21600, the far corner of the 21600,21600 coordsize. That makes a single
            // straight segment, and o:oned="t" and filled="f" match it.
            output.WriteStartElementUnchecked("v", "shapetype", "urn:schemas-microsoft-com:vml");
            output.WriteStartAttributeUnchecked("id");
            output.WriteStringUnchecked("_x0000_t32");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("coordsize");
            output.WriteStringUnchecked("21600,21600");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("o", "spt", "urn:schemas-microsoft-com:office:office");
            output.WriteStringUnchecked("32");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("o", "oned", "urn:schemas-microsoft-com:office:office");
            output.WriteStringUnchecked("t");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("path");
            output.WriteStringUnchecked("m,l21600,21600e");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("filled");
            output.WriteStringUnchecked("f");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            // v:path and o:lock have no children. StartElementContentUnchecked followed straight
            // by the end call writes them as empty elements.
            output.WriteStartElementUnchecked("v", "path", "urn:schemas-microsoft-com:vml");
            output.WriteStartAttributeUnchecked("arrowok");
            output.WriteStringUnchecked("t");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("fillok");
            output.WriteStringUnchecked("f");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("o", "connecttype", "urn:schemas-microsoft-com:office:office");
            output.WriteStringUnchecked("none");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("v", "path", "urn:schemas-microsoft-com:vml");
            output.WriteStartElementUnchecked("o", "lock", "urn:schemas-microsoft-com:office:office");
            output.WriteStartAttributeUnchecked("v", "ext", "urn:schemas-microsoft-com:vml");
            output.WriteStringUnchecked("edit");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("shapetype");
            output.WriteStringUnchecked("t");
            output.WriteEndAttributeUnchecked();
            output.StartElementContentUnchecked();
            output.WriteEndElementUnchecked("o", "lock", "urn:schemas-microsoft-com:office:office");
            output.WriteEndElementUnchecked("v", "shapetype", "urn:schemas-microsoft-com:vml");
            // v:shape stays open while the helpers below run, so the attributes and children they
            // write land on this element.
            output.WriteStartElement("v", "shape", "urn:schemas-microsoft-com:vml");
            output.WriteStartAttributeUnchecked("id");
            output.WriteStringUnchecked("_x0000_s1026");
            output.WriteEndAttributeUnchecked();
            output.WriteStartAttributeUnchecked("type");
            output.WriteStringUnchecked("#_x0000_t32");
            output.WriteEndAttributeUnchecked();

            // alt is written only when at least one matching child exists. Its value is the first
            // content node of the first such child that has content. If none of them has content,
            // alt is still written, with an empty value.
            ElementContentIterator altCheckIterator = default(ElementContentIterator);
            altCheckIterator.Create(context, runtime.GetAtomizedName(132), runtime.GetAtomizedName(127));
            if (altCheckIterator.MoveNext()) {
                output.WriteStartAttributeUnchecked("alt");
                ElementContentIterator altIterator = default(ElementContentIterator);
                ContentIterator altContentIterator = default(ContentIterator);
                // A second iterator starts again from the first child, because altCheckIterator
                // was used only to test that a child exists.
                altIterator.Create(context, runtime.GetAtomizedName(132), runtime.GetAtomizedName(127));
                string altText = "";
                while (altIterator.MoveNext()) {
                    altContentIterator.Create(altIterator.Current);
                    if (altContentIterator.MoveNext()) {
                        altText = altContentIterator.Current.Value;
                        break;
                    }
                }
                output.WriteStringUnchecked(altText);
                output.WriteEndAttributeUnchecked();
            }

            // The style attribute stays open until the WriteEndAttributeUnchecked after
            // WritePositionRelative. Everything WriteLineGeometry, WriteZIndex and
            // WritePositionRelative write in between becomes part of its value, in call order.
            output.WriteStartAttributeUnchecked("style");
            WriteLineGeometry(runtime, context, context);

            int leftIndex;
            int rightIndex;
            XPathNavigator inputNode;
            SetIteratorResult result;

            // UnionIterator is fed one node at a time. NeedLeftNode asks for the next keyed node
            // and NeedRightNode for the next style. InitRightIterator restarts the style list from
            // its start. Any other result is a merged node to keep, after which null is passed. A
            // null node tells the iterator that side is exhausted. Duplicates between the two
            // sides appear only once in the result.
            UnionIterator union1 = default(UnionIterator);
            union1.Create(runtime);
            // Each helper call gets its own sequence, built by an identical merge of the same two
            // inputs.
            XmlQueryNodeSequence combinedNodes1 = new XmlQueryNodeSequence();
            leftIndex = 0;
            rightIndex = 0;
            inputNode = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
            while ((result = union1.MoveNext(inputNode)) != SetIteratorResult.NoMoreNodes) {
                switch (result) {
                    case SetIteratorResult.NeedLeftNode:
                        leftIndex++;
                        inputNode = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
                        break;
                    case SetIteratorResult.InitRightIterator:
                        rightIndex = 0;
                        inputNode = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    case SetIteratorResult.NeedRightNode:
                        rightIndex++;
                        inputNode = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    default:
                        combinedNodes1.AddClone(union1.Current);
                        inputNode = null;
                        break;
                }
            }
            // Here the context node is handed over as a one-node sequence, next to the merged set.
            XmlQueryNodeSequence contextNodes1 = new XmlQueryNodeSequence(context);
            WriteZIndex(runtime, combinedNodes1, contextNodes1);

            UnionIterator union2 = default(UnionIterator);
            union2.Create(runtime);
            XmlQueryNodeSequence combinedNodes2 = new XmlQueryNodeSequence();
            leftIndex = 0;
            rightIndex = 0;
            inputNode = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
            while ((result = union2.MoveNext(inputNode)) != SetIteratorResult.NoMoreNodes) {
                switch (result) {
                    case SetIteratorResult.NeedLeftNode:
                        leftIndex++;
                        inputNode = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
                        break;
                    case SetIteratorResult.InitRightIterator:
                        rightIndex = 0;
                        inputNode = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    case SetIteratorResult.NeedRightNode:
                        rightIndex++;
                        inputNode = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    default:
                        combinedNodes2.AddClone(union2.Current);
                        inputNode = null;
                        break;
                }
            }
            XmlQueryNodeSequence contextNodes2 = new XmlQueryNodeSequence(context);
            WritePositionRelative(runtime, context, combinedNodes2, contextNodes2);
            output.WriteEndAttributeUnchecked();
            // connectortype is written after style is closed and before the helpers that follow.
            // All attributes of v:shape must be written before its first child.
            output.WriteStartAttributeUnchecked("o", "connectortype", "urn:schemas-microsoft-com:office:office");
            output.WriteStringUnchecked("straight");
            output.WriteEndAttributeUnchecked();

            UnionIterator union3 = default(UnionIterator);
            union3.Create(runtime);
            XmlQueryNodeSequence combinedNodes3 = new XmlQueryNodeSequence();
            leftIndex = 0;
            rightIndex = 0;
            inputNode = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
            while ((result = union3.MoveNext(inputNode)) != SetIteratorResult.NoMoreNodes) {
                switch (result) {
                    case SetIteratorResult.NeedLeftNode:
                        leftIndex++;
                        inputNode = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
                        break;
                    case SetIteratorResult.InitRightIterator:
                        rightIndex = 0;
                        inputNode = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    case SetIteratorResult.NeedRightNode:
                        rightIndex++;
                        inputNode = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    default:
                        combinedNodes3.AddClone(union3.Current);
                        inputNode = null;
                        break;
                }
            }
            WriteStrokeColorAndWeight(runtime, context, combinedNodes3);

            UnionIterator union4 = default(UnionIterator);
            union4.Create(runtime);
            XmlQueryNodeSequence combinedNodes4 = new XmlQueryNodeSequence();
            leftIndex = 0;
            rightIndex = 0;
            inputNode = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
            while ((result = union4.MoveNext(inputNode)) != SetIteratorResult.NoMoreNodes) {
                switch (result) {
                    case SetIteratorResult.NeedLeftNode:
                        leftIndex++;
                        inputNode = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
                        break;
                    case SetIteratorResult.InitRightIterator:
                        rightIndex = 0;
                        inputNode = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    case SetIteratorResult.NeedRightNode:
                        rightIndex++;
                        inputNode = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    default:
                        combinedNodes4.AddClone(union4.Current);
                        inputNode = null;
                        break;
                }
            }
            WriteStroked(runtime, combinedNodes4);

            UnionIterator union5 = default(UnionIterator);
            union5.Create(runtime);
            XmlQueryNodeSequence combinedNodes5 = new XmlQueryNodeSequence();
            leftIndex = 0;
            rightIndex = 0;
            inputNode = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
            while ((result = union5.MoveNext(inputNode)) != SetIteratorResult.NoMoreNodes) {
                switch (result) {
                    case SetIteratorResult.NeedLeftNode:
                        leftIndex++;
                        inputNode = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
                        break;
                    case SetIteratorResult.InitRightIterator:
                        rightIndex = 0;
                        inputNode = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    case SetIteratorResult.NeedRightNode:
                        rightIndex++;
                        inputNode = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    default:
                        combinedNodes5.AddClone(union5.Current);
                        inputNode = null;
                        break;
                }
            }
            WriteStrokeElement(runtime, context, combinedNodes5);

            UnionIterator union6 = default(UnionIterator);
            union6.Create(runtime);
            XmlQueryNodeSequence combinedNodes6 = new XmlQueryNodeSequence();
            leftIndex = 0;
            rightIndex = 0;
            inputNode = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
            while ((result = union6.MoveNext(inputNode)) != SetIteratorResult.NoMoreNodes) {
                switch (result) {
                    case SetIteratorResult.NeedLeftNode:
                        leftIndex++;
                        inputNode = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
                        break;
                    case SetIteratorResult.InitRightIterator:
                        rightIndex = 0;
                        inputNode = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    case SetIteratorResult.NeedRightNode:
                        rightIndex++;
                        inputNode = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    default:
                        combinedNodes6.AddClone(union6.Current);
                        inputNode = null;
                        break;
                }
            }
            WriteWrap(runtime, combinedNodes6);

            // Closes v:shape, then w:pict, then the w:r opened at the top, in that nesting order.
            output.WriteEndElement();
            output.WriteEndElementUnchecked("w", "pict", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteEndElement();
        }

        // The compiled stylesheet's static data, which XslCompiledTransform.Load(Type) reads: the
        // output settings and the names table. No extension types are bound.
        private static byte[] staticData = WriteStaticData();
        private static Type[] ebTypes = null;

        /// <summary>
        /// Writes the static data with the names table that runtime.GetAtomizedName(n) reads:
        /// entry n is the name numbered n below, and every number not listed is empty.
        /// </summary>
        private static byte[] WriteStaticData() {
            Dictionary<int, string> names = new Dictionary<int, string> {
                { 1, "urn:oasis:names:tc:opendocument:xmlns:office:1.0" },
                { 5, "style-name" },
                { 6, "urn:oasis:names:tc:opendocument:xmlns:text:1.0" },
                { 9, "urn:oasis:names:tc:opendocument:xmlns:style:1.0" },
                { 10, "document-styles" },
                { 17, "name" },
                { 25, "styles" },
                { 36, "style" },
                { 39, "urn:oasis:names:tc:opendocument:xmlns:drawing:1.0" },
                { 127, "urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0" },
                { 132, "desc" },
                { 196, "fixed" },
                { 200, "document-content" },
                { 201, "body" },
                { 202, "text" },
                { 203, "p" },
                { 204, "h" },
                { 205, "line" },
                { 206, "author-name" },
                { 207, "author-initials" },
                { 208, "initial-creator" },
                { 209, "creator" },
                { 210, "description" },
                { 211, "subject" },
                { 212, "keywords" },
                { 213, "title" },
                { 214, "editing-cycles" },
                { 215, "sender-firstname" },
                { 216, "sender-initials" },
                { 217, "sender-street" },
                { 218, "sender-title" },
                { 219, "sender-company" },
                { 220, "template-name" },
                { 221, "automatic-styles" },
                { 222, "family" },
                { 223, "graphic-properties" },
                { 224, "x1" },
                { 225, "y1" },
                { 226, "x2" },
                { 227, "y2" },
                { 228, "z-index" },
                { 229, "run-through" },
                { 230, "horizontal-rel" },
                { 231, "vertical-rel" },
                { 232, "stroke-color" },
                { 233, "stroke-width" },
                { 234, "stroke" },
                { 235, "marker-start" },
                { 236, "marker-end" },
                { 237, "wrap" },
            };
            MemoryStream stream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write((byte)0);          // format version
            writer.Write(65001);            // output settings: UTF-8
            writer.Write(false);            // OmitXmlDeclaration
            writer.Write((sbyte)0);         // NewLineHandling.Replace
            writer.Write(true);             // NewLineChars
            writer.Write("\n");
            writer.Write((sbyte)0);         // Indent: no
            writer.Write(true);             // IndentChars
            writer.Write("  ");
            writer.Write(false);            // NewLineOnAttributes
            writer.Write(false);            // CloseOutput
            writer.Write((sbyte)0);         // ConformanceLevel.Auto
            writer.Write(true);             // CheckCharacters
            writer.Write((sbyte)0);         // output method: Xml
            writer.Write(0);                // CDATA section names
            writer.Write(false);            // MergeCDataSections
            writer.Write(false);            // MediaType
            writer.Write(false);            // DocTypeSystem
            writer.Write(false);            // DocTypePublic
            writer.Write((sbyte)0);         // Standalone.Omit
            writer.Write(true);             // AutoXmlDeclaration
            writer.Write(true);             // ReadOnly
            writer.Write(0);                // whitespace rules
            int nameCount = 0;
            foreach (int nameIndex in names.Keys) {
                nameCount = Math.Max(nameCount, nameIndex + 1);
            }
            writer.Write(nameCount);        // the names table
            for (int nameIndex = 0; nameIndex < nameCount; nameIndex++) {
                string name;
                writer.Write(names.TryGetValue(nameIndex, out name) ? name : "");
            }
            for (int countIndex = 0; countIndex < 6; countIndex++) {
                writer.Write(0);            // prefix mappings, filters, types, collations, globals, early-bound types
            }
            writer.Flush();
            return stream.ToArray();
        }

        /// <summary>
        /// The stylesheet's entry: w:document and w:body, and a w:p for each text:p and text:h
        /// child of office:document-content/office:body/office:text, whose child nodes go to
        /// WriteParagraphContent.
        /// </summary>
        private static void Execute(XmlQueryRuntime runtime) {
            XmlQueryOutput output = runtime.Output;
            output.WriteStartRoot();
            output.WriteStartElement("w", "document", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteStartElement("w", "body", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            ElementContentIterator documentIterator = default(ElementContentIterator);
            ElementContentIterator bodyIterator = default(ElementContentIterator);
            ElementContentIterator textIterator = default(ElementContentIterator);
            ContentIterator paragraphIterator = default(ContentIterator);
            ContentIterator childIterator = default(ContentIterator);
            documentIterator.Create(runtime.ExternalContext.DefaultDataSource, runtime.GetAtomizedName(200), runtime.GetAtomizedName(1));
            while (documentIterator.MoveNext()) {
                bodyIterator.Create(documentIterator.Current, runtime.GetAtomizedName(201), runtime.GetAtomizedName(1));
                while (bodyIterator.MoveNext()) {
                    textIterator.Create(bodyIterator.Current, runtime.GetAtomizedName(202), runtime.GetAtomizedName(1));
                    while (textIterator.MoveNext()) {
                        paragraphIterator.Create(textIterator.Current);
                        while (paragraphIterator.MoveNext()) {
                            XPathNavigator paragraph = paragraphIterator.Current;
                            if (paragraph.NodeType != XPathNodeType.Element || !(runtime.IsQNameEqual(paragraph, 203, 6) || runtime.IsQNameEqual(paragraph, 204, 6))) {
                                continue;
                            }
                            output.WriteStartElement("w", "p", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                            childIterator.Create(paragraph);
                            while (childIterator.MoveNext()) {
                                WriteParagraphContent(runtime, childIterator.Current);
                            }
                            output.WriteEndElement();
                        }
                    }
                }
            }
            output.WriteEndElement();
            output.WriteEndElement();
            output.WriteEndRoot();
        }

        /// <summary>
        /// The apply-templates of paragraph content. A text node becomes w:r/w:t, draw:line and the
        /// field elements go to their writers, and any other element passes its child nodes on.
        /// Each element and text starts through a checked call, since it may be the first content
        /// of an element whose attributes were written unchecked.
        /// </summary>
        private static void WriteParagraphContent(XmlQueryRuntime runtime, XPathNavigator node) {
            XmlQueryOutput output = runtime.Output;
            if (node.NodeType == XPathNodeType.Text || node.NodeType == XPathNodeType.SignificantWhitespace || node.NodeType == XPathNodeType.Whitespace) {
                output.WriteStartElement("w", "r", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartElement("w", "t", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
                output.WriteStartAttributeUnchecked("xml", "space", "http://www.w3.org/XML/1998/namespace");
                output.WriteStringUnchecked("preserve");
                output.WriteEndAttributeUnchecked();
                output.WriteString(node.Value);
                output.WriteEndElement();
                output.WriteEndElement();
            } else if (node.NodeType != XPathNodeType.Element) {
                return;
            } else if (runtime.IsQNameEqual(node, 205, 39)) {
                WritePictShapes(runtime, node);
            } else if (runtime.IsQNameEqual(node, 206, 6)) {
                WriteUserNameField(runtime, node);
            } else if (runtime.IsQNameEqual(node, 207, 6)) {
                WriteUserInitialsField(runtime, node);
            } else if (runtime.IsQNameEqual(node, 208, 6)) {
                WriteAuthorField(runtime, node);
            } else if (runtime.IsQNameEqual(node, 209, 6)) {
                WriteLastSavedByField(runtime, node);
            } else if (runtime.IsQNameEqual(node, 210, 6)) {
                WriteCommentsField(runtime, node);
            } else if (runtime.IsQNameEqual(node, 211, 6)) {
                WriteSubjectField(runtime, node);
            } else if (runtime.IsQNameEqual(node, 212, 6)) {
                WriteKeywordsField(runtime, node);
            } else if (runtime.IsQNameEqual(node, 213, 6)) {
                WriteTitleField(runtime, node);
            } else if (runtime.IsQNameEqual(node, 214, 6)) {
                WriteRevisionNumberField(runtime, node);
            } else if (runtime.IsQNameEqual(node, 215, 6)) {
                WriteUserNameValueField(runtime, node);
            } else if (runtime.IsQNameEqual(node, 216, 6)) {
                WriteUserInitialsValueField(runtime, node);
            } else if (runtime.IsQNameEqual(node, 217, 6)) {
                WriteUserAddressField(runtime, node);
            } else if (runtime.IsQNameEqual(node, 218, 6)) {
                WriteTitleValueField(runtime, node);
            } else if (runtime.IsQNameEqual(node, 219, 6)) {
                WriteCompanyPropertyField(runtime, node);
            } else if (runtime.IsQNameEqual(node, 220, 6)) {
                WriteTemplateField(runtime, node);
            } else {
                ContentIterator childIterator = default(ContentIterator);
                childIterator.Create(node);
                while (childIterator.MoveNext()) {
                    WriteParagraphContent(runtime, childIterator.Current);
                }
            }
        }

        /// <summary>
        /// Moves navigatorThis onto navigatorThat where it can, else returns a clone of
        /// navigatorThat.
        /// </summary>
        private static XPathNavigator SyncToNavigator(XPathNavigator navigatorThis, XPathNavigator navigatorThat) {
            if (navigatorThis != null && navigatorThis.MoveTo(navigatorThat)) {
                return navigatorThis;
            }
            return navigatorThat.Clone();
        }

        // The five keys over style:style elements by style:name, each with its own index id: those
        // in office:automatic-styles, those in office:styles, those of the graphic family, those
        // of the presentation family, and those with a style:graphic-properties child.
        private static IList<XPathNavigator> AutomaticStyleKey(XmlQueryRuntime runtime, XPathNavigator context, string value) {
            return StyleKey(runtime, context, 0, value);
        }

        private static IList<XPathNavigator> CommonStyleKey(XmlQueryRuntime runtime, XPathNavigator context, string value) {
            return StyleKey(runtime, context, 1, value);
        }

        private static IList<XPathNavigator> GraphicStyleKey(XmlQueryRuntime runtime, XPathNavigator context, string value) {
            return StyleKey(runtime, context, 2, value);
        }

        private static IList<XPathNavigator> PresentationStyleKey(XmlQueryRuntime runtime, XPathNavigator context, string value) {
            return StyleKey(runtime, context, 3, value);
        }

        private static IList<XPathNavigator> GraphicPropertiesStyleKey(XmlQueryRuntime runtime, XPathNavigator context, string value) {
            return StyleKey(runtime, context, 4, value);
        }

        /// <summary>
        /// Looks value up in key keyId of the context's document. The first lookup in a document
        /// fills the index with each style:style element that the key matches, under its
        /// style:name.
        /// </summary>
        private static IList<XPathNavigator> StyleKey(XmlQueryRuntime runtime, XPathNavigator context, int keyId, string value) {
            XmlILIndex index;
            if (!runtime.FindIndex(context, keyId, out index)) {
                XPathNavigator root = context.Clone();
                root.MoveToRoot();
                DescendantIterator styleIterator = default(DescendantIterator);
                styleIterator.Create(root, runtime.GetTypeFilter(XPathNodeType.Element), false);
                XPathNavigator navigator = null;
                while (styleIterator.MoveNext()) {
                    XPathNavigator style = styleIterator.Current;
                    if (!runtime.IsQNameEqual(style, 36, 9)) {
                        continue;
                    }
                    navigator = SyncToNavigator(navigator, style);
                    bool matches;
                    switch (keyId) {
                        case 0:
                            matches = navigator.MoveToParent() && runtime.IsQNameEqual(navigator, 221, 1);
                            break;
                        case 1:
                            matches = navigator.MoveToParent() && runtime.IsQNameEqual(navigator, 25, 1);
                            break;
                        case 2:
                            matches = navigator.MoveToAttribute(runtime.GetAtomizedName(222), runtime.GetAtomizedName(9)) && navigator.Value == "graphic";
                            break;
                        case 3:
                            matches = navigator.MoveToAttribute(runtime.GetAtomizedName(222), runtime.GetAtomizedName(9)) && navigator.Value == "presentation";
                            break;
                        default:
                            matches = navigator.MoveToChild(runtime.GetAtomizedName(223), runtime.GetAtomizedName(9));
                            break;
                    }
                    navigator = SyncToNavigator(navigator, style);
                    if (matches && navigator.MoveToAttribute(runtime.GetAtomizedName(17), runtime.GetAtomizedName(9))) {
                        index.Add(navigator.Value, style.Clone());
                    }
                }
            }
            return index.Lookup(value);
        }

        /// <summary>
        /// Reads a property of the merged style set: the attribute on the style:graphic-properties
        /// child of the first style, in the set's order, that has it. Null where none has it.
        /// </summary>
        private static string GraphicProperty(XmlQueryRuntime runtime, IList<XPathNavigator> styles, int localNameIndex, int namespaceIndex) {
            XPathNavigator navigator = null;
            for (int styleIndex = 0; styleIndex < styles.Count; styleIndex++) {
                navigator = SyncToNavigator(navigator, styles[styleIndex]);
                if (navigator.MoveToChild(runtime.GetAtomizedName(223), runtime.GetAtomizedName(9)) && navigator.MoveToAttribute(runtime.GetAtomizedName(localNameIndex), runtime.GetAtomizedName(namespaceIndex))) {
                    return navigator.Value;
                }
            }
            return null;
        }

        /// <summary>
        /// A length in cm, mm, in, pt, pc or px, in points. An empty one counts as 0.
        /// </summary>
        private static double ToPoints(string length) {
            if (length.Length == 0) {
                return 0;
            }
            int unitStart = length.Length;
            while (unitStart > 0 && char.IsLetter(length[unitStart - 1])) {
                unitStart--;
            }
            double number = XsltConvert.ToDouble(length.Substring(0, unitStart));
            switch (length.Substring(unitStart)) {
                case "cm": return number * 72 / 2.54;
                case "mm": return number * 72 / 25.4;
                case "in": return number * 72;
                case "pc": return number * 12;
                case "px": return number * 0.75;
                default: return number;
            }
        }

        /// <summary>
        /// Writes the line's position and size into the open style attribute, with the flips that
        /// a line drawn right to left or bottom to top needs: the shapetype's path always runs from
        /// the top-left to the bottom-right corner.
        /// </summary>
        private static void WriteLineGeometry(XmlQueryRuntime runtime, XPathNavigator current, XPathNavigator shape) {
            XmlQueryOutput output = runtime.Output;
            double x1 = ToPoints(shape.GetAttribute(runtime.GetAtomizedName(224), runtime.GetAtomizedName(127)));
            double y1 = ToPoints(shape.GetAttribute(runtime.GetAtomizedName(225), runtime.GetAtomizedName(127)));
            double x2 = ToPoints(shape.GetAttribute(runtime.GetAtomizedName(226), runtime.GetAtomizedName(127)));
            double y2 = ToPoints(shape.GetAttribute(runtime.GetAtomizedName(227), runtime.GetAtomizedName(127)));
            output.WriteStringUnchecked("position:absolute;margin-left:" + XsltConvert.ToString(Math.Min(x1, x2)) + "pt;margin-top:" + XsltConvert.ToString(Math.Min(y1, y2))
                + "pt;width:" + XsltConvert.ToString(Math.Abs(x2 - x1)) + "pt;height:" + XsltConvert.ToString(Math.Abs(y2 - y1)) + "pt");
            if (x2 < x1 && y2 < y1) {
                output.WriteStringUnchecked(";flip:x y");
            } else if (x2 < x1) {
                output.WriteStringUnchecked(";flip:x");
            } else if (y2 < y1) {
                output.WriteStringUnchecked(";flip:y");
            }
        }

        /// <summary>
        /// Writes the z-index into the open style attribute: the shape's draw:z-index plus 1,
        /// negative where the style runs the shape behind the text.
        /// </summary>
        private static void WriteZIndex(XmlQueryRuntime runtime, IList<XPathNavigator> styles, IList<XPathNavigator> shapes) {
            string zIndex = shapes[0].GetAttribute(runtime.GetAtomizedName(228), runtime.GetAtomizedName(39));
            double order = (zIndex.Length == 0) ? 1 : XsltConvert.ToDouble(zIndex) + 1;
            if (GraphicProperty(runtime, styles, 229, 9) == "background") {
                order = -order;
            }
            runtime.Output.WriteStringUnchecked(";z-index:" + XsltConvert.ToString(order));
        }

        /// <summary>
        /// Writes into the open style attribute what the horizontal and vertical positions are
        /// relative to, each only where the style's value maps to a VML one.
        /// </summary>
        private static void WritePositionRelative(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathNavigator> styles, IList<XPathNavigator> shapes) {
            string horizontal = PositionRelativeTo(GraphicProperty(runtime, styles, 230, 9));
            if (horizontal != null) {
                runtime.Output.WriteStringUnchecked(";mso-position-horizontal-relative:" + horizontal);
            }
            string vertical = PositionRelativeTo(GraphicProperty(runtime, styles, 231, 9));
            if (vertical != null) {
                runtime.Output.WriteStringUnchecked(";mso-position-vertical-relative:" + vertical);
            }
        }

        private static string PositionRelativeTo(string relation) {
            switch (relation) {
                case "page": return "page";
                case "page-content": return "margin";
                case "paragraph":
                case "paragraph-content": return "text";
                case "char": return "char";
                case "line": return "line";
                default: return null;
            }
        }

        /// <summary>
        /// Writes strokecolor and strokeweight onto v:shape, each only where the style has it.
        /// </summary>
        private static void WriteStrokeColorAndWeight(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathNavigator> styles) {
            XmlQueryOutput output = runtime.Output;
            string strokeColor = GraphicProperty(runtime, styles, 232, 127);
            if (strokeColor != null) {
                output.WriteStartAttributeUnchecked("strokecolor");
                output.WriteStringUnchecked(strokeColor);
                output.WriteEndAttributeUnchecked();
            }
            string strokeWidth = GraphicProperty(runtime, styles, 233, 127);
            if (strokeWidth != null) {
                output.WriteStartAttributeUnchecked("strokeweight");
                output.WriteStringUnchecked(XsltConvert.ToString(ToPoints(strokeWidth)) + "pt");
                output.WriteEndAttributeUnchecked();
            }
        }

        /// <summary>
        /// Writes stroked="f" onto v:shape where the style draws no stroke.
        /// </summary>
        private static void WriteStroked(XmlQueryRuntime runtime, IList<XPathNavigator> styles) {
            if (GraphicProperty(runtime, styles, 234, 39) == "none") {
                XmlQueryOutput output = runtime.Output;
                output.WriteStartAttributeUnchecked("stroked");
                output.WriteStringUnchecked("f");
                output.WriteEndAttributeUnchecked();
            }
        }

        /// <summary>
        /// Writes a v:stroke child for a dashed stroke and for arrows at either end; no child where
        /// the style has none of them. Its start is checked, since it may be v:shape's first child.
        /// </summary>
        private static void WriteStrokeElement(XmlQueryRuntime runtime, XPathNavigator current, IList<XPathNavigator> styles) {
            bool dashed = GraphicProperty(runtime, styles, 234, 39) == "dash";
            bool startArrow = !string.IsNullOrEmpty(GraphicProperty(runtime, styles, 235, 39));
            bool endArrow = !string.IsNullOrEmpty(GraphicProperty(runtime, styles, 236, 39));
            if (!dashed && !startArrow && !endArrow) {
                return;
            }
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElement("v", "stroke", "urn:schemas-microsoft-com:vml");
            if (dashed) {
                output.WriteStartAttributeUnchecked("dashstyle");
                output.WriteStringUnchecked("dash");
                output.WriteEndAttributeUnchecked();
            }
            if (startArrow) {
                output.WriteStartAttributeUnchecked("startarrow");
                output.WriteStringUnchecked("block");
                output.WriteEndAttributeUnchecked();
            }
            if (endArrow) {
                output.WriteStartAttributeUnchecked("endarrow");
                output.WriteStringUnchecked("block");
                output.WriteEndAttributeUnchecked();
            }
            output.WriteEndElement();
        }

        /// <summary>
        /// Writes a w10:wrap child from the style's wrap mode; no child where the shape runs
        /// through the text or the style says nothing. Its start is checked, since it may be
        /// v:shape's first child.
        /// </summary>
        private static void WriteWrap(XmlQueryRuntime runtime, IList<XPathNavigator> styles) {
            string wrapType;
            switch (GraphicProperty(runtime, styles, 237, 9)) {
                case "none":
                    wrapType = "topAndBottom";
                    break;
                case "left":
                case "right":
                case "parallel":
                case "dynamic":
                case "biggest":
                    wrapType = "square";
                    break;
                default:
                    return;
            }
            XmlQueryOutput output = runtime.Output;
            output.WriteStartElement("w10", "wrap", "urn:schemas-microsoft-com:office:word");
            output.WriteStartAttributeUnchecked("type");
            output.WriteStringUnchecked(wrapType);
            output.WriteEndAttributeUnchecked();
            output.WriteEndElement();
        }
    }
