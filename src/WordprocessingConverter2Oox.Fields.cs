public static partial class WordprocessingConverter2Oox
{
	/// <summary>
	/// Writes w:fldSimple with a fixed USERNAME instruction, then a w:fldLock of 0 or 1 read from
	/// field, then each child node of field passed to WriteParagraphContent. Nothing from field's
	/// own value enters the instruction.
	/// </summary>
	private static void WriteUserNameField(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator field)
	{
		// navigator is local and starts null. It stays null until the lock lookup, so no earlier
		// step in the method may use it.
		System.Xml.XPath.XPathNavigator navigator = null;
		// ContentIterator is a struct, so default gives an iterator that has not started. It is
		// only used after Create(field) is called on it, just before the child loop.
		System.Xml.Xsl.Runtime.ContentIterator contentIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
		// Every write below goes to runtime.Output in call order. The w:fldSimple element opened
		// next stays open until the final WriteEndElement, so the instr and fldLock attributes and
		// all output from the child loop end up inside this one element.
		System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = runtime.Output;
		xmlQueryOutput.WriteStartElement("w", "fldSimple", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		// The element and both attributes are written with the same w prefix and WordprocessingML
		// main namespace URI, the same pair every writer in this class passes.
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "instr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		// The doubled backslash in the C# literal becomes one backslash in the output. The
		// attribute therefore holds a leading space, USERNAME, a space, \* MERGEFORMAT and a
		// trailing space, with those outer spaces kept as written.
		xmlQueryOutput.WriteStringUnchecked(" USERNAME \\* MERGEFORMAT ");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		// The fldLock attribute is opened before its value is worked out. The lookup below only
		// moves a navigator and writes nothing, so this attribute is still the open item when its
		// text is written after the branch.
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "fldLock", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		// navigator starts null and is set from field here. Only navigator is moved onto the
		// attribute below, and field is left where it was.
		navigator = SyncToNavigator(navigator, field);
		// Exactly one branch of the if assigns value, so it is always set before it is formatted.
		double value;
		// The field is locked only when the attribute named by atomized names 196 and 6 exists on
		// field and its value is exactly "true". The comparison is ordinal and case-sensitive, so
		// "True", "1" or a missing attribute all give 0.
		if (!navigator.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(6)) || !string.Equals(navigator.Value, "true"))
		{
			value = 0.0;
		}
		else
		{
			value = 1.0;
		}
		// value is a double because it is formatted with XsltConvert.ToString, which follows XPath
		// number-to-string rules. Whole numbers print with no decimal point, so 0.0 is written as
		// 0 and 1.0 as 1, never 0.0 or 1.0.
		xmlQueryOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(value));
		xmlQueryOutput.WriteEndAttributeUnchecked();
		// Children are iterated from field, not from navigator, which may now sit on the lock
		// attribute. The fldLock attribute must be finished before this loop, because no attribute
		// can be written once child content has started.
		contentIterator.Create(field);
		// For a field with no children, MoveNext returns false at once, and the result is a
		// w:fldSimple holding only its two attributes.
		while (contentIterator.MoveNext())
		{
			// Children are handed over in document order. Whatever WriteParagraphContent writes
			// for them becomes the content of the w:fldSimple, which the field markup uses as its
			// result.
			WriteParagraphContent(runtime, contentIterator.Current);
		}
		// Closes w:fldSimple. This call must follow the child loop, or the child output would be
		// written after the element instead of inside it.
		xmlQueryOutput.WriteEndElement();
	}

	/// <summary>
	/// Follows the same steps and lock rule as WriteUserNameField. Only the instruction text
	/// differs.
	/// </summary>
	private static void WriteUserInitialsField(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator field)
	{
		System.Xml.XPath.XPathNavigator navigator = null;
		System.Xml.Xsl.Runtime.ContentIterator contentIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
		System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = runtime.Output;
		xmlQueryOutput.WriteStartElement("w", "fldSimple", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "instr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		// Two switches are written: \* Upper, then two spaces, then \* MERGEFORMAT, with a space
		// at each end of the whole string. WriteUserInitialsValueField writes no Upper switch.
		xmlQueryOutput.WriteStringUnchecked(" USERINITIALS \\* Upper  \\* MERGEFORMAT ");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "fldLock", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		navigator = SyncToNavigator(navigator, field);
		double value;
		if (!navigator.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(6)) || !string.Equals(navigator.Value, "true"))
		{
			value = 0.0;
		}
		else
		{
			value = 1.0;
		}
		xmlQueryOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(value));
		xmlQueryOutput.WriteEndAttributeUnchecked();
		contentIterator.Create(field);
		while (contentIterator.MoveNext())
		{
			WriteParagraphContent(runtime, contentIterator.Current);
		}
		xmlQueryOutput.WriteEndElement();
	}

	/// <summary>
	/// Same structure as WriteUserNameField, but the instruction is the bare AUTHOR keyword with
	/// one space on each side and no \* MERGEFORMAT switch. The lock is read and the children are
	/// written in the same way.
	/// </summary>
	private static void WriteAuthorField(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator field)
	{
		System.Xml.XPath.XPathNavigator navigator = null;
		System.Xml.Xsl.Runtime.ContentIterator contentIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
		System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = runtime.Output;
		xmlQueryOutput.WriteStartElement("w", "fldSimple", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "instr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStringUnchecked(" AUTHOR ");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "fldLock", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		navigator = SyncToNavigator(navigator, field);
		double value;
		if (!navigator.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(6)) || !string.Equals(navigator.Value, "true"))
		{
			value = 0.0;
		}
		else
		{
			value = 1.0;
		}
		xmlQueryOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(value));
		xmlQueryOutput.WriteEndAttributeUnchecked();
		contentIterator.Create(field);
		while (contentIterator.MoveNext())
		{
			WriteParagraphContent(runtime, contentIterator.Current);
		}
		xmlQueryOutput.WriteEndElement();
	}

	/// <summary>
	/// The instruction is LASTSAVEDBY alone, padded by one space on each side, with no switch. The
	/// lock lookup and the child loop match WriteUserNameField.
	/// </summary>
	private static void WriteLastSavedByField(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator field)
	{
		System.Xml.XPath.XPathNavigator navigator = null;
		System.Xml.Xsl.Runtime.ContentIterator contentIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
		System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = runtime.Output;
		xmlQueryOutput.WriteStartElement("w", "fldSimple", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "instr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStringUnchecked(" LASTSAVEDBY ");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "fldLock", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		navigator = SyncToNavigator(navigator, field);
		double value;
		if (!navigator.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(6)) || !string.Equals(navigator.Value, "true"))
		{
			value = 0.0;
		}
		else
		{
			value = 1.0;
		}
		xmlQueryOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(value));
		xmlQueryOutput.WriteEndAttributeUnchecked();
		contentIterator.Create(field);
		while (contentIterator.MoveNext())
		{
			WriteParagraphContent(runtime, contentIterator.Current);
		}
		xmlQueryOutput.WriteEndElement();
	}

	/// <summary>
	/// Writes COMMENTS as the whole instruction, with one space on each side and no MERGEFORMAT
	/// switch. The fldLock value comes from the same attribute test, and every child of field is
	/// still passed to WriteParagraphContent.
	/// </summary>
	private static void WriteCommentsField(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator field)
	{
		System.Xml.XPath.XPathNavigator navigator = null;
		System.Xml.Xsl.Runtime.ContentIterator contentIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
		System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = runtime.Output;
		xmlQueryOutput.WriteStartElement("w", "fldSimple", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "instr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStringUnchecked(" COMMENTS ");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "fldLock", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		navigator = SyncToNavigator(navigator, field);
		double value;
		if (!navigator.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(6)) || !string.Equals(navigator.Value, "true"))
		{
			value = 0.0;
		}
		else
		{
			value = 1.0;
		}
		xmlQueryOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(value));
		xmlQueryOutput.WriteEndAttributeUnchecked();
		contentIterator.Create(field);
		while (contentIterator.MoveNext())
		{
			WriteParagraphContent(runtime, contentIterator.Current);
		}
		xmlQueryOutput.WriteEndElement();
	}

	/// <summary>
	/// Same shape as WriteAuthorField, with SUBJECT as the padded, switch-free instruction. Nothing
	/// from field's text enters the instr attribute.
	/// </summary>
	private static void WriteSubjectField(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator field)
	{
		System.Xml.XPath.XPathNavigator navigator = null;
		System.Xml.Xsl.Runtime.ContentIterator contentIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
		System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = runtime.Output;
		xmlQueryOutput.WriteStartElement("w", "fldSimple", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "instr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStringUnchecked(" SUBJECT ");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "fldLock", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		navigator = SyncToNavigator(navigator, field);
		double value;
		if (!navigator.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(6)) || !string.Equals(navigator.Value, "true"))
		{
			value = 0.0;
		}
		else
		{
			value = 1.0;
		}
		xmlQueryOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(value));
		xmlQueryOutput.WriteEndAttributeUnchecked();
		contentIterator.Create(field);
		while (contentIterator.MoveNext())
		{
			WriteParagraphContent(runtime, contentIterator.Current);
		}
		xmlQueryOutput.WriteEndElement();
	}

	/// <summary>
	/// Same shape as WriteAuthorField, with KEYWORDS as the instruction. The lock is 1 only under
	/// the same exact "true" test, and children follow the attributes inside the element.
	/// </summary>
	private static void WriteKeywordsField(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator field)
	{
		System.Xml.XPath.XPathNavigator navigator = null;
		System.Xml.Xsl.Runtime.ContentIterator contentIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
		System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = runtime.Output;
		xmlQueryOutput.WriteStartElement("w", "fldSimple", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "instr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStringUnchecked(" KEYWORDS ");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "fldLock", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		navigator = SyncToNavigator(navigator, field);
		double value;
		if (!navigator.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(6)) || !string.Equals(navigator.Value, "true"))
		{
			value = 0.0;
		}
		else
		{
			value = 1.0;
		}
		xmlQueryOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(value));
		xmlQueryOutput.WriteEndAttributeUnchecked();
		contentIterator.Create(field);
		while (contentIterator.MoveNext())
		{
			WriteParagraphContent(runtime, contentIterator.Current);
		}
		xmlQueryOutput.WriteEndElement();
	}

	/// <summary>
	/// Same shape as WriteUserNameField. The instruction carries only TITLE and ignores field's
	/// text, unlike WriteTitleValueField.
	/// </summary>
	private static void WriteTitleField(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator field)
	{
		System.Xml.XPath.XPathNavigator navigator = null;
		System.Xml.Xsl.Runtime.ContentIterator contentIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
		System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = runtime.Output;
		xmlQueryOutput.WriteStartElement("w", "fldSimple", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "instr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		// TITLE has one space on each side and no MERGEFORMAT switch. WriteTitleValueField instead
		// appends \* MERGEFORMAT after field's text.
		xmlQueryOutput.WriteStringUnchecked(" TITLE ");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "fldLock", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		navigator = SyncToNavigator(navigator, field);
		double value;
		if (!navigator.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(6)) || !string.Equals(navigator.Value, "true"))
		{
			value = 0.0;
		}
		else
		{
			value = 1.0;
		}
		xmlQueryOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(value));
		xmlQueryOutput.WriteEndAttributeUnchecked();
		contentIterator.Create(field);
		while (contentIterator.MoveNext())
		{
			WriteParagraphContent(runtime, contentIterator.Current);
		}
		xmlQueryOutput.WriteEndElement();
	}

	/// <summary>
	/// Like WriteUserNameField, except the string value of field becomes the field argument. The
	/// lock attribute and child loop are unchanged.
	/// </summary>
	private static void WriteUserNameValueField(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator field)
	{
		System.Xml.XPath.XPathNavigator navigator = null;
		System.Xml.Xsl.Runtime.ContentIterator contentIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
		System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = runtime.Output;
		xmlQueryOutput.WriteStartElement("w", "fldSimple", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "instr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		// field.Value is the concatenated text of field and all its descendants. It is inserted without
		// quotes and with no space before the switch, so text "x" gives "USERNAME x\* MERGEFORMAT"
		// and empty text gives "USERNAME \* MERGEFORMAT". The same descendant text is also visited
		// again by the child loop below.
		xmlQueryOutput.WriteStringUnchecked("USERNAME " + field.Value + "\\* MERGEFORMAT");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "fldLock", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		navigator = SyncToNavigator(navigator, field);
		double value;
		// The lock lookup reads only the attribute and does not read field.Value again. A locked
		// field with text "x" therefore gives instr USERNAME x\* MERGEFORMAT and fldLock 1.
		if (!navigator.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(6)) || !string.Equals(navigator.Value, "true"))
		{
			value = 0.0;
		}
		else
		{
			value = 1.0;
		}
		xmlQueryOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(value));
		xmlQueryOutput.WriteEndAttributeUnchecked();
		contentIterator.Create(field);
		while (contentIterator.MoveNext())
		{
			WriteParagraphContent(runtime, contentIterator.Current);
		}
		xmlQueryOutput.WriteEndElement();
	}

	/// <summary>
	/// Works like WriteUserNameValueField with USERINITIALS as the keyword. Unlike
	/// WriteUserInitialsField, it adds no \* Upper switch and no outer spaces.
	/// </summary>
	private static void WriteUserInitialsValueField(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator field)
	{
		System.Xml.XPath.XPathNavigator navigator = null;
		System.Xml.Xsl.Runtime.ContentIterator contentIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
		System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = runtime.Output;
		xmlQueryOutput.WriteStartElement("w", "fldSimple", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "instr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		// Example: field text "AB" gives USERINITIALS AB\* MERGEFORMAT. Only the keyword is
		// followed by a space, so a space appears before the switch only if the text itself ends
		// with one.
		xmlQueryOutput.WriteStringUnchecked("USERINITIALS " + field.Value + "\\* MERGEFORMAT");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "fldLock", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		navigator = SyncToNavigator(navigator, field);
		double value;
		if (!navigator.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(6)) || !string.Equals(navigator.Value, "true"))
		{
			value = 0.0;
		}
		else
		{
			value = 1.0;
		}
		xmlQueryOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(value));
		xmlQueryOutput.WriteEndAttributeUnchecked();
		contentIterator.Create(field);
		while (contentIterator.MoveNext())
		{
			WriteParagraphContent(runtime, contentIterator.Current);
		}
		xmlQueryOutput.WriteEndElement();
	}

	/// <summary>
	/// Same pattern as WriteUserNameValueField with USERADDRESS as the keyword. The lock is read
	/// the same way, and the children are still written after the attributes.
	/// </summary>
	private static void WriteUserAddressField(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator field)
	{
		System.Xml.XPath.XPathNavigator navigator = null;
		System.Xml.Xsl.Runtime.ContentIterator contentIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
		System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = runtime.Output;
		xmlQueryOutput.WriteStartElement("w", "fldSimple", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "instr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		// field.Value joins the text of several descendant nodes with no separator. Child texts
		// "A" and "B" therefore give USERADDRESS AB\* MERGEFORMAT, and text with line breaks keeps
		// them inside the attribute.
		xmlQueryOutput.WriteStringUnchecked("USERADDRESS " + field.Value + "\\* MERGEFORMAT");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "fldLock", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		navigator = SyncToNavigator(navigator, field);
		double value;
		if (!navigator.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(6)) || !string.Equals(navigator.Value, "true"))
		{
			value = 0.0;
		}
		else
		{
			value = 1.0;
		}
		xmlQueryOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(value));
		xmlQueryOutput.WriteEndAttributeUnchecked();
		contentIterator.Create(field);
		while (contentIterator.MoveNext())
		{
			WriteParagraphContent(runtime, contentIterator.Current);
		}
		xmlQueryOutput.WriteEndElement();
	}

	/// <summary>
	/// Writes only w:instr. There is no w:fldLock and no child loop, so the w:fldSimple element is
	/// always empty and never locked, whatever field contains.
	/// </summary>
	private static void WriteTitleValueField(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator field)
	{
		// No navigator or iterator is declared, because this writer neither looks up the lock
		// attribute nor visits children.
		System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = runtime.Output;
		xmlQueryOutput.WriteStartElement("w", "fldSimple", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "instr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		// field.Value is the only part of field used here. Text "Report" gives TITLE Report\*
		// MERGEFORMAT, and empty text gives TITLE \* MERGEFORMAT, with no leading or trailing
		// space in either case.
		xmlQueryOutput.WriteStringUnchecked("TITLE " + field.Value + "\\* MERGEFORMAT");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteEndElement();
	}

	/// <summary>
	/// No w:fldLock is written, so this field is never locked, whatever the source says. Child
	/// nodes of field are still passed to WriteParagraphContent after the instruction.
	/// </summary>
	private static void WriteCompanyPropertyField(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator field)
	{
		System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = runtime.Output;
		xmlQueryOutput.WriteStartElement("w", "fldSimple", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "instr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		// The three literals join with doubled spaces into " DOCPROPERTY  Company  \* MERGEFORMAT
		// ". Nothing taken from field enters the instruction.
		xmlQueryOutput.WriteStringUnchecked(" DOCPROPERTY " + " Company " + " \\* MERGEFORMAT ");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		// The iterator is declared only after the instruction, since no lock lookup comes first.
		// It is still created from field, so children are written in order inside w:fldSimple
		// before it closes.
		System.Xml.Xsl.Runtime.ContentIterator contentIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
		contentIterator.Create(field);
		while (contentIterator.MoveNext())
		{
			WriteParagraphContent(runtime, contentIterator.Current);
		}
		xmlQueryOutput.WriteEndElement();
	}

	/// <summary>
	/// Shaped like WriteCompanyPropertyField: a fixed instruction, no lock attribute, and each
	/// child of field passed to WriteParagraphContent.
	/// </summary>
	private static void WriteTemplateField(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator field)
	{
		System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = runtime.Output;
		xmlQueryOutput.WriteStartElement("w", "fldSimple", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "instr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		// The three literals join into a space, TEMPLATE, three spaces, \* MERGEFORMAT and a final
		// space. The middle literal is a lone space, so no template name from field is inserted.
		xmlQueryOutput.WriteStringUnchecked(" TEMPLATE " + " " + " \\* MERGEFORMAT ");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		System.Xml.Xsl.Runtime.ContentIterator contentIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
		contentIterator.Create(field);
		while (contentIterator.MoveNext())
		{
			WriteParagraphContent(runtime, contentIterator.Current);
		}
		xmlQueryOutput.WriteEndElement();
	}

	/// <summary>
	/// Same steps as WriteUserNameField with REVNUM as the instruction, padded by one space on each
	/// side and with no MERGEFORMAT switch. Unlike WriteCompanyPropertyField and
	/// WriteTemplateField, it does write fldLock from the source attribute.
	/// </summary>
	private static void WriteRevisionNumberField(System.Xml.Xsl.Runtime.XmlQueryRuntime runtime, System.Xml.XPath.XPathNavigator field)
	{
		System.Xml.XPath.XPathNavigator navigator = null;
		System.Xml.Xsl.Runtime.ContentIterator contentIterator = default(System.Xml.Xsl.Runtime.ContentIterator);
		System.Xml.Xsl.Runtime.XmlQueryOutput xmlQueryOutput = runtime.Output;
		xmlQueryOutput.WriteStartElement("w", "fldSimple", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "instr", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		xmlQueryOutput.WriteStringUnchecked(" REVNUM ");
		xmlQueryOutput.WriteEndAttributeUnchecked();
		xmlQueryOutput.WriteStartAttributeUnchecked("w", "fldLock", "http://schemas.openxmlformats.org/wordprocessingml/2006/main");
		navigator = SyncToNavigator(navigator, field);
		double value;
		// As in every writer here that emits fldLock, the same atomized names 196 and 6 select the
		// attribute. Changing the test in one method leaves the others unchanged, since each
		// repeats it inline.
		if (!navigator.MoveToAttribute(runtime.GetAtomizedName(196), runtime.GetAtomizedName(6)) || !string.Equals(navigator.Value, "true"))
		{
			value = 0.0;
		}
		else
		{
			value = 1.0;
		}
		// Formatted with XsltConvert.ToString like every other lock value in this class, so the
		// attribute text is 0 or 1.
		xmlQueryOutput.WriteStringUnchecked(System.Xml.Xsl.Runtime.XsltConvert.ToString(value));
		xmlQueryOutput.WriteEndAttributeUnchecked();
		contentIterator.Create(field);
		while (contentIterator.MoveNext())
		{
			WriteParagraphContent(runtime, contentIterator.Current);
		}
		// Closes w:fldSimple after the children, so REVNUM's content stays inside the field
		// element like that of the other writers.
		xmlQueryOutput.WriteEndElement();
	}
}
