using System.Xml;
using System.Xml.Serialization;

namespace Autodesk.Private.SubAwareService {
    /// <summary>
    /// Reads the SOAP-encoded response bodies of the status and course calls: a response wrapper in
    /// the service namespace holding one unqualified string element, result. The response headers
    /// carry nothing the client reads.
    /// </summary>
    internal class XmlSerializationReaderSubAwareService : XmlSerializationReader {
        private string id1_getSubAwareStatusResponse;
        private string id2_Item;
        private string id3_getElearningCoursesResponse;
        private string id4_result;
        private string id5_Item;

        protected override void InitCallbacks() {
        }

        protected override void InitIDs() {
            id1_getSubAwareStatusResponse = Reader.NameTable.Add(@"getSubAwareStatusResponse");
            id2_Item = Reader.NameTable.Add(@"http://pointa.autodesk.com/SubAwareService");
            id3_getElearningCoursesResponse = Reader.NameTable.Add(@"getElearningCoursesResponse");
            id4_result = Reader.NameTable.Add(@"result");
            id5_Item = Reader.NameTable.Add(@"");
        }

        public object[] Read1_getSubAwareStatusResponse() {
            return ReadResponse(id1_getSubAwareStatusResponse);
        }

        /// <summary>
        /// Reads the response headers. None are recognised, so every node is passed to UnknownNode
        /// and skipped, and the result is always an empty array.
        /// </summary>
        public object[] Read2_Item() {
            Reader.MoveToContent();
            object[] items = new object[0];
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                UnknownNode(items, @"");
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            return items;
        }

        public object[] Read3_getElearningCoursesResponse() {
            return ReadResponse(id3_getElearningCoursesResponse);
        }

        public object[] Read4_Item() {
            return Read2_Item();
        }

        /// <summary>
        /// Reads the response body and always returns a one-element array. results[0] stays null
        /// when no wrapper of the given name is found, and other elements are skipped. The
        /// enclosing end element is left unconsumed.
        /// </summary>
        private object[] ReadResponse(string name) {
            Reader.MoveToContent();
            object[] results = new object[1];
            System.Boolean[] paramsRead = new System.Boolean[1];
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element
                    && !paramsRead[0] && Reader.LocalName == name && Reader.NamespaceURI == id2_Item) {
                    ReadWrapper(results);
                    paramsRead[0] = true;
                }
                else {
                    UnknownNode(results, @"http://pointa.autodesk.com/SubAwareService:" + name);
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            return results;
        }

        /// <summary>
        /// Reads the wrapper's children in any order. The first result is kept, and a nil result
        /// gives null; any other child, and the wrapper's attributes, are ignored.
        /// </summary>
        private void ReadWrapper(object[] results) {
            if (Reader.IsEmptyElement) {
                Reader.Skip();
                return;
            }
            Reader.ReadStartElement();
            Reader.MoveToContent();
            System.Boolean[] paramsRead = new System.Boolean[1];
            int whileIterations = 0;
            int readerCount = ReaderCount;
            while (Reader.NodeType != System.Xml.XmlNodeType.EndElement && Reader.NodeType != System.Xml.XmlNodeType.None) {
                if (Reader.NodeType == System.Xml.XmlNodeType.Element
                    && !paramsRead[0] && Reader.LocalName == id4_result && Reader.NamespaceURI == id5_Item) {
                    results[0] = ReadNullableString();
                    paramsRead[0] = true;
                }
                else {
                    UnknownNode(results, @":result");
                }
                Reader.MoveToContent();
                CheckReaderCount(ref whileIterations, ref readerCount);
            }
            ReadEndElement();
        }
    }
}
