/*
 * Reads the XML response of a product search service into SearchResponse objects and writes the
 * matching searchContent request. On the read side, Read8_searchContentResponse looks for a
 * searchContentResponse element and descends through Read7, then Read6, which in turn calls Read4
 * for the error and Read5 for each result. Every level has the same loop: it fills each known
 * child once, sends anything else to UnknownNode and stops at the parent's end tag or at end of
 * input. Name comparisons use strings that InitIDs adds to the reader's name table. On the write
 * side, Write8 goes through Write3 to Write2 to emit the request element by element.
 * XmlSerializer1 pairs this reader with this writer, and each ArrayOfObjectSerializer class picks
 * one message by its start element name.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using Autodesk.Internet.WebSearchService;
using Autodesk.Private.Windows;

namespace Autodesk.Private.WebSearchService {
    internal class XmlSerializationReaderSearchService : XmlSerializationReader {
        /// <summary>
        /// Name-table entries filled by InitIDs and compared with the reader's LocalName and
        /// NamespaceURI. Each one stays null until InitIDs has run.
        /// </summary>
        private string id1_searchContentResponse;
        private string id10_contentCode;
        private string id11_contentType;
        private string id12_publishedDate;
        private string id13_resultText;
        private string id14_resultTitle;
        private string id15_subscriptionContent;
        private string id16_url;
        private string id17_searchError;
        private string id18_errorCode;
        private string id19_errorMessage;
        private string id2_Item;
        private string id3_SearchResponse;
        private string id4_response;
        private string id5_error;
        private string id6_Item;
        private string id7_searchResults;
        private string id8_subscriptionUser;
        private string id9_searchResult;

        protected override void InitCallbacks() {
        }

        /// <summary>
        /// The base reader calls this during setup. If any field were still null here, the matching
        /// element would never equal it and would always be treated as unknown.
        /// </summary>
        protected override void InitIDs() {
            id3_SearchResponse = Reader.NameTable.Add(@"SearchResponse");
            id13_resultText = Reader.NameTable.Add(@"resultText");
            id8_subscriptionUser = Reader.NameTable.Add(@"subscriptionUser");
            id9_searchResult = Reader.NameTable.Add(@"searchResult");
            id15_subscriptionContent = Reader.NameTable.Add(@"subscriptionContent");
            id12_publishedDate = Reader.NameTable.Add(@"publishedDate");
            id18_errorCode = Reader.NameTable.Add(@"errorCode");
            id4_response = Reader.NameTable.Add(@"response");
            id1_searchContentResponse = Reader.NameTable.Add(@"searchContentResponse");
            id19_errorMessage = Reader.NameTable.Add(@"errorMessage");
            id7_searchResults = Reader.NameTable.Add(@"searchResults");
            id6_Item = Reader.NameTable.Add(@"");
            id5_error = Reader.NameTable.Add(@"error");
            id17_searchError = Reader.NameTable.Add(@"searchError");
            id16_url = Reader.NameTable.Add(@"url");
            id14_resultTitle = Reader.NameTable.Add(@"resultTitle");
            id2_Item = Reader.NameTable.Add(@"http://www.autodesk.com/product/search/1");
            id11_contentType = Reader.NameTable.Add(@"contentType");
            id10_contentCode = Reader.NameTable.Add(@"contentCode");
        }

        /// <summary>
        /// Reads one searchError element. The caller chooses whether xsi:nil is allowed
        /// (isNullable) and whether a declared xsi:type must be this type (checkType).
        /// </summary>
        private SearchError Read4_searchError(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            // A declared xsi:type must match both name and namespace, or the read fails before any
            // content is consumed. When no xsi:type is present, the check is skipped.
            if (checkType && xsiType != null
                && (xsiType.Name != id17_searchError || xsiType.Namespace != id2_Item))
                throw CreateUnknownTypeException(xsiType);
            if (isNull) return null;
            Autodesk.Internet.WebSearchService.SearchError searchError = new Autodesk.Internet.WebSearchService.SearchError();
            // One flag per field: errorCode and errorMessage. A second errorCode element, for
            // example, fails the first test and falls through to UnknownNode instead of
            // overwriting the first value.
            System.Boolean[] paramsRead = new System.Boolean[2];
            // Any attribute except namespace declarations is reported as unknown and otherwise
            // ignored.
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(searchError);
                }
            }
            Reader.MoveToElement();
            // A self-closing element yields an object whose fields all keep their default values.
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return searchError;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            // XmlNodeType.None is reached at end of input, so truncated input also ends the
            // loop.
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0]
                        && (Reader.LocalName == id18_errorCode && Reader.NamespaceURI == id6_Item)) {
                        // XmlConvert.ToInt32 throws on text that isn't an Int32, such as "12a", or
                        // that is out of range, such as "3000000000". The exception ends the whole
                        // read.
                        searchError.errorCode = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1]
                        && (Reader.LocalName == id19_errorMessage && Reader.NamespaceURI == id6_Item)) {
                        searchError.errorMessage = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else {
                        // Matches the names above but has already been read, or is not a known
                        // name at all; either way it is reported and skipped.
                        UnknownNode(searchError, @":errorCode, :errorMessage");
                    }
                }
                else {
                    UnknownNode(searchError, @":errorCode, :errorMessage");
                }
                Reader.MoveToContent();
                // Stops the loop if an iteration did not advance the reader, so malformed input
                // can't spin forever.
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return searchError;
        }

        /// <summary>
        /// Reads one searchResult element with seven optional fields, each accepted at most once
        /// and in any order.
        /// </summary>
        private SearchResult Read5_searchResult(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType && xsiType != null
                && (xsiType.Name != id9_searchResult || xsiType.Namespace != id2_Item))
                throw CreateUnknownTypeException(xsiType);
            if (isNull) return null;
            Autodesk.Internet.WebSearchService.SearchResult searchResult = new Autodesk.Internet.WebSearchService.SearchResult();
            System.Boolean[] paramsRead = new System.Boolean[7];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(searchResult);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return searchResult;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0]
                        && (Reader.LocalName == id10_contentCode && Reader.NamespaceURI == id6_Item)) {
                        searchResult.contentCode = System.Xml.XmlConvert.ToInt32(Reader.ReadElementString());
                        paramsRead[0] = true;
                    }
                    else if (!paramsRead[1]
                        && (Reader.LocalName == id11_contentType && Reader.NamespaceURI == id6_Item)) {
                        searchResult.contentType = Reader.ReadElementString();
                        paramsRead[1] = true;
                    }
                    else if (!paramsRead[2]
                        && (Reader.LocalName == id12_publishedDate && Reader.NamespaceURI == id6_Item)) {
                        // The flag is set before the date is parsed. It tells callers that
                        // publishedDate was present, because a missing element leaves the flag
                        // false and the date at its default.
                        searchResult.publishedDateSpecified = true;
                        searchResult.publishedDate = System.Xml.Serialization.XmlSerializationReader.ToDateTime(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else if (!paramsRead[3]
                        && (Reader.LocalName == id13_resultText && Reader.NamespaceURI == id6_Item)) {
                        searchResult.resultText = Reader.ReadElementString();
                        paramsRead[3] = true;
                    }
                    else if (!paramsRead[4]
                        && (Reader.LocalName == id14_resultTitle && Reader.NamespaceURI == id6_Item)) {
                        searchResult.resultTitle = Reader.ReadElementString();
                        paramsRead[4] = true;
                    }
                    else if (!paramsRead[5]
                        && (Reader.LocalName == id15_subscriptionContent && Reader.NamespaceURI == id6_Item)) {
                        // Accepts the XML boolean forms only: "true", "false", "1" or "0". Any
                        // other text throws.
                        searchResult.subscriptionContent = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[5] = true;
                    }
                    else if (!paramsRead[6]
                        && (Reader.LocalName == id16_url && Reader.NamespaceURI == id6_Item)) {
                        searchResult.url = Reader.ReadElementString();
                        paramsRead[6] = true;
                    }
                    else {
                        UnknownNode(searchResult, @":contentCode, :contentType, :publishedDate, :resultText, :resultTitle, :subscriptionContent, :url");
                    }
                }
                else {
                    UnknownNode(searchResult, @":contentCode, :contentType, :publishedDate, :resultText, :resultTitle, :subscriptionContent, :url");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return searchResult;
        }

        /// <summary>
        /// Builds a Response. error and subscriptionUser are single-valued, but searchResults
        /// repeats, so its elements are collected into a growing array.
        /// </summary>
        private Response Read6_response(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType && xsiType != null
                && (xsiType.Name != id4_response || xsiType.Namespace != id2_Item))
                throw CreateUnknownTypeException(xsiType);
            if (isNull) return null;
            Autodesk.Internet.WebSearchService.Response response = new Autodesk.Internet.WebSearchService.Response();
            Autodesk.Internet.WebSearchService.SearchResult[] searchResults = null;
            // Counts the result elements read so far. It is both the next free slot and the final
            // length.
            int IDsearchResultCount = 0;
            System.Boolean[] paramsRead = new System.Boolean[3];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(response);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                // With no results, the array is still null. Passing isNullable as true lets
                // ShrinkArray return null, so an empty response element leaves searchResults null
                // and not a zero-length array.
                response.searchResults = (Autodesk.Internet.WebSearchService.SearchResult[])ShrinkArray(searchResults, IDsearchResultCount, typeof(Autodesk.Internet.WebSearchService.SearchResult), true);
                return response;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0]
                        && (Reader.LocalName == id5_error && Reader.NamespaceURI == id6_Item)) {
                        // The error element may not be nil, so isNullable is false, but its
                        // xsi:type is checked.
                        response.error = Read4_searchError(false, true);
                        paramsRead[0] = true;
                    }
                    else if ((Reader.LocalName == id7_searchResults && Reader.NamespaceURI == id6_Item)) {
                        searchResults = (Autodesk.Internet.WebSearchService.SearchResult[])EnsureArrayIndex(searchResults, IDsearchResultCount, typeof(Autodesk.Internet.WebSearchService.SearchResult));
                        // EnsureArrayIndex grows the array when needed. A nil entry is allowed
                        // (isNullable true) and is stored as a null slot. For example, three
                        // result elements leave the count at 3.
                        searchResults[IDsearchResultCount++] = Read5_searchResult(true, true);
                    }
                    else if (!paramsRead[2]
                        && (Reader.LocalName == id8_subscriptionUser && Reader.NamespaceURI == id6_Item)) {
                        response.subscriptionUser = System.Xml.XmlConvert.ToBoolean(Reader.ReadElementString());
                        paramsRead[2] = true;
                    }
                    else {
                        UnknownNode(response, @":error, :searchResults, :subscriptionUser");
                    }
                }
                else {
                    UnknownNode(response, @":error, :searchResults, :subscriptionUser");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // Trims the buffer to the count, so three results give an array of length 3. This runs
            // before ReadEndElement, while the count is final.
            response.searchResults = (Autodesk.Internet.WebSearchService.SearchResult[])ShrinkArray(searchResults, IDsearchResultCount, typeof(Autodesk.Internet.WebSearchService.SearchResult), true);
            ReadEndElement();
            return response;
        }

        /// <summary>
        /// Unwraps searchContentResponse. Its one child, SearchResponse, is expected in the service
        /// namespace, unlike the unqualified fields of the types below it.
        /// </summary>
        private searchContentResponse Read7_searchContentResponse(bool isNullable, bool checkType) {
            System.Xml.XmlQualifiedName xsiType = checkType ? GetXsiType() : null;
            bool isNull = false;
            if (isNullable) isNull = ReadNull();
            if (checkType && xsiType != null
                && (xsiType.Name != id1_searchContentResponse || xsiType.Namespace != id2_Item))
                throw CreateUnknownTypeException(xsiType);
            if (isNull) return null;
            Autodesk.Internet.WebSearchService.searchContentResponse contentResponse = new Autodesk.Internet.WebSearchService.searchContentResponse();
            System.Boolean[] paramsRead = new System.Boolean[1];
            while (Reader.MoveToNextAttribute()) {
                if (!IsXmlnsAttribute(Reader.Name)) {
                    UnknownNode(contentResponse);
                }
            }
            Reader.MoveToElement();
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return contentResponse;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0]
                        && (Reader.LocalName == id3_SearchResponse && Reader.NamespaceURI == id2_Item)) {
                        contentResponse.SearchResponse = Read6_response(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        UnknownNode(contentResponse, @"http://www.autodesk.com/product/search/1:SearchResponse");
                    }
                }
                else {
                    UnknownNode(contentResponse, @"http://www.autodesk.com/product/search/1:SearchResponse");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
            return contentResponse;
        }

        /// <summary>
        /// Entry point for a response body. It scans the nodes at the current level and returns a
        /// one-element array whose slot holds the parsed searchContentResponse.
        /// </summary>
        public object[] Read8_searchContentResponse() {
            Reader.MoveToContent();
            object[] results = new object[1];
            System.Boolean[] paramsRead = new System.Boolean[1];
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    if (!paramsRead[0]
                        && (Reader.LocalName == id1_searchContentResponse && Reader.NamespaceURI == id2_Item)) {
                        // If no matching element appears, results[0] stays null and the caller
                        // gets an array holding null.
                        results[0] = Read7_searchContentResponse(false, true);
                        paramsRead[0] = true;
                    }
                    else {
                        // Unknown nodes are reported against the results array, because no object
                        // owns them at this level.
                        UnknownNode(results, @"http://www.autodesk.com/product/search/1:searchContentResponse");
                    }
                }
                else {
                    UnknownNode(results, @"http://www.autodesk.com/product/search/1:searchContentResponse");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            // No end element is read here; the element that ends the loop is left for the caller.
            return results;
        }

        /// <summary>
        /// Reads the response headers. No header is expected, so every node found is reported as
        /// unknown and the result is always an empty array.
        /// </summary>
        public object[] Read9_Item() {
            Reader.MoveToContent();
            object[] items = new object[0];
            Reader.MoveToContent();
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element) {
                    UnknownNode(items, @"");
                }
                else {
                    UnknownNode(items, @"");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            return items;
        }
    }

    /// <summary>
    /// Writes the searchContent request. Child elements come out in a fixed order, and the element
    /// names carry no namespace below the SearchRequest level.
    /// </summary>
    internal class XmlSerializationWriterSearchService : XmlSerializationWriter {
        protected override void InitCallbacks() {
        }

        /// <summary>
        /// When o is null, a nil tag is written only if isNullable is true; otherwise nothing is
        /// written. When needType is false, only an exact Request is accepted, and a subclass
        /// throws.
        /// </summary>
        private void Write2_request(string n, string ns, Request o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            else {
                if (!needType && o.GetType() != typeof(Request)) throw CreateUnknownTypeException(o);
                WriteStartElement(n, ns, o, false, null);
                if (needType) WriteXsiType(@"request", @"http://www.autodesk.com/product/search/1");
                // allLanguages and noOfResults are value types, so they are always written, even
                // when they hold their default values.
                WriteElementStringRaw(@"allLanguages", @"", System.Xml.XmlConvert.ToString((System.Boolean)o.allLanguages));
                System.String[] contentSources = (System.String[])o.contentSources;
                if (contentSources != null) {
                    for (int i = 0; i < contentSources.Length; i++) {
                        // Each array entry becomes its own contentSources element, and a null
                        // entry becomes a nil element. A null array writes no contentSources
                        // elements.
                        WriteNullableStringLiteral(@"contentSources", @"", ((System.String)contentSources[i]));
                    }
                }
                WriteElementStringRaw(@"noOfResults", @"", System.Xml.XmlConvert.ToString((System.Int32)o.noOfResults));
                WriteElementString(@"searchText", @"", ((System.String)o.searchText));
                WriteElementString(@"serialNumber", @"", ((System.String)o.serialNumber));
                WriteElementString(@"upiXML", @"", ((System.String)o.upiXML));
                WriteEndElement(o);
            }
        }

        /// <summary>
        /// Wraps a Request in a searchContent element. The type rules for null and for subclasses
        /// are the same as in Write2_request.
        /// </summary>
        private void Write3_searchContent(string n, string ns, searchContent o, bool isNullable, bool needType) {
            if (o == null) {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }
            else {
                if (!needType && o.GetType() != typeof(searchContent)) throw CreateUnknownTypeException(o);
                WriteStartElement(n, ns, o, false, null);
                if (needType) WriteXsiType(@"searchContent", @"http://www.autodesk.com/product/search/1");
                // Passing isNullable as false means that a null SearchRequest writes no element at
                // all.
                Write2_request(@"SearchRequest", @"http://www.autodesk.com/product/search/1", ((Request)o.SearchRequest), false, false);
                WriteEndElement(o);
            }
        }

        /// <summary>
        /// Only p[0] is written, and it must be a searchContent or the cast throws. An empty array
        /// writes just the document start.
        /// </summary>
        public void Write8_searchContent(object[] p) {
            WriteStartDocument();
            TopLevelElement();
            if (p.Length > 0) {
                Write3_searchContent(@"searchContent", @"http://www.autodesk.com/product/search/1", ((searchContent)p[0]), false, false);
            }
        }

        /// <summary>
        /// No header content is written; p is passed to RibbonUtil.UnreferencedParameter and
        /// otherwise ignored.
        /// </summary>
        public void Write9_searchContentInHeaders(object[] p) {
            Autodesk.Private.Windows.RibbonUtil.UnreferencedParameter(p);
            WriteStartDocument();
            TopLevelElement();
        }
    }

    /// <summary>
    /// Gives every serializer below this reader and this writer, which the casts in their Serialize
    /// and Deserialize overrides rely on.
    /// </summary>
    internal abstract class XmlSerializer1 : XmlSerializer {
        protected override XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderSearchService();
        }

        protected override XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterSearchService();
        }
    }

    /// <summary>
    /// CanDeserialize tests only the name and namespace of the current start element, without
    /// reading past it.
    /// </summary>
    internal sealed class ArrayOfObjectSerializer : XmlSerializer1 {
        public override bool CanDeserialize(XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"searchContent", @"http://www.autodesk.com/product/search/1");
        }

        protected override void Serialize(object objectToSerialize, XmlSerializationWriter writer) {
            ((XmlSerializationWriterSearchService)writer).Write8_searchContent(((object[])(objectToSerialize)));
        }
    }

    internal sealed class ArrayOfObjectSerializer1 : XmlSerializer1 {
        public override bool CanDeserialize(XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"searchContentResponse", @"http://www.autodesk.com/product/search/1");
        }

        /// <summary>
        /// Returns the object[] built by Read8_searchContentResponse, whose single slot may be
        /// null.
        /// </summary>
        protected override object Deserialize(XmlSerializationReader reader) {
            return ((XmlSerializationReaderSearchService)reader).Read8_searchContentResponse();
        }
    }

    internal sealed class ArrayOfObjectSerializer2 : XmlSerializer1 {
        public override bool CanDeserialize(XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"searchContentInHeaders", @"http://www.autodesk.com/product/search/1");
        }

        protected override void Serialize(object objectToSerialize, XmlSerializationWriter writer) {
            ((XmlSerializationWriterSearchService)writer).Write9_searchContentInHeaders(((object[])(objectToSerialize)));
        }
    }

    internal sealed class ArrayOfObjectSerializer3 : XmlSerializer1 {
        public override bool CanDeserialize(XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"searchContentResponseOutHeaders", @"http://www.autodesk.com/product/search/1");
        }

        /// <summary>
        /// Always yields an empty object[], because Read9_Item accepts no header elements.
        /// </summary>
        protected override object Deserialize(XmlSerializationReader reader) {
            return ((XmlSerializationReaderSearchService)reader).Read9_Item();
        }
    }
}
