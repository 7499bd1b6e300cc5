    using System;
    using System.Collections.Generic;
    using System.Xml.Schema;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using System.Xml.Xsl.Runtime;
    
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
            XPathNavigator attributeNavigator = XmlQueryRuntime.SyncToNavigator(null, context);
            if (attributeNavigator.MoveToAttribute(runtime.GetAtomizedName(5), runtime.GetAtomizedName(39))) {
                contextAttributes.AddClone(attributeNavigator);
            }

            // The five lookups each append their results for the same value, so the same node can
            // be added more than once here.
            XmlQueryNodeSequence keyedNodes = new XmlQueryNodeSequence();
            for (int attributeIndex = 0; attributeIndex < contextAttributes.Count; attributeIndex++) {
                string attributeValue = contextAttributes[attributeIndex].Value;
                IList<XPathNavigator> found = h(runtime, context, attributeValue);
                for (int foundIndex = 0; foundIndex < found.Count; foundIndex++) {
                    keyedNodes.AddClone(found[foundIndex]);
                }
                found = i(runtime, context, attributeValue);
                for (int foundIndex = 0; foundIndex < found.Count; foundIndex++) {
                    keyedNodes.AddClone(found[foundIndex]);
                }
                found = j(runtime, context, attributeValue);
                for (int foundIndex = 0; foundIndex < found.Count; foundIndex++) {
                    keyedNodes.AddClone(found[foundIndex]);
                }
                found = k(runtime, context, attributeValue);
                for (int foundIndex = 0; foundIndex < found.Count; foundIndex++) {
                    keyedNodes.AddClone(found[foundIndex]);
                }
                found = l(runtime, context, attributeValue);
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
            if ((stylesDocument != null)) {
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
                            styleAttribute = XmlQueryRuntime.SyncToNavigator(styleAttribute, styleIterator.Current);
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

            // The style attribute stays open until the WriteEndAttributeUnchecked after ed.
            // Everything cq, cm and ed write in between becomes part of its value, in call order.
            output.WriteStartAttributeUnchecked("style");
            cq(runtime, context, context);

            int leftIndex;
            int rightIndex;
            XPathNavigator nested;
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
            nested = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
            while ((result = union1.MoveNext(nested)) != SetIteratorResult.NoMoreNodes) {
                switch (result) {
                    case SetIteratorResult.NeedLeftNode:
                        leftIndex++;
                        nested = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
                        break;
                    case SetIteratorResult.InitRightIterator:
                        rightIndex = 0;
                        nested = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    case SetIteratorResult.NeedRightNode:
                        rightIndex++;
                        nested = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    default:
                        combinedNodes1.AddClone(union1.Current);
                        nested = null;
                        break;
                }
            }
            // Here the context node is handed over as a one-node sequence, next to the merged set.
            XmlQueryNodeSequence contextNodes1 = new XmlQueryNodeSequence(context);
            cm(runtime, combinedNodes1, contextNodes1);

            UnionIterator union2 = default(UnionIterator);
            union2.Create(runtime);
            XmlQueryNodeSequence combinedNodes2 = new XmlQueryNodeSequence();
            leftIndex = 0;
            rightIndex = 0;
            nested = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
            while ((result = union2.MoveNext(nested)) != SetIteratorResult.NoMoreNodes) {
                switch (result) {
                    case SetIteratorResult.NeedLeftNode:
                        leftIndex++;
                        nested = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
                        break;
                    case SetIteratorResult.InitRightIterator:
                        rightIndex = 0;
                        nested = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    case SetIteratorResult.NeedRightNode:
                        rightIndex++;
                        nested = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    default:
                        combinedNodes2.AddClone(union2.Current);
                        nested = null;
                        break;
                }
            }
            XmlQueryNodeSequence contextNodes2 = new XmlQueryNodeSequence(context);
            ed(runtime, context, combinedNodes2, contextNodes2);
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
            nested = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
            while ((result = union3.MoveNext(nested)) != SetIteratorResult.NoMoreNodes) {
                switch (result) {
                    case SetIteratorResult.NeedLeftNode:
                        leftIndex++;
                        nested = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
                        break;
                    case SetIteratorResult.InitRightIterator:
                        rightIndex = 0;
                        nested = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    case SetIteratorResult.NeedRightNode:
                        rightIndex++;
                        nested = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    default:
                        combinedNodes3.AddClone(union3.Current);
                        nested = null;
                        break;
                }
            }
            co(runtime, context, combinedNodes3);

            UnionIterator union4 = default(UnionIterator);
            union4.Create(runtime);
            XmlQueryNodeSequence combinedNodes4 = new XmlQueryNodeSequence();
            leftIndex = 0;
            rightIndex = 0;
            nested = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
            while ((result = union4.MoveNext(nested)) != SetIteratorResult.NoMoreNodes) {
                switch (result) {
                    case SetIteratorResult.NeedLeftNode:
                        leftIndex++;
                        nested = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
                        break;
                    case SetIteratorResult.InitRightIterator:
                        rightIndex = 0;
                        nested = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    case SetIteratorResult.NeedRightNode:
                        rightIndex++;
                        nested = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    default:
                        combinedNodes4.AddClone(union4.Current);
                        nested = null;
                        break;
                }
            }
            cr(runtime, combinedNodes4);

            UnionIterator union5 = default(UnionIterator);
            union5.Create(runtime);
            XmlQueryNodeSequence combinedNodes5 = new XmlQueryNodeSequence();
            leftIndex = 0;
            rightIndex = 0;
            nested = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
            while ((result = union5.MoveNext(nested)) != SetIteratorResult.NoMoreNodes) {
                switch (result) {
                    case SetIteratorResult.NeedLeftNode:
                        leftIndex++;
                        nested = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
                        break;
                    case SetIteratorResult.InitRightIterator:
                        rightIndex = 0;
                        nested = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    case SetIteratorResult.NeedRightNode:
                        rightIndex++;
                        nested = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    default:
                        combinedNodes5.AddClone(union5.Current);
                        nested = null;
                        break;
                }
            }
            ej(runtime, context, combinedNodes5);

            UnionIterator union6 = default(UnionIterator);
            union6.Create(runtime);
            XmlQueryNodeSequence combinedNodes6 = new XmlQueryNodeSequence();
            leftIndex = 0;
            rightIndex = 0;
            nested = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
            while ((result = union6.MoveNext(nested)) != SetIteratorResult.NoMoreNodes) {
                switch (result) {
                    case SetIteratorResult.NeedLeftNode:
                        leftIndex++;
                        nested = (leftIndex < orderedKeyedNodes.Count) ? orderedKeyedNodes[leftIndex] : null;
                        break;
                    case SetIteratorResult.InitRightIterator:
                        rightIndex = 0;
                        nested = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    case SetIteratorResult.NeedRightNode:
                        rightIndex++;
                        nested = (rightIndex < matchingStyles.Count) ? matchingStyles[rightIndex] : null;
                        break;
                    default:
                        combinedNodes6.AddClone(union6.Current);
                        nested = null;
                        break;
                }
            }
            ei(runtime, combinedNodes6);

            // Closes v:shape, then w:pict, then the w:r opened at the top, in that nesting order.
            output.WriteEndElement();
            output.WriteEndElementUnchecked("w", "pict", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            output.WriteEndElement();
        }
    }
