/*
 * Builds the request bodies that go out for the getSubAwareStatus and getElearningCourses
 * operations, and maps each message element name to the method that writes or reads it. Each body
 * method writes one wrapper element in the service namespace and puts the first parameter inside
 * it as a typed string element. Each headers method writes every non-null parameter as its own
 * element. Each serializer class checks a single start element name in CanDeserialize and sends
 * Serialize to a writer method here, or Deserialize to a matching method on
 * XmlSerializationReaderSubAwareService.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Autodesk.Private.SubAwareService {
    /// <summary>
    /// Each public method writes one complete document and ends by flushing queued references, so a
    /// caller needs only one call per message.
    /// </summary>
    internal class XmlSerializationWriterSubAwareService : XmlSerializationWriter {
        /// <summary>
        /// Left empty, so no extra type callbacks are registered for this writer.
        /// </summary>
        protected override void InitCallbacks() {
        }

        /// <summary>
        /// Only p[0] is written; further entries are ignored. A non-string p[0] throws
        /// InvalidCastException at the cast.
        /// </summary>
        public void Write1_getSubAwareStatus(object[] p) {
            WriteStartDocument();
            int count = p.Length;
            WriteStartElement(@"getSubAwareStatus", @"http://pointa.autodesk.com/SubAwareService", null, true);
            // An empty array still produces the wrapper element, just with no child, because the
            // end element is written outside this check.
            if (count > 0) {
                WriteElementString(@"string", @"", (System.String)p[0], new XmlQualifiedName(@"string", @"http://www.w3.org/2001/XMLSchema"));
            }
            WriteEndElement();
            // Runs only after the wrapper is closed, so referenced objects land after the main
            // content and never inside it.
            WriteReferencedElements();
        }

        /// <summary>
        /// No wrapper element: each parameter becomes a top-level element named from its own
        /// runtime type.
        /// </summary>
        public void Write2_getSubAwareStatusInHeaders(object[] p) {
            WriteStartDocument();
            int count = p.Length;
            if (count > 0) {
                for (int i = 0; i < count; i++) {
                    // Null entries are skipped and write nothing. Passing true for
                    // suppressReference writes each object inline instead of as a reference.
                    if (p[i] != null) WritePotentiallyReferencingElement(null, null, p[i], p[i].GetType(), true, false);
                }
            }
            WriteReferencedElements();
        }

        /// <summary>
        /// Same shape as Write1_getSubAwareStatus, but with the getElearningCourses wrapper; only
        /// p[0] is used, and it must be a string.
        /// </summary>
        public void Write3_getElearningCourses(object[] p) {
            WriteStartDocument();
            int count = p.Length;
            WriteStartElement(@"getElearningCourses", @"http://pointa.autodesk.com/SubAwareService", null, true);
            if (count > 0) {
                WriteElementString(@"string", @"", (System.String)p[0], new XmlQualifiedName(@"string", @"http://www.w3.org/2001/XMLSchema"));
            }
            WriteEndElement();
            WriteReferencedElements();
        }

        public void Write4_getElearningCoursesInHeaders(object[] p) {
            WriteStartDocument();
            int count = p.Length;
            if (count > 0) {
                for (int i = 0; i < count; i++) {
                    if (p[i] != null) WritePotentiallyReferencingElement(null, null, p[i], p[i].GetType(), true, false);
                }
            }
            WriteReferencedElements();
        }
    }

    /// <summary>
    /// Serializer for the getSubAwareStatus request. The element name tested in CanDeserialize
    /// matches the wrapper that Write1_getSubAwareStatus writes.
    /// </summary>
    internal sealed class ArrayOfObjectSerializer : XmlSerializerSubAwareService {
        public override bool CanDeserialize(XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"getSubAwareStatus", @"http://pointa.autodesk.com/SubAwareService");
        }

        /// <summary>
        /// The casts need the writer to be XmlSerializationWriterSubAwareService and the input to
        /// be object[]; otherwise InvalidCastException is thrown.
        /// </summary>
        protected override void Serialize(object objectToSerialize, XmlSerializationWriter writer) {
            ((XmlSerializationWriterSubAwareService)writer).Write1_getSubAwareStatus(((object[])(objectToSerialize)));
        }
    }

    internal sealed class ArrayOfObjectSerializer1 : XmlSerializerSubAwareService {
        public override bool CanDeserialize(XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"getSubAwareStatusResponse", @"http://pointa.autodesk.com/SubAwareService");
        }

        /// <summary>
        /// The reader passed in must be XmlSerializationReaderSubAwareService, or the cast throws.
        /// </summary>
        protected override object Deserialize(XmlSerializationReader reader) {
            return ((XmlSerializationReaderSubAwareService)reader).Read1_getSubAwareStatusResponse();
        }
    }

    internal sealed class ArrayOfObjectSerializer2 : XmlSerializerSubAwareService {
        public override bool CanDeserialize(XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"getSubAwareStatusInHeaders", @"http://pointa.autodesk.com/SubAwareService");
        }

        protected override void Serialize(object objectToSerialize, XmlSerializationWriter writer) {
            ((XmlSerializationWriterSubAwareService)writer).Write2_getSubAwareStatusInHeaders(((object[])(objectToSerialize)));
        }
    }

    internal sealed class ArrayOfObjectSerializer3 : XmlSerializerSubAwareService {
        public override bool CanDeserialize(XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"getSubAwareStatusResponseOutHeaders", @"http://pointa.autodesk.com/SubAwareService");
        }

        protected override object Deserialize(XmlSerializationReader reader) {
            return ((XmlSerializationReaderSubAwareService)reader).Read2_Item();
        }
    }

    internal sealed class ArrayOfObjectSerializer4 : XmlSerializerSubAwareService {
        public override bool CanDeserialize(XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"getElearningCourses", @"http://pointa.autodesk.com/SubAwareService");
        }

        protected override void Serialize(object objectToSerialize, XmlSerializationWriter writer) {
            ((XmlSerializationWriterSubAwareService)writer).Write3_getElearningCourses(((object[])(objectToSerialize)));
        }
    }

    internal sealed class ArrayOfObjectSerializer5 : XmlSerializerSubAwareService {
        public override bool CanDeserialize(XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"getElearningCoursesResponse", @"http://pointa.autodesk.com/SubAwareService");
        }

        protected override object Deserialize(XmlSerializationReader reader) {
            return ((XmlSerializationReaderSubAwareService)reader).Read3_getElearningCoursesResponse();
        }
    }

    internal sealed class ArrayOfObjectSerializer6 : XmlSerializerSubAwareService {
        public override bool CanDeserialize(XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"getElearningCoursesInHeaders", @"http://pointa.autodesk.com/SubAwareService");
        }

        protected override void Serialize(object objectToSerialize, XmlSerializationWriter writer) {
            ((XmlSerializationWriterSubAwareService)writer).Write4_getElearningCoursesInHeaders(((object[])(objectToSerialize)));
        }
    }

    internal sealed class ArrayOfObjectSerializer7 : XmlSerializerSubAwareService {
        public override bool CanDeserialize(XmlReader xmlReader) {
            return xmlReader.IsStartElement(@"getElearningCoursesResponseOutHeaders", @"http://pointa.autodesk.com/SubAwareService");
        }

        protected override object Deserialize(XmlSerializationReader reader) {
            return ((XmlSerializationReaderSubAwareService)reader).Read4_Item();
        }
    }
}
