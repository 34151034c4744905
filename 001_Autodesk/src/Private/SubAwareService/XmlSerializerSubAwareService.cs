/*
 * Base of the per-message serializers: each one reads through
 * XmlSerializationReaderSubAwareService and writes through XmlSerializationWriterSubAwareService.
 */
using System.Xml.Serialization;

namespace Autodesk.Private.SubAwareService {
    internal abstract class XmlSerializerSubAwareService : XmlSerializer {
        protected override XmlSerializationReader CreateReader() {
            return new XmlSerializationReaderSubAwareService();
        }

        protected override XmlSerializationWriter CreateWriter() {
            return new XmlSerializationWriterSubAwareService();
        }
    }
}
